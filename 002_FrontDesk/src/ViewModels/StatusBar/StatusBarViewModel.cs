/*
 * Backs the status bar with a clock string refreshed every second and a status line for the
 * scoring UI. On construction, a background task checks whether the scoring UI executable exists.
 * If it does not, the task asks the update server for the latest package, downloads it and unzips
 * it into the scoring UI folder. The executable is then run with --version to show its version in
 * SuiStatus. Progress, errors and the version all reach the bar through
 * UpdateDownloadExternalResourceLabel.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using FrontDesk.Helpers;
using MELBEREN.FrontDesk.URL;
using DrameNix.Server.Update;
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace FrontDesk.ViewModels.StatusBar
{
    public partial class StatusBarViewModel : ObservableObject
    {
        [ObservableProperty]
        private string _suiStatus = "Unknown";

        [ObservableProperty]
        private string _licenseStatus = "Unknown";

        [ObservableProperty]
        private Color _licenseStatusBkg = Color.White;
        
        [ObservableProperty]
        private string _currentTime = DateTime.Now.ToString("dddd, dd MMMM yyyy hh:mm:ss tt");
        public StatusBarViewModel()
        {
            InitDisplayDateTime();
            // Runs on a worker thread without being awaited; the constructor returns before the
            // check or download ends.
            _ = Task.Run(DownloadAndExtractScoringUi);
        }

        private void InitDisplayDateTime()
        {
            // The timer ticks on the dispatcher of the thread that creates the view model, so
            // CurrentTime changes there.
            var displayTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            displayTimer.Tick += (s, e) => CurrentTime = DateTime.Now.ToString("dddd, dd MMMM yyyy hh:mm:ss tt");
            displayTimer.Start();
        }
        private void DisplayTimeTimerHandler(object sender, EventArgs e)
        {
        }

        private async Task DownloadAndExtractScoringUi()
        {
            UpdateDownloadExternalResourceLabel("Checking...");
            // An existing executable skips the download and only shows its version.
            if (File.Exists(ScoringUi.ScoringUiExe))
            {
                ShowSuiVersion();
                return;
            }

            UpdateDownloadExternalResourceLabel("Downloading...");
            
            try
            {
                // Only the first version listed by the server is used; the null check covers both
                // a missing list and an empty one.
                var model = (await UpdateServer.GetLastVersions("FrontDeskScoringUi"))?.FirstOrDefault();
                if (model == null)
                {
                    UpdateDownloadExternalResourceLabel("No server version file",true);
                    return;
                }

                var dl = new Helpers.Downloader(UpdateServer.GetDownloadUrl(model.FileName), model.FileName, false, null);
               
                dl.OnComplete += SuiDownloader_OnComplete;
                dl.OnError += SuiDownloader_OnError;
                dl.OnProgressChanged += new Action<object, DownloadEventArgs>((s, e) =>
                {
                    UpdateDownloadExternalResourceLabel(e.Percentage + " Downloaded... @ " + e.Speed);
                });
                // Exceptions from the version query or the download are swallowed, leaving the
                // last status text shown.
                await dl.Start("Downloading resource files");
            }
            catch (Exception)
            {
                
            }
        }

        private void SuiDownloader_OnError(object sender, DownloadEventArgs e)
        {
            UpdateDownloadExternalResourceLabel("Error downloading file",true);
        }

        private void SuiDownloader_OnComplete(object sender, DownloadEventArgs e)
        {
            try
            {
                UpdateDownloadExternalResourceLabel("Unzipping...");
                // The old folder is deleted first because ExtractToDirectory fails when a file it
                // writes already exists.
                if (Directory.Exists(ScoringUi.ScoringUiDir))
                    Directory.Delete(ScoringUi.ScoringUiDir, true);
                System.IO.Compression.ZipFile.ExtractToDirectory(e.FileName, ScoringUi.ScoringUiDir);
                ShowSuiVersion();
            }
            catch
            {
                UpdateDownloadExternalResourceLabel("Error unzipping file",true);
            }
        }

        private void ShowSuiVersion()
        {
            try
            {
                var proc = new System.Diagnostics.Process();
                proc.StartInfo = new System.Diagnostics.ProcessStartInfo
                {
                    WorkingDirectory = ScoringUi.ScoringUiDir,
                    FileName = ScoringUi.ScoringUiExe,
                    Arguments = "--version",
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = true
                };

                using (var process = proc)
                {
                    process.Start();
                    // The version is read only after the process exits; empty output leaves the
                    // status line as it was.
                    process.WaitForExit();
                    var result = process.StandardOutput.ReadToEnd().Trim();
                    if (!string.IsNullOrEmpty(result))
                    {
                        UpdateDownloadExternalResourceLabel(result ?? "");
                    }
                }
            }
            catch
            {
                
            }
        }

        private void UpdateDownloadExternalResourceLabel(string text,bool isError=false)
        {            
            // Every status message, error or not, simply replaces SuiStatus.
            SuiStatus = text;
        }
    }
}
