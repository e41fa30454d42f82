using Xunit;
public class SmokeTests
{
    [Fact]
    public void Download_url_joins_the_file_name() =>
        Assert.EndsWith("/a.zip", DrameNix.Server.Update.UpdateServer.GetDownloadUrl("a.zip"));
}
