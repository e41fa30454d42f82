/*
 * Lists the control boxes that each serve a pair of lanes, reads their firmware versions and
 * flashes new firmware onto them. Refresh asks every box for its version and picks the MCU model
 * from the major number. Check Update compares those versions with the newest server file for each
 * model, flags the boxes that are behind and downloads the needed files. The download completion
 * handlers chain the F103 and F105 downloads and then call StartUpdating, which checks the file
 * and starts one background flashing task for each flagged box of the matching major version.
 * Background tasks change the shared box list, and UpdateList rebinds it through the dispatcher so
 * the view shows status and progress.
 */
using FrontDesk.Helpers;
using FrontDesk.Models;
using CommonLibrary;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.IO;
using System.Threading.Tasks;
using System.Linq;
using PinSetters;
using DrameNix.Server.Update;
using DrameNix.Server.Update.Model;
using Microsoft.Win32;
using Application = System.Windows.Application;

namespace FrontDesk.Panels
{
    public partial class ControlBoxSettingsPanel : Page
    {
        /// <summary>
        /// One entry per control box, in lane-pair order; it is the ListView source, and the
        /// refresh, check, flash and load-file steps all read or write its items.
        /// </summary>
        public List<ControlBoxViewSettings> ListOfControlBox;        

        /// <summary>
        /// Last box clicked in the list; Load File flashes only this box.
        /// </summary>
        private ControlBoxViewSettings _selectedLane;
        private List<Task> _updatingTasks;
        /// <summary>
        /// Set by the version check when at least one box of that model needs comparing; the
        /// download handlers use these flags to decide whether to chain the second download and
        /// which files to flash.
        /// </summary>
        private bool _isThereAnyF103;
        private bool _isThereAnyF105;

        /// <summary>
        /// Server file name of the F105 firmware, stored before the F103 download starts so the
        /// F103 completion handler can fetch it next.
        /// </summary>
        private string _f105FileName = "";
        /// <summary>
        /// Local name of the finished F103 download, kept so the F105 completion handler can flash
        /// it once both files are present.
        /// </summary>
        private string _f103FileName = "";

        public ControlBoxSettingsPanel()
        {
            InitializeComponent();

            ListOfControlBox = new List<ControlBoxViewSettings>();
            // Each box serves two lanes, so the lane count is rounded up to even and halved: 5
            // lanes become 6, giving 3 boxes.
            int numOfControlBox = OperatorSettingsManager.Instance.Settings.Lanes.Count;
            if ((numOfControlBox % 2) == 1)
            {
                numOfControlBox += 1;
            }
            numOfControlBox /= 2;

            for (int i = 0; i < numOfControlBox; i++)
            {
                // A box is numbered by the first lane of its pair (1, 3, 5, ...), and that number
                // is what the pinsetter calls use to reach it.
                ListOfControlBox.Add(new ControlBoxViewSettings()
                {
                    Number = (i * 2) + 1,
                    IP = GpioBoard.RelayBoard.PairAddress(i),
                    Status = "Normal",
                    AppVersion = "-",
                    Message = " ",
                    LaneUpdateProgMax = 100
                });
            }

            lstNumberOfLanes.ItemsSource = ListOfControlBox;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Updates stay disabled until Refresh has reached at least one box.
            grpUpdate.IsEnabled = false;
            foreach (var controlBox in ListOfControlBox)
            {
                controlBox.Message = "";
                controlBox.LaneUpdateProgress = 0;
            }
            UpdateList();
        }

        private void UpdateList()
        {
            // The list is not observable, so the view is refreshed by detaching and reattaching
            // the source; Invoke lets the background flashing tasks call this safely from other
            // threads.
            lstNumberOfLanes.Dispatcher.Invoke(() =>
            {
                lstNumberOfLanes.ItemsSource = null;                
                lstNumberOfLanes.ItemsSource = ListOfControlBox;
            });
        }

        private void lstNumberOfLanes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Marks the event handled so it does not bubble further; the selection itself is read
            // on mouse-up instead.
            e.Handled = true;
        }

        private void lstNumberOfLanes_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A click on empty space leaves the earlier selection in place.
            ControlBoxViewSettings settingsModel = (sender as ListView).SelectedItem as ControlBoxViewSettings;
            if (settingsModel == null)
                return;

            _selectedLane = settingsModel;          
        }

        private async void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            grpUpdate.IsEnabled = false;
            WaitingWindow.ShowWaitingWindow("Please wait...", false);
            // Boxes are queried one after another, so one slow box delays the rest.
            foreach (var controlBox in ListOfControlBox)
            {
                controlBox.AppVersion = "-";
                controlBox.Message = " ";
                this.UpdateList();
                try
                {
                    // StartNew with an async lambda returns a task that wraps the inner version
                    // task, so it takes one await to get the inner task and a second await to get
                    // the Version.
                    var retVersion = (await Task.Factory.StartNew(async () => await
                        PinsetterBase.GetVersion(controlBox.Number)));


                    var version = await retVersion;
                    controlBox.AppVersion = version.ToString();
                    controlBox.CurrentAppVersion = version;

                    // Major 2 marks an F105 box and major 3 an F103 box; any other major leaves
                    // McuModel as it was.
                    if (version.Major == 2)
                        controlBox.McuModel = ControlBoxMcuModel.F105;
                    else if (version.Major == 3)
                        controlBox.McuModel = ControlBoxMcuModel.F103;

                    this.UpdateList();
                    // One reachable box is enough to enable the update controls.
                    grpUpdate.IsEnabled = true;

                }
                catch
                {
                    // AppVersion stays "-", which makes the version check skip this box.
                    controlBox.Message = "Cannot connect";
                }
            }

            this.UpdateList();
            WaitingWindow.CloseWaitingWindow();
        }

        private async void btnCheckUpdate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Returns with no message when the server gives no list.
                var serverFilesModels = await UpdateServer.GetLastVersions("ControlBox");

                if (serverFilesModels == null)
                    return;

                // SingleOrDefault throws if more than one file matches, and the outer catch then
                // reports it as a download failure.
                var serverFileModelF103 = serverFilesModels.SingleOrDefault(v => v.App.ToLower().Contains("f103"));
                var serverFileModelF105 = serverFilesModels.SingleOrDefault(v => v.App.ToLower().Contains("f105"));

                if (serverFileModelF105 == null)
                {
                    // With no file naming f105, any single file not naming f103 is taken as the
                    // F105 firmware.
                    serverFileModelF105 = serverFilesModels.SingleOrDefault(v => !v.App.ToLower().Contains("f103"));
                }

                Version versionF103 = null;
                if (serverFileModelF103 != null)
                    versionF103 = Version.Parse(serverFileModelF103.Version);

                Version versionF105 = null;
                if (serverFileModelF105 != null)
                    versionF105 = Version.Parse(serverFileModelF105.Version);

                if (versionF103 == null && versionF105 == null)
                {
                    MessageBox.Show("No compatible version is available on the server", "Error", MessageBoxButton.OK,
                        MessageBoxImage.Error);
                    return;
                }

                bool updateNeeded = false;
                //Now check the lane and let them check old version
                Version serverRelVersion = null;
                for (int i = 0; i < ListOfControlBox.Count; i++)
                {
                    var controlBox = ListOfControlBox[i];
                    // Boxes that did not answer the last refresh have no version to compare.
                    if (controlBox.AppVersion == "-") continue;

                    // A box that has just been flashed still holds its old version until
                    // refreshed, so it is kept out of the update.
                    if (controlBox.Message == "Done/Restarting")
                    {
                        controlBox.IsNeedUpdate = false;
                        continue;
                    }

                    var currentAppVersion = controlBox.CurrentAppVersion;
                    int result = 0;

                    if  (controlBox.McuModel == ControlBoxMcuModel.F105 && versionF105 != null)
                    {
                        _isThereAnyF105 = true;
                        serverRelVersion = versionF105;
                        // CompareTo is positive only when the server version is newer, e.g. server
                        // 2.1.0 against box 2.0.5 gives 1.
                        result = versionF105.CompareTo(currentAppVersion);
                    }
                    else if (controlBox.McuModel == ControlBoxMcuModel.F103 && versionF103 != null)
                    {
                        _isThereAnyF103 = true;
                        serverRelVersion = versionF103;
                        result = versionF103.CompareTo(currentAppVersion);
                    }
                    else
                    {
                        // No server file exists for this box's model, so the box is shown as not
                        // updatable.
                        controlBox.AppVersion = $"{currentAppVersion} -> NO UPDATE";
                        controlBox.IsNeedUpdate = false;
                        continue;
                    }

                    

                    if (result>0)
                    {
                        updateNeeded = true;
                        // serverRelVersion holds the server version of the last box compared, and
                        // that value is the one named in the download prompt below.
                        controlBox.AppVersion = $"{currentAppVersion} -> {serverRelVersion}";
                        controlBox.IsNeedUpdate = true;
                    }
                    else
                    {
                        controlBox.IsNeedUpdate = false;
                        controlBox.Message = "Already updated";
                    }
                    controlBox.ComparedVersionStatus = result;

                }

                this.UpdateList();
                if (!updateNeeded) return;

                var msgResult = MessageBox.Show($"New version {serverRelVersion} is available, Would you like to download it now?", "New Version", MessageBoxButton.YesNo,
                    MessageBoxImage.Question);

                if (msgResult == MessageBoxResult.No) return;
                // When F103 is needed it is always downloaded first; its completion handler
                // fetches F105 if needed, so the F105-only branch below runs only when no F103 box
                // needs updating.
                if (_isThereAnyF103)
                {
                    var downloader = new Helpers.Downloader("https://updates.example/bss/v2/" + serverFileModelF103.FileName, serverFileModelF103.FileName, true, this.Dispatcher);
                    downloader.OnComplete += DownloaderF103_OnDownloadComplete;
                    downloader.OnError +=
                        (s, ev) => MessageBox.Show("Download F103 failed - " + ev.ErrorMsg);
                    // Set before the download starts, because the F103 completion handler that
                    // fetches the F105 file runs inside Start.
                    if (_isThereAnyF105)
                    {
                        _f105FileName = serverFileModelF105.FileName;
                    }
                    await downloader.Start("Downloading F103 Update file");

                }

                if (!_isThereAnyF103 && _isThereAnyF105)
                {
                    // With no F103 box to update, its completion handler flashes only F105 boxes.
                    Helpers.Downloader downloader = new Helpers.Downloader("https://updates.example/bss/v2/" + serverFileModelF105.FileName, serverFileModelF105.FileName, true, this.Dispatcher);
                    downloader.OnComplete += DownloaderF105_OnDownloadComplete;
                    downloader.OnError +=
                        (s, ev) => MessageBox.Show("Download F105 failed - " + ev.ErrorMsg);
                    await downloader.Start("Downloading F105 Update file");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Download failed - " + ex.Message);
            }            
        }

        private void DownloaderF103_OnDownloadComplete(object sender, DownloadEventArgs e)
        {
            if (_isThereAnyF105)
            {
                // Both files are needed: keep the F103 file and start the F105 download, whose
                // handler flashes both.
                _f103FileName = e.FileName;
                Helpers.Downloader downloader = new Helpers.Downloader("https://updates.example/bss/v2/" + _f105FileName, _f105FileName, true, this.Dispatcher);
                downloader.OnComplete += DownloaderF105_OnDownloadComplete;
                downloader.OnError +=
                    (s, ev) => MessageBox.Show("Download F105 failed - " + ev.ErrorMsg);
                // Started without awaiting; the F105 completion handler carries on with the
                // flashing.
                downloader.Start("Downloading F105 Update file");
            }
            else
            {
                StartUpdating(e.FileName, 3);
            }
           
        }

        private void DownloaderF105_OnDownloadComplete(object sender, DownloadEventArgs e)
        {
            if (_isThereAnyF103)
            {
                // F103 boxes are flashed with the stored F103 file, then F105 boxes with the file
                // just downloaded.
                StartUpdating(_f103FileName, 3);
            }
            StartUpdating(e.FileName, 2);
        }

        private void StartUpdating(string fileName, int validVersion)
        {
            byte[] firmware;
            try
            {
                if (!File.Exists(fileName))
                    throw new Exception("Update file " + fileName + " is not exist");

                // Reads the whole file into memory with one Read call; every flashing task started
                // below shares this array.
                using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    firmware = new byte[fileStream.Length];
                    fileStream.Read(firmware, 0, (int) fileStream.Length);
                }

                // The file is rejected unless the bytes at offsets 2 and 3 hold the expected
                // values; a file shorter than four bytes throws here and is reported by the catch
                // below.
                if (firmware[3] != 0x75 || firmware[2] != 0xEF)
                {
                    MessageBox.Show(
                        "One of the downloaded firmware file is invalid, please download it again. If this error happened again, please inform us by sending an email to info@updates.example",
                        "Inavlid firmware file", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }


                foreach (var controlBox in ListOfControlBox)
                {
                    // Only flagged boxes whose major version matches the file's target get it, so
                    // F103 firmware never reaches an F105 box.
                    if (controlBox.IsNeedUpdate && controlBox.CurrentAppVersion.Major == validVersion) //Update just right firmware to every MCU
                    {
                        // Not awaited: boxes are flashed at the same time, and each task reports
                        // through its own list entry.
                        Task.Run(() => UpdatingFirmware(firmware, controlBox));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("There is an issue " + ex.Message);
            }
        }

        private async void UpdatingFirmware(byte[] rawFirmware, ControlBoxViewSettings controlBox)
        {
            int writeIndex = 0;
            // Default chunk size, used when the box does not state its own in the start reply.
            int packetSize = 252;

            // The start header holds the firmware length as four big-endian bytes, e.g. 1000 bytes
            // gives 00 00 03 E8, followed by a four-byte checksum.
            byte[] FirmwareLengthData = new byte[8]
            {
                (byte) (rawFirmware.Length >> 24),
                (byte) (rawFirmware.Length >> 16),
                (byte) (rawFirmware.Length >> 8),
                (byte) (rawFirmware.Length),
                0,0,0,0
            };

            //clamp 增加checksum
            uint sum = 0;
            // The checksum is the sum of all firmware bytes; uint addition wraps modulo 2^32 in
            // the default unchecked context, and the low 32 bits are sent big-endian.
            for (int i = 0; i < rawFirmware.Length; i++)
                sum += rawFirmware[i];
            FirmwareLengthData[4] = (byte)(sum >> 24);
            FirmwareLengthData[5] = (byte)(sum >> 16);
            FirmwareLengthData[6] = (byte)(sum >> 8);
            FirmwareLengthData[7] = (byte)(sum);




            try
            {
                byte[] result = await PinsetterBase.StartUpdate(controlBox.Number, FirmwareLengthData);

                // The reply must start with 0x55 0xAA 0xE1 for the box to have accepted the start.
                if (result[0] != 0x55 || result[1] != 0xAA || result[2] != 0xE1)
                {
                    controlBox.Message = "Cannot start updating";
                    return;
                }

                // A nonzero fourth byte means the box sends its own chunk size as a big-endian
                // value in bytes 4 to 7, e.g. 00 00 01 00 gives 256.
                if (result[3] != 0x00)
                {
                    packetSize = result[4];
                    packetSize <<= 8;
                    packetSize |= result[5];
                    packetSize <<= 8;
                    packetSize |= result[6];
                    packetSize <<= 8;
                    packetSize |= result[7];
                }

                // Progress is counted in bytes, so the bar's maximum is the firmware length.
                controlBox.LaneUpdateProgMax = rawFirmware.Length;
                bool updatingFinished = false;

                int exCount = 0;

                while (!updatingFinished)
                {
                    try
                    {

                        // Each chunk is the smaller of the bytes left and the chunk size: 1000
                        // bytes at 252 go as 252, 252, 252 and 244.
                        int lenToSend = (rawFirmware.Length - writeIndex);
                        if (lenToSend > packetSize)
                            lenToSend = packetSize;
                        byte[] binaryData = new byte[lenToSend];
                        Array.Copy(rawFirmware, writeIndex, binaryData, 0, lenToSend);

                        result = await PinsetterBase.UpdateNext(controlBox.Number, binaryData);

                        if (result[0] != 0x55 || result[1] != 0xAA)
                        {
                            controlBox.Message = "Cannot update";
                            UpdateList();
                            return;
                        }

                        // 0xE2 means the box has taken the whole image; it is then restarted, and
                        // the Done/Restarting message keeps it out of the next version check.
                        if (result[2] == 0xE2) // Valid end
                        {
                            controlBox.Message = "Done/Restarting";
                            controlBox.LaneUpdateProgress = rawFirmware.Length;
                            UpdateList();
                            await PinsetterBase.Restart(controlBox.Number);
                            return;
                        }

                        // Anything other than 0xE1, which accepts the chunk, ends the update for
                        // this box.
                        if (result[2] != 0xE1)
                        {
                            controlBox.Message = "Cannot update";
                            UpdateList();
                            return;
                        }

                        // The retry count is per chunk and resets after each accepted chunk.
                        exCount = 0;
                        writeIndex += lenToSend;
                        controlBox.LaneUpdateProgress = writeIndex;
                        UpdateList();
                        // Short pause before the next chunk is sent.
                        await Task.Delay(50);
                    }
                    catch (Exception ex)
                    {
                        // writeIndex was not advanced, so the same chunk is sent again; the third
                        // failure in a row is rethrown to the outer catch and ends the update.
                        exCount++;
                        if (exCount >= 3)
                            throw ex;
                    }
                }
            }
            catch (Exception)
            {
                controlBox.Message = "Cannot update, EX.";
            }
        }


        private void btnLoadFile_Click(object sender, RoutedEventArgs e)
        {
            // A version must be known from Refresh, since its major number decides which boxes the
            // file may go to.
            if (_selectedLane?.CurrentAppVersion == null)
                return;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            // ShowDialog returns a nullable bool, and only an explicit false counts as a cancel.
            if (openFileDialog.ShowDialog() == false)
            {
                return;
            }

            // The picked firmware goes to the selected control box alone.
            foreach (var controlBox in ListOfControlBox)
                controlBox.IsNeedUpdate = controlBox == _selectedLane;
            // The chosen file still has to pass the header check in StartUpdating before any
            // flashing starts.
            StartUpdating(openFileDialog.FileName, _selectedLane.CurrentAppVersion.Major);
        }
    }
}
