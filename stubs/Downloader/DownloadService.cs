// Working stand-in for the Downloader NuGet package, which is not served: downloads a URL to a file over HTTP in
// one stream (the chunk settings are held but not used), tries again MaxTryAgainOnFailover times, and raises the
// started, progress and completed events its callers use.
using System.ComponentModel;
using System.Diagnostics;

namespace Downloader
{
    public class DownloadConfiguration
    {
        public int ChunkCount { get; set; } = 1;
        public int MaxTryAgainOnFailover { get; set; }
        public bool ParallelDownload { get; set; }
        public bool ClearPackageOnCompletionWithFailure { get; set; }
        public long MinimumSizeOfChunking { get; set; }
    }

    public class DownloadStartedEventArgs : EventArgs
    {
    }

    public class DownloadProgressChangedEventArgs : EventArgs
    {
        public double ProgressPercentage { get; internal set; }
        public double AverageBytesPerSecondSpeed { get; internal set; }
    }

    public class DownloadService
    {
        private readonly DownloadConfiguration _options;
        private CancellationTokenSource _cancellation = new CancellationTokenSource();

        public DownloadService(DownloadConfiguration options)
        {
            _options = options;
        }

        public event EventHandler<DownloadStartedEventArgs> DownloadStarted;
        public event EventHandler<DownloadProgressChangedEventArgs> DownloadProgressChanged;
        public event EventHandler<AsyncCompletedEventArgs> DownloadFileCompleted;

        public Task CancelTaskAsync()
        {
            _cancellation.Cancel();
            return Task.FromResult(0);
        }

        public async Task DownloadFileTaskAsync(string address, string fileName)
        {
            _cancellation = new CancellationTokenSource();
            DownloadStarted?.Invoke(this, new DownloadStartedEventArgs());
            Exception error = null;
            for (int tries = 0; ; tries++)
            {
                try
                {
                    await CopyToFileAsync(address, fileName, _cancellation.Token);
                    error = null;
                    break;
                }
                catch (Exception ex)
                {
                    error = ex;
                    if (_cancellation.IsCancellationRequested || tries >= _options.MaxTryAgainOnFailover)
                        break;
                }
            }
            bool cancelled = _cancellation.IsCancellationRequested;
            if ((error != null || cancelled) && _options.ClearPackageOnCompletionWithFailure && File.Exists(fileName))
                File.Delete(fileName);
            DownloadFileCompleted?.Invoke(this, new AsyncCompletedEventArgs(cancelled ? null : error, cancelled, null));
        }

        private async Task CopyToFileAsync(string address, string fileName, CancellationToken token)
        {
            using (var client = new HttpClient())
            using (var response = await client.GetAsync(address, HttpCompletionOption.ResponseHeadersRead, token))
            {
                response.EnsureSuccessStatusCode();
                long total = response.Content.Headers.ContentLength ?? -1, received = 0;
                var watch = Stopwatch.StartNew();
                var buffer = new byte[81920];
                using (var source = await response.Content.ReadAsStreamAsync())
                using (var target = File.Create(fileName))
                {
                    int read;
                    while ((read = await source.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
                    {
                        await target.WriteAsync(buffer, 0, read, token);
                        received += read;
                        DownloadProgressChanged?.Invoke(this, new DownloadProgressChangedEventArgs
                        {
                            ProgressPercentage = total > 0 ? received * 100.0 / total : 0,
                            AverageBytesPerSecondSpeed = received / Math.Max(watch.Elapsed.TotalSeconds, 0.001)
                        });
                    }
                }
            }
        }
    }
}
