/*
 * Points UpdateServer's download URLs at a local UpdateFileServer serving a fresh temp folder,
 * then reads version.json through GetLastVersions. xUnit builds a new instance for each test, so
 * each test gets its own folder and server, and Dispose removes both.
 */
using DrameNix.Server.Update;
using Stubs;
using Xunit;

public class UpdateServerTests : IDisposable
{
    private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
    private readonly UpdateFileServer _server;

    public UpdateServerTests()
    {
        _server = new UpdateFileServer(_folder);
        // DownloadUrls is static, so each constructor overwrites the URLs that the lookups use.
        DownloadUrls.DownloadUrl = _server.Url + "/bss/v3";
        DownloadUrls.JsonVersionFilePath = DownloadUrls.DownloadUrl + "/version.json";
    }

    public void Dispose()
    {
        _server.Dispose();
        Directory.Delete(_folder, true);
    }

    [Fact]
    public async Task Lists_the_latest_versions_and_filters_them_by_app_name()
    {
        File.WriteAllText(Path.Combine(_folder, "version.json"),
            "[{\"App\":\"FrontDeskScoringUi\",\"Version\":\"3.1\",\"FileName\":\"ui.zip\"},{\"App\":\"LaneCore\",\"Version\":\"2.0\",\"FileName\":\"core.zip\"}]");

        var all = await UpdateServer.GetLastVersions();
        // The name filter ignores case, so frontdeskscoringui matches FrontDeskScoringUi.
        var ui = await UpdateServer.GetLastVersions("frontdeskscoringui");

        Assert.Equal(new[] { "ui.zip", "core.zip" }, all.Select(v => v.FileName));
        Assert.Equal("3.1", Assert.Single(ui).Version);
    }

    [Fact]
    public async Task Missing_version_file_or_server_gives_null()
    {
        Assert.Null(await UpdateServer.GetLastVersions());
        Assert.Null(await UpdateServer.GetLastVersions("ui"));
        // Once the server is stopped, even a valid version file gives null.
        _server.Dispose();
        File.WriteAllText(Path.Combine(_folder, "version.json"), "[]");
        Assert.Null(await UpdateServer.GetLastVersions());
    }
}
