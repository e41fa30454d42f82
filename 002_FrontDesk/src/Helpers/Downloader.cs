/*
 * Runs one file download through the Downloader library's DownloadService and reports it in two
 * ways: through the public events and, when the modal flag is set, through a WaitingWindow driven
 * on the supplied dispatcher. Start builds the service, attaches handlers for start, progress and
 * completion, then awaits the download. The handlers share the window field. The start handler
 * creates it, the progress handler writes to it, and the completion or cancel path closes it, so
 * progress updates rely on the start handler having run first.
 */
using Downloader;
using FrontDesk.Windows;
using System;
using System.Threading.Tasks;

namespace FrontDesk.Helpers
{
    public class Downloader
    {
        //Public Events Handlers
        public event Action<object, DownloadEventArgs> OnComplete;
        public event Action<object, DownloadEventArgs> OnCanceled = null;
        public event Action<object, DownloadEventArgs> OnError = null;
        public event Action<object, DownloadEventArgs> OnStarted = null;
        public event Action<object, DownloadEventArgs> OnProgressChanged = null;
        //Private Variables
        private string _fileToDownload;
        private string _fileName;
        private Windows.WaitingWindow _waitingWindow;
        private System.Windows.Threading.Dispatcher _uiDispacher;
        private bool _isShowModal;

        public Downloader(string path, string fileNameToBeSaved, bool isShowModal, System.Windows.Threading.Dispatcher uiDispacher)
        {
            this._fileToDownload = path;
            this._fileName = fileNameToBeSaved;
            this._uiDispacher = uiDispacher;
            this._isShowModal = isShowModal;
        }

        public async Task Start(string TitleMessage)
        {
            // The file is split into up to eight chunks fetched in parallel. Each is retried up to
            // five times, and partial data is cleared if the download ends in failure.
            var downloadService = new DownloadService(new global::Downloader.DownloadConfiguration() { ChunkCount = 8, MaxTryAgainOnFailover = 5, ParallelDownload = true, ClearPackageOnCompletionWithFailure = true, MinimumSizeOfChunking = 1024  });
            downloadService.DownloadStarted += async (sender, e) => {
                this.OnStarted?.Invoke(this, new DownloadEventArgs()
                {
                    FileName = this._fileName,
                    Percentage = "0 %",
                    Speed = "0 B/s"
                });

                if (!this._isShowModal)
                    return;

                // The window is created on the dispatcher's thread because a WPF window can only
                // be touched from the thread that owns it. The later handlers reach it through the
                // same dispatcher.
                await (this._uiDispacher?.InvokeAsync(() =>
                {
                    this._waitingWindow = new Windows.WaitingWindow(TitleMessage, "0%", true, false);
                    this._waitingWindow.Topmost = true;
                    this._waitingWindow.OnCancel += (o) =>
                    {
                        this._waitingWindow.SubTitleMessage = "Canceling...";
                        this._waitingWindow?.Close();
                        
                        // The cancel request is not awaited, so OnCanceled is raised before the
                        // service has stopped.
                        downloadService.CancelTaskAsync();
                        this.OnCanceled?.Invoke(this, new DownloadEventArgs()
                        {
                            FileName = this._fileName
                        });
                    };
                    this._waitingWindow?.Show();
                }));
            };

            downloadService.DownloadProgressChanged += async (sender, e) =>
            {

                var speed = "";

                // The thresholds are strict: 2,621,440 B/s gives 2.5MB/s, 1,536 B/s gives 1.5KB/s,
                // and exactly 1,024 B/s stays 1024.0B/s.
                if (e.AverageBytesPerSecondSpeed > 1024 * 1024)
                    speed = string.Format("{0:0.0}MB/s", (e.AverageBytesPerSecondSpeed / (1048576)));
                else if (e.AverageBytesPerSecondSpeed > 1024)
                    speed = string.Format("{0:0.0}KB/s", (e.AverageBytesPerSecondSpeed / 1024));
                else
                    speed = string.Format("{0:0.0}B/s", e.AverageBytesPerSecondSpeed);


                this.OnProgressChanged?.Invoke(this, new DownloadEventArgs()
                {
                    FileName = this._fileName,
                    Speed = speed,
                    Percentage = $"{(int)e.ProgressPercentage}%"
                });

                if (!this._isShowModal)
                    return;

                await (this._uiDispacher?.InvokeAsync(() =>
                {
                    this._waitingWindow.Progress = e.ProgressPercentage;
                    this._waitingWindow.ProgressPercentageText = ((int)e.ProgressPercentage).ToString();
                    this._waitingWindow.SubTitleMessage = $"{speed ?? ""}";
                }));
            };

            downloadService.DownloadFileCompleted += async (sender, e) =>
            {
                // OnComplete fires on every completion, including failed and cancelled ones, and
                // always carries an empty ErrorMsg. OnError follows only when the service reports
                // an error.
                this.OnComplete?.Invoke(this, new DownloadEventArgs()
                {
                    ErrorMsg = string.Empty,
                    FileName = this._fileName
                });
                // e.Error will be null if the file was downloaded successfully
                if (e.Error != null)
                {
                    this.OnError?.Invoke(this, new DownloadEventArgs()
                    {
                        ErrorMsg = e.Error.Message,
                    });
                }
                if (!e.Cancelled)
                {
                    // The window is closed here on success and on error. A cancel has already
                    // closed it in the cancel handler.
                    if (!this._isShowModal)
                        return;
                    await (this._uiDispacher?.InvokeAsync(() => {
                        this._waitingWindow?.Close();
                    }));
                }
            };

            // The target path is relative to the process's current directory, and the returned
            // task finishes when the download does.
            await downloadService.DownloadFileTaskAsync(this._fileToDownload, "./" + this._fileName);
        }
    }
}
