// Tests of the settings and reports tabs below their pages: the lane activity report's rows, the bowler
// games printout, enum display names, and a lane software update through Lane against the lane PC
// stand-in (stubs/LanePcSsh).
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using CommonLibrary;
using FrontDesk;
using FrontDesk.Helpers;
using FrontDesk.Models.Reports;
using FrontDesk.Models.Results;
using FrontDesk.Reports;
using MyDatabase;
using Xunit;

/// <summary>
/// Classes in the same xUnit collection never run in parallel with each other.
/// </summary>
[Collection("Settings files")]
public class SettingsAndReportsTests
{
    [Fact]
    public void LaneActivityRowsShowLimitAndCountsOnlyForOpenedLanes()
    {
        var game = new LaneActivityReportModel { Event = LaneEvent.Open, OpenGame = 30, NumberOfFrames = 10, NumberOfBowler = 4 };
        // An OpenGame of 30 shows as 3 Games, and 10 shows as 1 Game, in the singular.
        Assert.Equal(("3 Games", "4", "10"), (game.LimitView, game.NumberOfBowlerView, game.NumberOfFrameView));
        Assert.Equal("1 Game", new LaneActivityReportModel { Event = LaneEvent.OpenLeague, OpenGame = 10 }.LimitView);
        // An OpenTime of 125 shows as 2:5, since 125 = 2 × 60 + 5, with no zero padding.
        Assert.Equal("2:5", new LaneActivityReportModel { Event = LaneEvent.Tournament, OpenTime = 125 }.LimitView);
        // With no game or time limit set, the limit shows as UKN.
        Assert.Equal("UKN", new LaneActivityReportModel { Event = LaneEvent.Open }.LimitView);
        var close = new LaneActivityReportModel { Event = LaneEvent.CloseLane, OpenGame = 30, NumberOfBowler = 4 };
        // A closed lane hides the limit and the counts even when they are set.
        Assert.Equal((" ", "", ""), (close.LimitView, close.NumberOfBowlerView, close.NumberOfFrameView));
    }

    [Fact]
    public void BowlerGamesReportWithoutAnEventPutsTheTotalsUnderTheGameTotals()
    {
        var game = new GameResultModel { GameNumber = 1, Handicap = "0", Frames = [.. Enumerable.Range(0, 10).Select(_ => new FrameResultModel())] };
        var report = new BowlerAllGamesReport(new BowlerEventAllGamesResultModel { Bowlers = [new() { Name = "A", ScratchTotal = 90, Games = [game] }] });
        // The private BeforePrint handler is called by reflection, so the labels are laid out
        // without printing the report.
        typeof(BowlerAllGamesReport).GetMethod("BowlerAllGamesReport_BeforePrint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(report, [report, new CancelEventArgs()]);
        var labels = report.Detail.Controls;
        // With no event, the scratch total 90 sits in the same column as the Scratch Total
        // heading.
        Assert.Equal(labels.Single(l => l.Text == "Scratch Total").LocationF.X, labels.Single(l => l.Text == "90").LocationF.X);
    }

    [Fact]
    public void AnEnumValueWithNoMemberShowsItsNumber()
    {
        // Display names come from the members, so AllEvents shows as All Events, while -1 has no
        // member and shows as its number.
        Assert.Equal(("All Events", "Team", "-1"), (TournamentFormatEnum.AllEvents.GetDisplayName(), TournamentFormatEnum.Team.GetDisplayName(), ((TournamentFormatEnum)(-1)).GetDisplayName()));
    }
}

// Uses the lane PC stand-in that LaneSshTests set up and read, so it runs in their collection, never beside them.
[Collection("Lane PC")]
public class LaneSoftwareUpdateTests
{
    [Fact]
    public async Task UpdateShGetsTheUploadedFileNameNotTheLocalPath()
    {
        // setup.sh is found from this source file's path, under stubs beside the tests folder, and
        // is run with bash.
        using (var setup = Process.Start(new ProcessStartInfo("bash", $"\"{Path.GetDirectoryName(Source())}/../stubs/LanePcSsh/setup.sh\"") { UseShellExecute = false }))
        {
            setup.WaitForExit();
            // A failed setup stops the test here, before any lane call.
            Assert.Equal(0, setup.ExitCode);
        }
        // The local file name matches the remote one, so only the path differs in what update.sh
        // could receive.
        var local = Path.Combine(Path.GetTempPath(), "2.5.0.zip");
        File.WriteAllText(local, "update");
        var lane = new Lane(new LaneSettings { IP = "127.0.0.2" });
        lane.StopPolling();
        Assert.True(await lane.UploadFile(local, "/home/pi/2.5.0.zip", _ => { }));
        // The update call is handed the local temp path, yet it must pass update.sh only the file
        // name.
        Assert.True(await lane.UnzipUpdateFileAndRestart(local));
        Assert.EndsWith("update.sh [2.5.0.zip]\n", File.ReadAllText("/home/pi/commands.log"));
    }

    /// <summary>
    /// CallerFilePath fills in the compile-time path of this file, so the stubs are found whatever
    /// the working directory.
    /// </summary>
    static string Source([CallerFilePath] string path = "") => path;
}
