/*
 * Drives a WPF settings page for the scoring lanes. It lists every configured lane, reads each
 * lane's core and UI versions over SSH, and compares them with the latest versions on the update
 * server. It then downloads or loads an update archive and uploads, unzips and restarts it on each
 * selected lane in turn. All handlers share the ListOfLanes rows, whose index i matches lane index
 * i in the operator settings and in LanesFactory, and call UpdateList to redraw after changing
 * them. Per-lane buttons act on _selectedLane, which is only set after a row is clicked, so
 * Page_Loaded keeps those buttons disabled until then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using CommonLibrary;
using FrontDesk.Helpers;
using FrontDesk.Models;
using FrontDesk.Properties;
using FrontDesk.Windows;
using Microsoft.Win32;
using DrameNix.Server.Update;
using DrameNix.Server.Update.Model;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using MELBEREN.FrontDesk.SSH;
using System.Windows.Input;

namespace FrontDesk.Panels;

public partial class LanesSettingsPanel : Page
{
    /// <summary>
    /// One view row per configured lane, in settings order; Number is one-based, so row i describes
    /// LanesFactory lane i and settings lane i.
    /// </summary>
    public List<LineViewSettings> ListOfLanes;

    /// <summary>
    /// Row last clicked in the list; the reboot, shutdown, restart, relay box, camera and
    /// calibration actions all act on it.
    /// </summary>
    private LineViewSettings _selectedLane;
    private bool _isRegisterEvents;

    /// <summary>
    /// Builds one row per lane from the operator settings, with every row selected and "-" as the
    /// version placeholder; later code treats "-" as an unknown version and skips that lane when
    /// comparing or labelling.
    /// </summary>
    public LanesSettingsPanel()
    {
        InitializeComponent();

        ListOfLanes = new List<LineViewSettings>();
        OperatorSettings operatorSettings = OperatorSettingsManager.Instance.Settings;
        for (int i = 0; i < operatorSettings.Lanes.Count; i++)
        {
            {
                ListOfLanes.Add(new LineViewSettings
                {
                    Number = i + 1,
                    IP = operatorSettings.Lanes[i].IP,
                    IsSelected = true,
                    Status = "Normal",
                    CoreVersion = "-",
                    UiVersion = "-",
                    CoreMessage = " ",
                    UiMessage = " "
                });
            }
        }

        lstNumberOfLanes.ItemsSource = ListOfLanes;
    }

    /// <summary>
    /// Per-lane buttons stay disabled until a row is clicked, because their handlers read
    /// _selectedLane.
    /// </summary>
    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        btnCheckCamera.IsEnabled = false;
        btnCheckRelayBox.IsEnabled = false;
        btnRebootLane.IsEnabled = false;
        btnRestartApplication.IsEnabled = false;
        btnGetLastLogs.IsEnabled = false;

        btnCameraCalibration.IsEnabled = false;
        btnShutdownLane.IsEnabled = false;
        // Setting IsChecked can raise the Checked handler, which then saves the same value back to
        // the settings.
        chkSeperateCamera.IsChecked = Properties.Settings.Default.IsSeperateCameraPerLane;
    }


    /// <summary>
    /// The saved flag decides in btnCheckCamera_Click whether each lane has its own camera address
    /// or shares one with its pair.
    /// </summary>
    private void chkSeperateCamera_Checked(object sender, RoutedEventArgs e)
    {
        Properties.Settings.Default.IsSeperateCameraPerLane = true;
        Properties.Settings.Default.Save();
    }

    private void chkSeperateCamera_Unchecked(object sender, RoutedEventArgs e)
    {
        Properties.Settings.Default.IsSeperateCameraPerLane = false;
        Properties.Settings.Default.Save();
    }

    /// <summary>
    /// Clearing and resetting ItemsSource makes the ListView rebuild its rows from the current
    /// objects, so property changes show up. Invoking through the Dispatcher lets background tasks
    /// such as the one in GetVersionBySsh call this too.
    /// </summary>
    private void UpdateList()
    {
        lstNumberOfLanes.Dispatcher.Invoke(() =>
        {
            lstNumberOfLanes.ItemsSource = null;
            lstNumberOfLanes.ItemsSource = ListOfLanes;
        });
    }

    /// <summary>
    /// Marking the event handled stops it from bubbling to parent elements; lane selection is
    /// handled on mouse-up instead.
    /// </summary>
    private void lstNumberOfLanes_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        e.Handled = true;
    }

    /// <summary>
    /// Records the clicked row and enables the per-lane actions. The camera check and calibration
    /// buttons are only enabled when the configured pinsetter is not R5.
    /// </summary>
    private void lstNumberOfLanes_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        LineViewSettings item = (sender as ListView)?.SelectedItem as LineViewSettings;
        if (item == null)
        {
            return;
        }

        _selectedLane = item;

        btnCheckRelayBox.IsEnabled = true;
        btnRebootLane.IsEnabled = true;
        btnShutdownLane.IsEnabled = true;
        btnRestartApplication.IsEnabled = true;
        btnGetLastLogs.IsEnabled = true;

        if (OperatorSettingsManager.Instance.Settings.PinsetterId != PinsetterId.R5)
        {
            btnCheckCamera.IsEnabled = true;
            btnCameraCalibration.IsEnabled = true;
        }
    }

    /// <summary>
    /// Asks the update server for its latest versions and, for each selected lane with a known
    /// version, sets a message and a needs-update flag for core and UI. If nothing is newer it
    /// offers a forced reinstall. After confirmation it downloads the archive, or reuses an earlier
    /// download, and passes it to StartUpdating.
    /// </summary>
    private async void btnCheckUpdate_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            List<ServerVersionFileModel> list = await UpdateServer.GetLastVersions();
            if (list == null)
            {
                return;
            }

            Version coreVersion = null, uiVersion = null;

            // The core and UI entries are found by a case-insensitive substring match on the app
            // name; the first match wins.
            ServerVersionFileModel coreVersionInfo = list.Where((ServerVersionFileModel sv) => sv.App.ToLower().Contains("core")).FirstOrDefault();
            if (coreVersionInfo != null)
            {
                coreVersion = Version.Parse(coreVersionInfo.Version);
            }

            ServerVersionFileModel uiVersionInfo = list.Where((ServerVersionFileModel sv) => sv.App.ToLower().Contains("ui")).FirstOrDefault();
            if (uiVersionInfo != null)
            {
                uiVersion = Version.Parse(uiVersionInfo.Version);
            }

            bool isCoreUpdateAvaliable = false;
            bool isUIUpdateAvaliable = false;
            // Example: with server core 2.1.0 and a lane reporting 2.0.5, CompareTo returns a
            // positive value, so the lane shows "2.1.0" and is flagged for update; with an equal
            // or older server version it shows "Already updated".
            for (int i = 0; i < ListOfLanes.Count; i++)
            {
                // Unselected lanes keep their previous messages and flags.
                if (ListOfLanes[i].IsSelected)
                {
                    // CORE Check
                    if (ListOfLanes[i].CoreVersion != "-")
                    {
                        Version v1 = Version.Parse(ListOfLanes[i].CoreVersion);

                        if (coreVersion == null)
                        {
                            ListOfLanes[i].CoreMessage = "Can't read server";
                            ListOfLanes[i].IsCoreNeedUpdate = false;
                        }
                        else if (coreVersion.CompareTo(v1) > 0)
                        {
                            isCoreUpdateAvaliable = true;
                            ListOfLanes[i].CoreMessage = $"{coreVersion}";
                            ListOfLanes[i].IsCoreNeedUpdate = true;
                        }
                        else
                        {
                            ListOfLanes[i].CoreMessage = "Already updated";
                            ListOfLanes[i].IsCoreNeedUpdate = false;
                        }
                    }

                    //UI Check
                    if (ListOfLanes[i].UiVersion != "-")
                    {
                        Version v1 = Version.Parse(ListOfLanes[i].UiVersion);

                        if (uiVersion == null)
                        {
                            ListOfLanes[i].UiMessage = "Can't read server";
                            ListOfLanes[i].IsUiNeedUpdate = false;
                        }
                        else if (uiVersion.CompareTo(v1) > 0)
                        {
                            isUIUpdateAvaliable = true;
                            ListOfLanes[i].UiMessage = $"{uiVersion}";
                            ListOfLanes[i].IsUiNeedUpdate = true;
                        }
                        else
                        {
                            ListOfLanes[i].UiMessage = "Already updated";
                            ListOfLanes[i].IsUiNeedUpdate = false;
                        }
                    }
                }
            }

            UpdateList();

            if (!isCoreUpdateAvaliable && !isUIUpdateAvaliable)
            {
                if (MessageBox.Show(
                        "The lanes are on latest version and NO NEED TO UPDATE, However, the lane's software can be installed again. Do you really want to install the latest version?",
                        "Force Updating", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    isCoreUpdateAvaliable = true;
                    isUIUpdateAvaliable = true;
                    // The forced path marks every row, selected or not, but StartUpdating still
                    // sends the file only to selected lanes.
                    for (int i = 0; i < ListOfLanes.Count; i++)
                    {
                        ListOfLanes[i].CoreMessage = $"{coreVersion}";
                        ListOfLanes[i].UiMessage = $"{uiVersion}";
                        ListOfLanes[i].IsCoreNeedUpdate = true;
                        ListOfLanes[i].IsUiNeedUpdate = true;
                    }

                    UpdateList();
                }
            }

            if (!isCoreUpdateAvaliable && !isUIUpdateAvaliable)
            {
                return;
            }

            if (MessageBox.Show("New version is available, Would you like to download it now?", "New Version",
                    MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.No)
            {
                return;
            }


            // The archive is named and located from the core entry alone, so without a core entry
            // nothing can be downloaded, even when only UI is newer.
            if (coreVersionInfo == null)
            {
                MessageBox.Show("No compatible version is available on the server", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // A relative name, so the archive is looked for and saved in the process's current
            // directory, e.g. "2.1.0.zip".
            var updateFileName = coreVersionInfo.Version + ".zip";

            bool isUpdateFileExist = File.Exists(updateFileName);
            if (isUpdateFileExist)
            {
                if (MessageBox.Show(
                        "The update file has been downloaded before, Press \"Yes\" button if you would like to use the file or \"No\" button to download it again",
                        "Update file exist", MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.No)
                {
                    File.Delete(updateFileName);
                    isUpdateFileExist = false;
                }
            }

            if (!isUpdateFileExist)
            {
                // The update only continues from OnComplete once the download has finished; errors
                // are reported through OnError.
                Helpers.Downloader d = new Helpers.Downloader(UpdateServer.GetDownloadUrl(coreVersionInfo.FileName), updateFileName, true, Dispatcher);
                d.OnError += (s, ev) => { MessageBox.Show("Download failed - " + ev.ErrorMsg); };
                d.OnComplete += async (s, ev) => { await StartUpdating(updateFileName); };
                await d.Start("Downloading Update file");
            }
            else
            {
                await StartUpdating(updateFileName);
            }
        }
        catch (WebException ex)
        {
            MessageBox.Show("Download failed - " + ex.Message);
        }
    }

    /// <summary>
    /// Pushes the archive to each selected lane in list order, one lane at a time: the upload
    /// finishes before that lane unzips and restarts, and only then does the next lane start. A
    /// missing file throws straight into the catch.
    /// </summary>
    private async Task StartUpdating(string fileName)
    {
        try
        {
            if (!File.Exists(fileName))
            {
                throw new Exception("Update file " + fileName + " is not exist");
            }

            long fileSize = new FileInfo(fileName).Length;

            for (int i = 0; i < ListOfLanes.Count; i++)
            {
                if (!ListOfLanes[i].IsSelected)
                {
                    continue;
                }

                await SendFile(i, fileName, fileSize);
                await UnzipUpdateFileAndRestart(i, fileName);
            }
        }
        catch (Exception exception) when (Logger.IsRelease)
        {
            MessageBox.Show("There is an error - " + exception.Message);
        }
    }

    /// <summary>
    /// Uploads the archive to the lane's home directory under the same file name and returns the
    /// lane's upload result, or false when LanesFactory has no lane at that zero-based index.
    /// </summary>
    private async Task<bool> SendFile(int laneNumber, string fileName, long fileSize)
    {
        Lane lane = LanesFactory.Instance.GetLane(laneNumber);
        if (lane == null)
        {
            return false;
        }

        string tempFileName = Path.GetFileName(fileName);
        return await lane.UploadFile(fileName, "/home/pi/" + tempFileName, async (p) =>
        {
            // The callback value is divided by the file size, so it is taken as bytes sent so far:
            // 512000 of 1024000 bytes gives 50 percent. The row update is marshalled to the UI
            // thread.
            await Dispatcher.InvokeAsync(() =>
            {
                ListOfLanes[laneNumber].LaneUpdateProgress = (int)((p * 100.0) / fileSize);
                UpdateList();
            });
        });
    }

    /// <summary>
    /// Asks the lane to unpack the uploaded archive and then restarts its application; nothing
    /// happens if the lane index is not found.
    /// </summary>
    private async Task UnzipUpdateFileAndRestart(int laneNumber, string fileName)
    {
        Logger.Instance.AddDebug("LanesSettingsPanel", "Unzip File", "UnzipUpdateFileAndRestart", 347);
        Lane lane = LanesFactory.Instance.GetLane(laneNumber);

        if (lane == null)
        {
            return;
        }

        await lane.UnzipUpdateFileAndRestart(fileName);

        await lane.RestartApp();
    }

    /// <summary>
    /// Installs a user-chosen zip instead of downloading one. The file name without its extension
    /// is shown as the new core version, e.g. "2.1.0.zip" shows "2.1.0".
    /// </summary>
    private async void btnLoadFile_Click(object sender, RoutedEventArgs e)
    {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        // Set filter for file extension
        openFileDialog.Filter = "(*.zip)|*.zip";
        openFileDialog.Multiselect = false;
        if (openFileDialog.ShowDialog() == false)
        {
            return;
        }

        var updateVersion = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
        // Progress is reset on every row, but only rows with a known core version get the new
        // version text.
        foreach (var laneViewSettingse in ListOfLanes)
        {
            laneViewSettingse.LaneUpdateProgress = 0;
            if (laneViewSettingse.CoreVersion != "-")
            {
                laneViewSettingse.CoreMessage = $"{updateVersion}";
            }
        }

        UpdateList();

        await StartUpdating(openFileDialog.FileName);
    }

    /// <summary>
    /// The header check box selects or clears every lane, which decides which lanes StartUpdating
    /// sends to.
    /// </summary>
    private void CheckBox_Checked(object sender, RoutedEventArgs e)
    {
        foreach (LineViewSettings lvSetting in ListOfLanes)
        {
            lvSetting.IsSelected = true;
        }

        UpdateList();
    }

    private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
    {
        foreach (LineViewSettings lvSetting in ListOfLanes)
        {
            lvSetting.IsSelected = false;
        }

        UpdateList();
    }

    /// <summary>
    /// Clears all versions, messages and selections, then reads them again from the lanes behind a
    /// waiting window that closes once every lane has been tried.
    /// </summary>
    private async void btnRefresh_Click(object sender, RoutedEventArgs e)
    {
        Helpers.WaitingWindow.ShowWaitingWindow("Please wait...", false);

        foreach (LineViewSettings lineViewSetting in ListOfLanes)
        {
            lineViewSetting.CoreVersion = "-";
            lineViewSetting.UiVersion = "-";
            lineViewSetting.IsSelected = false;
            lineViewSetting.CoreMessage = " ";
            lineViewSetting.UiMessage = " ";
            UpdateList();
        }

        await GetVersionBySsh();

        Helpers.WaitingWindow.CloseWaitingWindow();
    }

    /// <summary>
    /// Queries the lanes one after another. A lane that does not answer a ping throws to the catch
    /// and is marked "Cannot connect" and left unselected. A reachable lane is read over SSH on a
    /// worker thread and then selected.
    /// </summary>
    private async Task GetVersionBySsh()
    {
        bool isAnyVersion = false;

        foreach (LineViewSettings lane in ListOfLanes)
        {
            try
            {
                if (!Util.PingHost(lane.IP))
                {
                    throw new Exception();
                }

                lane.CoreVersion = "-";
                lane.IsSelected = false;
                UpdateList();
                // The SSH call runs on a worker thread so the UI stays responsive; UpdateList
                // marshals the redraw back through the Dispatcher.
                await Task.Run(() =>
                {
                    List<string> versions = LaneSshCommands.GetAppVersions(lane.IP);
                    if (versions != null)
                    {
                        // The first returned string is the core version and the second is the UI
                        // version; a missing entry leaves that version as "-".
                        if (versions.Count >= 1)
                        {
                            lane.CoreVersion = versions[0];
                        }

                        if (versions.Count >= 2)
                        {
                            lane.UiVersion = versions[1];
                        }
                    }

                    lane.IsSelected = true;
                    isAnyVersion = true;
                    UpdateList();
                });
            }
            catch
            {
                lane.CoreMessage = "Cannot connect";
                UpdateList();
            }
        }

        // The update group is only enabled when at least one lane was reachable.
        if (isAnyVersion)
        {
            grpUpdate.Dispatcher.Invoke(() => { grpUpdate.IsEnabled = true; });
        }
    }

    private void btnCheckRelayBox_Click(object sender, RoutedEventArgs e)
    {
        if (_selectedLane == null)
        {
            return;
        }

        // Two neighbouring lanes share one relay box. Lane 3 gives 3/2+1 = 2 (odd, kept) and lane
        // 4 gives 4/2+1 = 3 minus 1 = 2, so both map to pair 2.
        int laneNumber = (_selectedLane.Number / 2) + 1;
        if ((_selectedLane.Number % 2) == 0)
        {
            laneNumber--;
        }

        // PairAddress takes the zero-based pair index.
        string ip = GpioBoard.RelayBoard.PairAddress(laneNumber - 1);

        if (Util.PingHost(ip))
        {
            MessageBox.Show($"Lane {_selectedLane.Number}'s Relay Box  is up and running, IP address is {ip}",
                "Relay Box is okay", MessageBoxButton.OK, MessageBoxImage.Information);
        }
        else
        {
            MessageBox.Show($"Lane {_selectedLane.Number}'s Relay Box  is not accessible, IP address is {ip}",
                "Relay Box is not responding", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }

    /// <summary>
    /// Works out the camera address from the selected lane and pings it. Without separate cameras,
    /// lane pairs share one address as in the relay box check.
    /// </summary>
    private void btnCheckCamera_Click(object sender, RoutedEventArgs e)
    {
        if (_selectedLane == null)
        {
            return;
        }

        int laneNumber = 0;

        if (!Properties.Settings.Default.IsSeperateCameraPerLane)
        {
            // Lanes 3 and 4 both give 2 here, so with shared cameras both ping the address ending
            // in 72.
            laneNumber = (_selectedLane.Number / 2) + 1;
            if ((_selectedLane.Number % 2) == 0)
            {
                laneNumber--;
            }
        }
        else
        {
            laneNumber = _selectedLane.Number;
        }

        string ip = $"192.168.0.{70 + laneNumber}";

        if (Util.PingHost(ip))
        {
            MessageBox.Show($"Lane {_selectedLane.Number}'s Camera  is up and running, IP address is {ip}",
                "Camera is okay", MessageBoxButton.OK, MessageBoxImage.Information);
        }
        else
        {
            MessageBox.Show($"Lane {_selectedLane.Number}'s  Camera is not accessible, IP address is {ip}",
                "Camera is not responding", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }

    private void btnCameraCalibration_Click(object sender, RoutedEventArgs e)
    {
        // The calibration window takes the zero-based lane index.
        CameraCalibrationWindow w = new CameraCalibrationWindow(_selectedLane.Number - 1);
        w.ShowDialog();
    }

    /// <summary>
    /// Appends a lane whose address and port follow from the current lane count, saves the settings
    /// and rebuilds the rows; the running lanes only pick it up after an application restart.
    /// </summary>
    private void btnAddNewLane_Click(object sender, RoutedEventArgs e)
    {
        if (MessageBox.Show("Are you really want to add a new lane?", "New Lane", MessageBoxButton.YesNo,
                MessageBoxImage.Information) == MessageBoxResult.No)
        {
            return;
        }

        OperatorSettings operatorSettings = OperatorSettingsManager.Instance.Settings;
        // With 4 lanes the new address ends in 15, which is odd, so the port stays 50000; with 5
        // lanes it ends in 16 and gets 50001.
        string ip = $"192.168.0.{operatorSettings.Lanes.Count + 11}";
        int port = 50000;
        if (((operatorSettings.Lanes.Count + 11) % 2) == 0)
        {
            port = 50001;
        }

        operatorSettings.Lanes.Add(new LaneSettings { IP = ip, Port = port });
        OperatorSettingsManager.Instance.SaveSettings();

        // Rows are rebuilt from scratch, so versions, messages and selections read earlier are
        // lost.
        ListOfLanes.Clear();
        for (int i = 0; i < operatorSettings.Lanes.Count; i++)
        {
            {
                ListOfLanes.Add(new LineViewSettings
                {
                    Number = i + 1,
                    IP = operatorSettings.Lanes[i].IP,
                    IsSelected = true,
                    Status = "Normal",
                    CoreVersion = "-",
                    UiVersion = "-",
                    CoreMessage = " ",
                    UiMessage = " "
                });
            }
        }

        lstNumberOfLanes.ItemsSource = null;
        lstNumberOfLanes.ItemsSource = ListOfLanes;

        MessageBox.Show("New lane added, to apply new settings you need to restart the application", "New Lane",
            MessageBoxButton.OK, MessageBoxImage.Information);
    }

    /// <summary>
    /// Removes the last configured lane, saves and rebuilds the rows the same way as adding one; an
    /// empty lane list is left as it is.
    /// </summary>
    private void btnDeleteLastLane_Click(object sender, RoutedEventArgs e)
    {
        OperatorSettings operatorSettings = OperatorSettingsManager.Instance.Settings;

        if (operatorSettings.Lanes.Count == 0)
        {
            return;
        }

        operatorSettings.Lanes.RemoveAt(operatorSettings.Lanes.Count - 1);
        OperatorSettingsManager.Instance.SaveSettings();

        ListOfLanes.Clear();
        for (int i = 0; i < operatorSettings.Lanes.Count; i++)
        {
            {
                ListOfLanes.Add(new LineViewSettings
                {
                    Number = i + 1,
                    IP = operatorSettings.Lanes[i].IP,
                    IsSelected = true,
                    Status = "Normal",
                    CoreVersion = "-",
                    UiVersion = "-",
                    CoreMessage = " ",
                    UiMessage = " "
                });
            }
        }

        lstNumberOfLanes.ItemsSource = null;
        lstNumberOfLanes.ItemsSource = ListOfLanes;

        MessageBox.Show("Last lane deleted, to apply new settings you need to restart the application", "New Lane",
            MessageBoxButton.OK, MessageBoxImage.Information);
    }

    /// <summary>
    /// Asks for confirmation, then reboots the selected lane's computer through LanesFactory, which
    /// is indexed from zero, and reports a false result.
    /// </summary>
    private async void btnRebootLane_Click(object sender, RoutedEventArgs e)
    {
        if (_selectedLane == null)
        {
            return;
        }

        if (MessageBox.Show($"Do you really want to reboot scorer computer Lane {_selectedLane.Number}?", "Reboot",
                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
        {
            return;
        }

        if (!await LanesFactory.Instance.GetLane(_selectedLane.Number - 1).Reboot())
        {
            MessageBox.Show($"Rebooting lane {_selectedLane.Number} failed");
        }
    }

    /// <summary>
    /// Same flow as reboot, but it powers the lane's computer off and writes to the log when user
    /// activity logging is enabled.
    /// </summary>
    private async void btnShutdownLane_Click(object sender, RoutedEventArgs e)
    {
        if (_selectedLane == null)
        {
            return;
        }

        if (MessageBox.Show($"Do you really want to shutdown the Lane {_selectedLane.Number}'s computer?", "Shutdown",
                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
        {
            return;
        }

        if (Properties.Settings.Default.SaveUserActivity)
        {
            Logger.Instance.AddInfo(nameof(LanesSettingsPanel), $"Shutdown lane {_selectedLane.Number}");
        }

        if (!await LanesFactory.Instance.GetLane(_selectedLane.Number - 1).Shutdown())
        {
            MessageBox.Show($"Turning lane {_selectedLane.Number} off failed");
        }
    }


    /// <summary>
    /// Restarts only the lane's application, not its computer, and writes to the log when user
    /// activity logging is enabled.
    /// </summary>
    private async void btnRestartApplication_Click(object sender, RoutedEventArgs e)
    {
        if (MessageBox.Show($"Do you really want to restart the Lane {_selectedLane.Number}'s application?",
                "Restart application", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
        {
            return;
        }

        if (Properties.Settings.Default.SaveUserActivity)
        {
            Logger.Instance.AddInfo(nameof(LanesSettingsPanel), $"Restart lane {_selectedLane.Number} application");
        }

        if (!await LanesFactory.Instance.GetLane(_selectedLane.Number - 1).RestartApp())
        {
            MessageBox.Show($"Rebooting lane {_selectedLane.Number} failed");
        }
    }

    private void btnGetLastLogs_Click(object sender, RoutedEventArgs e)
    {
    }
}
