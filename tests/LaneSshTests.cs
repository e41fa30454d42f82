using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using MELBEREN.FrontDesk.SSH;
using Xunit;

// Runs against the lane PC stand-in (stubs/LanePcSsh): OpenSSH on 127.0.0.2:22, set up again before each test.
[Collection("Lane PC")]
public class LaneSshTests
{
    const string Lane = "127.0.0.2", Dead = "127.0.0.3", Home = "/home/pi/";

    public LaneSshTests()
    {
        // Source returns this source file's path through CallerFilePath, so setup.sh is found from
        // the source tree and not from the build output folder.
        var setup = Path.Combine(Path.GetDirectoryName(Source()), "../stubs/LanePcSsh/setup.sh");
        // With UseShellExecute false, bash runs directly, and a non-zero exit fails the test
        // before its body runs.
        using var p = Process.Start(new ProcessStartInfo("bash", $"\"{setup}\"") { UseShellExecute = false });
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
    }

    static string Source([CallerFilePath] string path = "") => path;
    /// <summary>
    /// Read fresh on each use, so it shows every command logged since setup.
    /// </summary>
    static string Log => File.ReadAllText(Home + "commands.log");

    [Fact]
    public void Reboot_and_shutdown_succeed_when_the_lane_drops_the_connection()
    {
        Assert.True(LaneSshCommands.Reboot(Lane));
        Assert.True(LaneSshCommands.Shutdown(Lane));
        Assert.Equal("sudo reboot\nsudo shutdown -h -P now\n", Log);
    }

    [Fact]
    public void Reboot_and_shutdown_succeed_when_the_lane_answers_before_going_down()
    {
        // The empty marker file makes the server answer before going down; both jobs must still
        // return true.
        File.WriteAllText(Home + "returns-first", "");
        Assert.True(LaneSshCommands.Reboot(Lane));
        Assert.True(LaneSshCommands.Shutdown(Lane));
    }

    [Fact]
    public void AnyDesk_id_is_read() => Assert.Equal("123456789\n", LaneSshCommands.GetAnydeskId(Lane));

    [Fact]
    public void Restart_restarts_ui_then_scoring()
    {
        // The log order shows ui restarted before scoring.
        Assert.True(LaneSshCommands.RestartScoringService(Lane));
        Assert.Equal("sudo systemctl restart ui\nsudo systemctl restart scoring\n", Log);
    }

    [Fact]
    public void App_versions_stop_at_the_first_failing_query()
    {
        Assert.Equal(new[] { "2.4.0", "1.7.3" }, LaneSshCommands.GetAppVersions(Lane));
        // Once the ui file is gone, the second query fails, so only the first version is returned
        // and the list does not go on past it.
        File.Delete(Home + "ui");
        Assert.Equal(new[] { "2.4.0" }, LaneSshCommands.GetAppVersions(Lane));
    }

    [Fact]
    public void File_is_uploaded_over_sftp()
    {
        var local = Path.GetTempFileName();
        File.WriteAllText(local, "update 1.2");
        ulong sent = 0;
        // The callback gets the count of bytes sent; "update 1.2" is 10 bytes, so 10UL means the
        // whole file was reported.
        Assert.True(LaneSshCommands.UploadFile(Lane, local, Home + "1.2.zip", n => sent = n));
        Assert.Equal("update 1.2", File.ReadAllText(Home + "1.2.zip"));
        Assert.True(SpinWait.SpinUntil(() => sent == 10UL, 5000)); // progress comes on a pool thread
    }

    [Fact]
    public void Update_sh_gets_the_quoted_name_as_one_argument()
    {
        Assert.True(LaneSshCommands.RunUpdateSh(Lane, "it's 1.2.zip"));
        // The logged brackets show the name arriving as one argument, with its apostrophe and
        // space kept.
        Assert.EndsWith("update.sh [it's 1.2.zip]\n", Log);
    }

    [Fact]
    public void Folder_with_files_is_emptied()
    {
        Assert.True(LaneSshCommands.DeleteAllFilesInFolder(Lane, Home + "downloads"));
        Assert.Empty(Directory.GetFileSystemEntries(Home + "downloads"));
    }

    [Fact]
    public void Each_job_fails_when_the_lane_does_not_answer()
    {
        Assert.False(LaneSshCommands.Reboot(Dead));
        Assert.False(LaneSshCommands.Shutdown(Dead));
        // GetAnydeskId throws here, while the other jobs return false or, for GetAppVersions, an
        // empty list.
        Assert.ThrowsAny<Exception>(() => LaneSshCommands.GetAnydeskId(Dead));
        Assert.False(LaneSshCommands.RestartScoringService(Dead));
        Assert.Empty(LaneSshCommands.GetAppVersions(Dead));
        Assert.False(LaneSshCommands.UploadFile(Dead, Source(), Home + "x", _ => { }));
        Assert.False(LaneSshCommands.RunUpdateSh(Dead, "1.2.zip"));
        Assert.False(LaneSshCommands.DeleteAllFilesInFolder(Dead, Home + "downloads"));
    }
}
