using System.ComponentModel;
using Downloader;
using Stubs;
using Xunit;

public class DownloaderTests
{
    [Fact]
    public async Task Downloads_the_update_file_with_progress_and_completion()
    {
        var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        var data = Enumerable.Range(0, 300000).Select(i => (byte)i).ToArray();
        File.WriteAllBytes(Path.Combine(folder, "core.zip"), data);
        var target = Path.Combine(folder, "saved.zip");
        var service = new DownloadService(new DownloadConfiguration { MaxTryAgainOnFailover = 1, ClearPackageOnCompletionWithFailure = true });
        double progress = 0;
        AsyncCompletedEventArgs completed = null;
        service.DownloadProgressChanged += (s, e) => progress = e.ProgressPercentage;
        service.DownloadFileCompleted += (s, e) => completed = e;

        using (var server = new UpdateFileServer(folder))
        {
            await service.DownloadFileTaskAsync(server.Url + "/core.zip", target);
            Assert.Equal(data, File.ReadAllBytes(target));
            Assert.Equal(100, progress);
            Assert.True(completed.Error == null && !completed.Cancelled);

            await service.DownloadFileTaskAsync(server.Url + "/missing.zip", target);
            Assert.NotNull(completed.Error);
            Assert.False(File.Exists(target));
        }
        Directory.Delete(folder, true);
    }
}
