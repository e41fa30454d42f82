/*
 * Backs a WPF settings page that binds to itself and reads and writes operator preferences. The
 * preferences live in the application's Payment and Settings stores and in
 * OperatorSettingsManager. Bound properties and the Checked and SelectionChanged handlers each
 * write a chosen value and mostly save it at once. Page_Loaded copies the stored frame count,
 * after-closing-lane choice, pinsetter and league secretary into the controls before attaching
 * their change handlers. The page also builds a licence request file and installs a licence
 * response file, after which the application exits so it can start again.
 */
using CommonLibrary;
using Downloader;
using FrontDesk.Controls;
using FrontDesk.Extensions;
using FrontDesk.Helpers;
using FrontDesk.Properties;
using FrontDesk.Windows;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using static CommonLibrary.Util;

namespace FrontDesk.Panels
{
    /// <summary>
    /// Interaction logic for GeneralSettingsPanel.xaml
    /// </summary>
    public partial class GeneralSettingsPanel : Page, System.ComponentModel.INotifyPropertyChanged
    {

        /// <summary>
        /// Raised by NotifyPropertyChanged so bound controls re-read the OpenGameLimit and
        /// auto-assign-name flags that share one stored value.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name when none is passed; the setters
        /// here pass names explicitly so that sibling properties refresh as well.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        
        #region io

        /// <summary>
        /// Checked on every read and never announced through PropertyChanged, so a binding only
        /// sees a folder created later when it reads again.
        /// </summary>
        public bool IsSlideshowImgFolderAvailable => System.IO.Directory.Exists(MELBEREN.FrontDesk.URL.AdUrls.CloseLaneSlideshowImgPath);

        #endregion io

        #region General

        #region Start a new game

        /// <summary>
        /// Saves only when the value actually changes, so setting the same value again does no disk
        /// write.
        /// </summary>
        public bool IsAutoPrintReceipt
        {
            get => Properties.Payment.Default.IsAutoPrintReceipt;
            set
            {
                if (value == Properties.Payment.Default.IsAutoPrintReceipt)
                {
                    return;
                }

                Properties.Payment.Default.IsAutoPrintReceipt = value;
                Properties.Payment.Default.Save();
            }
        }
        
        public bool IsDefaultPrePaid
        {
            get => Properties.Payment.Default.IsDefaultPrePaid;
            set
            {
                if (value == Properties.Payment.Default.IsDefaultPrePaid)
                {
                    return;
                }
                Properties.Payment.Default.IsDefaultPrePaid = value;
                Properties.Payment.Default.Save();
            }
        }

        /// <summary>
        /// IsDefOpenByGame, IsDefOpenByTime and IsDefOpenByTimeTable are three views of the one
        /// string OpenGameLimit, so at most one is true; if the string holds anything else, all
        /// three are false.
        /// </summary>
        public bool IsDefOpenByGame
        {
            get => Properties.Settings.Default.OpenGameLimit == "Game";
            // The incoming value is ignored: assigning either true or false selects "Game". All
            // three names are then raised so the other two options clear.
            set
            {
                Properties.Settings.Default.OpenGameLimit = "Game";
                Properties.Settings.Default.Save();

                NotifyPropertyChanged(nameof(this.IsDefOpenByGame));
                NotifyPropertyChanged(nameof(this.IsDefOpenByTime));
                NotifyPropertyChanged(nameof(this.IsDefOpenByTimeTable));
            }
        }

        public bool IsDefOpenByTime
        {
            get => Properties.Settings.Default.OpenGameLimit == "Time";
            set
            {
                Properties.Settings.Default.OpenGameLimit = "Time";
                Properties.Settings.Default.Save();

                NotifyPropertyChanged(nameof(this.IsDefOpenByGame));
                NotifyPropertyChanged(nameof(this.IsDefOpenByTime));
                NotifyPropertyChanged(nameof(this.IsDefOpenByTimeTable));
            }
        }

        public bool IsDefOpenByTimeTable
        {
            get => Properties.Settings.Default.OpenGameLimit == "TimeTable";
            set
            {
                Properties.Settings.Default.OpenGameLimit = "TimeTable";
                Properties.Settings.Default.Save();

                NotifyPropertyChanged(nameof(this.IsDefOpenByGame));
                NotifyPropertyChanged(nameof(this.IsDefOpenByTime));
                NotifyPropertyChanged(nameof(this.IsDefOpenByTimeTable));
            }
        }

        /// <summary>
        /// Unlike most setters here, this one does not call Save, so the change stays in memory
        /// until some later Save writes the settings.
        /// </summary>
        public bool IsAutoAssignName1to9
        {
            get => Properties.Settings.Default.IsAutoAssignName1to9;
            set
            {
                if (value == Properties.Settings.Default.IsAutoAssignName1to9)
                {
                    return;
                }

                Properties.Settings.Default.IsAutoAssignName1to9 = value;

                NotifyPropertyChanged(nameof(this.IsAutoAssignName1to9));
                NotifyPropertyChanged(nameof(this.IsAutoAssignNameAtoZ));
            }
        }

        /// <summary>
        /// Stored as the inverse of IsAutoAssignName1to9, so the two flags are always opposite;
        /// setting this to true stores false there.
        /// </summary>
        public bool IsAutoAssignNameAtoZ
        {
            get => !(Properties.Settings.Default.IsAutoAssignName1to9);
            set
            {
                if (value == !(Properties.Settings.Default.IsAutoAssignName1to9))
                {
                    return;
                }

                Properties.Settings.Default.IsAutoAssignName1to9 = !value;

                NotifyPropertyChanged(nameof(this.IsAutoAssignNameAtoZ));
                NotifyPropertyChanged(nameof(this.IsAutoAssignName1to9));
            }
        }

        #endregion Start a new game

        public GeneralSettingsPanel()
        {
            this.InitializeComponent();
            // Makes the page its own binding source, so XAML bindings resolve to the properties
            // above.
            this.DataContext = this;
        }

        #endregion General

        #region Event Handlers

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Shows the licence validator's ExpireDate text as the activation status.
            this.txtActivationStatus.Text = License.Validator.ExpireDate;

            var setting = Properties.Settings.Default;

            //Set # of frames.
            this.cboNumberOfFrames.Text = setting.NumberOfFrames.ToString();
            // This subscription is added only after the stored count is shown, so that assignment
            // does not reach the handler through it.
            this.cboNumberOfFrames.SelectionChanged += this.cboNumberOfFrames_SelectionChanged;

            //After closing lane show
            if (setting.AfterClosingLaneShow < this.cboAfterClosingLane.Items.Count)
            {
                // The stored value is used as a list position. A value past the end, such as 5
                // with three items, falls to -1, which leaves nothing selected.
                this.cboAfterClosingLane.SelectedIndex = setting.AfterClosingLaneShow;
            }
            else
            {
                this.cboAfterClosingLane.SelectedIndex = -1;
            }
            this.cboAfterClosingLane.SelectionChanged += this.cboAfterClosingLane_SelectionChanged;

            // Only the shown pinsetter ids set a name; any other id leaves the text block as it
            // was.
            switch (OperatorSettingsManager.Instance.Settings.PinsetterId)
            {
                case PinsetterId.BALL_BOWLER_PK2:
                    this.txtPinsetterName.Text = "Ball Bowler PK2";
                    break;
                case PinsetterId.BRUNSWICK_GS98:
                    this.txtPinsetterName.Text = "Brunswick GS98";
                    break;
                case PinsetterId.BRUNSWICK_A2:
                    this.txtPinsetterName.Text = "Brunswick A2";
                    break;
                case PinsetterId.BRUNSWICK_GSX:
                    this.txtPinsetterName.Text = "Brunswick GSX";
                    break;
                case PinsetterId.AMF_8270_MP:
                    this.txtPinsetterName.Text = "AMF 8270 MP";
                    break;
                case PinsetterId.AMF_8290_XL:
                    this.txtPinsetterName.Text = "AMF 8290 XL";
                    break;
            }

            // Only "BLS" is matched. The first item whose text contains "BLS" is selected, and any
            // other stored value leaves the XAML default selection in place.
            if (setting.LeagueSecretary == "BLS")
            {
                for (var i = 0; i < this.cboLeagueSecretaryAppList.Items.Count; i++)
                {
                    if (((this.cboLeagueSecretaryAppList.Items[i] as ComboBoxItem).Content as string).Contains("BLS"))
                    {
                        this.cboLeagueSecretaryAppList.SelectedIndex = i;
                        break;
                    }
                }
            }

            this.cboLeagueSecretaryAppList.SelectionChanged += this.cboLeagueSecretaryAppList_SelectionChanged;
        }

        /// <summary>
        /// The email must pass IsValidEmail before a save location is asked for. The request file
        /// is written to the chosen path by License.Activation.
        /// </summary>
        private void btnGenerateActivationReguest_Click(object sender, RoutedEventArgs e)
        {
            //Check the Email address format
            if (!this.txtEmail.Text.IsValidEmail())
            {
                StoryBoards.ShowErrorStoryBoard("Invalid email address", lblMsgError, txtEmail, true);
                return;
            }

            var dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.Filter = "(*.gz)|*.gz";
            // Suggested name carries today's date as ddMMyyyy digits, with a .txt.gz ending to
            // match the .gz filter.
            dialog.FileName = "Activation-Request-" + DateTime.Now.ToString("ddMMyyyy") + ".txt.gz";
            dialog.Title = "Save activation file";
            dialog.CheckPathExists = true;

            var result = dialog.ShowDialog();
            if (result == false)
            {
                StoryBoards.ShowErrorStoryBoard("You did not chose a file to save!", this.lblMsgError, null, true);
                return;
            }

            new License.Activation().GenerateRequestFile(this.txtEmail.Text,dialog.FileName);
        }

        //Load an activation response file
        private async void btnLoadActivationCode_Click(object sender, RoutedEventArgs e)
        {
            //Select a file
            var dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = "(*.gz)|*.gz";
            dialog.Multiselect = false;
            var result = dialog.ShowDialog();
            if (result == false)
            {
                return;
            }

            try
            {
                // Reading the archive first means a file that cannot be read throws before it is
                // copied over the current response file.
                Helpers.WaitingWindow.ShowWaitingWindow("Please wait...", false);
                //Check the content
                CommonLibrary.Util.ReadStringFromZipFile(dialog.FileName, String.Empty);

                //read file and copy or active
                File.Copy(dialog.FileName, AppDomain.CurrentDomain.BaseDirectory + "/ActivationResponse.txt.gz", true);

                //issue#55 : Force to VALIDATE new file
                var v = await License.Validator.IsValid();

                Helpers.WaitingWindow.CloseWaitingWindow();

                //issue#56 : notify about REMAINING days
                if (v.RemainingDays > 30000)
                {
                    System.Windows.MessageBox.Show("The application is activated permanently");
                }
                else
                {
                    System.Windows.MessageBox.Show($"The application is activated for {v.RemainingDays} days");
                }

                System.Windows.MessageBox.Show("Restart needed, The application will close soon, please run the application again.", "Restart needed", MessageBoxButton.OK);

                Helpers.WaitingWindow.ShowWaitingWindow("Please wait...", false);
                // The process ends here so the new licence is read on the next start.
                System.Environment.Exit(0);

                Helpers.WaitingWindow.CloseWaitingWindow();
            }
            catch when (App.IsRelease)
            {
            }
        }

        /// <summary>
        /// The radio handlers write OpenGameLimit and save only when the stored value differs, so a
        /// repeated Checked event does no disk write.
        /// </summary>
        private void optOpenGameLimitByGame_Checked(object sender, RoutedEventArgs e)
        {
            if (Properties.Settings.Default.OpenGameLimit != "Game")
            {
                Properties.Settings.Default.OpenGameLimit = "Game";
                Properties.Settings.Default.Save();

            }
        }

        private void optOpenGameLimitByTime_Checked(object sender, RoutedEventArgs e)
        {
            if (Properties.Settings.Default.OpenGameLimit != "Time")
            {
                Properties.Settings.Default.OpenGameLimit = "Time";
                Properties.Settings.Default.Save();
            }
        }

        private void optOpenGameLimitByTimeTable_Checked(object sender, RoutedEventArgs e)
        {
            if (Properties.Settings.Default.OpenGameLimit != "TimeTable")
            {
                Properties.Settings.Default.OpenGameLimit = "TimeTable";
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Saves at once, unlike the bound IsAutoAssignName1to9 setter.
        /// </summary>
        private void optAutoAssignName1to9_Checked(object sender, RoutedEventArgs e)
        {
            if (!Properties.Settings.Default.IsAutoAssignName1to9)
            {
                Properties.Settings.Default.IsAutoAssignName1to9 = true;
                Properties.Settings.Default.Save();
            }
        }

        private void optAutoAssignNameAtoZ_Checked(object sender, RoutedEventArgs e)
        {
            if (Properties.Settings.Default.IsAutoAssignName1to9)
            {
                Properties.Settings.Default.IsAutoAssignName1to9 = false;
                Properties.Settings.Default.Save();
            }
        }

        private void cboPinsetterModels_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            // Selection changes raised while the page is still being built are ignored, so XAML
            // defaults are not saved over stored settings.
            if (!this.IsInitialized) return;

            // Assumes the event carries at least one added ComboBoxItem whose content is a string
            // label.
            var content = (e.AddedItems[0] as ComboBoxItem).Content as string;

            if (Properties.Settings.Default.SaveUserActivity)
                Logger.Instance.AddInfo("GeneralSettingsPanel", "Pinsetter " + content + " selected", "cboPinsetterModels_SelectionChanged", 321);


            // Any label not listed below falls back to PinsetterId.BALL_BOWLER_PK2. For example, an
            // unknown label is saved as that model.
            PinsetterId pinsetterId = PinsetterId.BALL_BOWLER_PK2;
            if (content == "Brunswick A2") pinsetterId = PinsetterId.BRUNSWICK_A2;
            else if (content == "Brunswick GS98") pinsetterId = PinsetterId.BRUNSWICK_GS98;
            else if (content == "Brunswick GSX") pinsetterId = PinsetterId.BRUNSWICK_GSX;
            else if (content == "AMF 82-70MP") pinsetterId = PinsetterId.AMF_8270_MP;
            else if (content == "AMF 82-90XL") pinsetterId = PinsetterId.AMF_8290_XL;
            // The id goes to OperatorSettingsManager rather than Properties.Settings, and is saved
            // there straight away.
            OperatorSettingsManager.Instance.Settings.PinsetterId = pinsetterId;
            OperatorSettingsManager.Instance.SaveSettings();
        }

        private void cboNumberOfFrames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            if (!this.IsInitialized) return;

            var content = (e.AddedItems[0] as ComboBoxItem).Content as string;

            if (Properties.Settings.Default.SaveUserActivity)
                Logger.Instance.AddInfo("GeneralSettingsPanel", "Default number of frame: " + content + " selected", "cboNumberOfFrames_SelectionChanged", 360);

            // The item text must be an integer; int.Parse throws on anything else.
            Properties.Settings.Default.NumberOfFrames = int.Parse(content);
            Properties.Settings.Default.Save();
        }

        private void cboAfterClosingLane_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            if (!this.IsInitialized) return;

            // Stores the position in the list rather than the item text, which is why Page_Loaded
            // reads it back as an index.
            Properties.Settings.Default.AfterClosingLaneShow = this.cboAfterClosingLane.SelectedIndex;
            Properties.Settings.Default.Save();
        }

        private void cboLeagueSecretaryAppList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Unlike the other combo handlers, this one has no IsInitialized check. Any label
            // containing "BLS" stores "BLS"; every other choice stores an empty string.
            var content = (e.AddedItems[0] as ComboBoxItem).Content as string;

            if (content.Contains("BLS"))
            {
                Properties.Settings.Default.LeagueSecretary = "BLS";
            }
            else
            {
                Properties.Settings.Default.LeagueSecretary = "";
            }
            Properties.Settings.Default.Save();
        }

        private void btnClubInfo_Click(object sender, RoutedEventArgs e)
        {
            // The main window stays blurred for as long as the modal club info dialog is open, and
            // is cleared once ShowDialog returns.
            MainWindow.Instance.Blur();
            ClubInfoWindow clubInfoWindow = new ClubInfoWindow();
            clubInfoWindow.ShowDialog();
            MainWindow.Instance.UnBlur();
        }

        #endregion Event Handlers
    }
}
