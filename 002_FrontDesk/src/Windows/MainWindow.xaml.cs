/*
 * Runs the application's main window: the constructor shows a splash screen, opens the database
 * context once and binds a MainWindowViewModel, and Window_Loaded then fills the settings, reports
 * and league frames, hands the lane panel to the shared LanesPanelManager and checks the licence.
 * The dock layout is captured in memory at initialization, replaced by a saved XML file if one
 * exists, written back on a confirmed exit and restorable from memory on demand. On the lane tab a
 * pressed key is mapped to a command name, a popup asks for a lane or a range, and Enter builds a
 * HotKeys object for those lanes.
 */
using DevExpress.Xpf.Core;
using FrontDesk.Helpers;
using FrontDesk.Models;
using FrontDesk.ViewModels;
using MyDatabase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace FrontDesk.Windows
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : ThemedWindow
    {
        LanesPanelManager _lanesPanelManager;
        MainWindowViewModel _viewModel;

        /// <summary>
        /// Set only in Window_Loaded, so it is null until the window has loaded.
        /// </summary>
        public static MainWindow Instance { get; private set; }
        public static bool IsWebHostStarted { get; private set; }
        /// <summary>
        /// Holds the designer layout taken before any saved file is applied; btnResetLayout_Click
        /// reads it back.
        /// </summary>
        private MemoryStream _mainLayoutManagerDefaultLayoutMemory = new MemoryStream();

        public MainWindow()
        {
            //Open Splash Screen
            System.Windows.SplashScreen splashScreen = new System.Windows.SplashScreen("/Resource/img/SplashScreen.jpg");
            // Passing true lets the splash screen close by itself once the application has loaded.
            splashScreen.Show(true);

            //We execute the code below to initialize the database connection. 
            //This is an expensive method call the runs on the UI thread
            using (Db db = new Db())
            {
                db.Roles.ToList();
            }

            InitializeComponent();
            _viewModel = new MainWindowViewModel();
            DataContext = _viewModel;
            // Prevent tool-tips from disappearing after 5 seconds
            ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(
                DependencyObject), new FrameworkPropertyMetadata(Int32.MaxValue));
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Instance = this;

            frmSettings.Navigate(new Panels.Settings.MainSettingsPanel());
            frmReports.Navigate(new Panels.Reports.MainReportsPanel());
            frmLeague.Navigate(new Panels.BlsLeaguePanel());
            _lanesPanelManager = LanesPanelManager.Instance;
            _lanesPanelManager.SetViewPanel(pnlLanes);
            // After the panels exist, so an invalid licence disables them all.
            await _viewModel.CheckLicense();
            // The league panel opens lanes too, so the licence holds it as it holds the lane panels.
            frmLeague.IsEnabled = !_lanesPanelManager.IsLicenseExpired;
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            //Save default Layout Configuration
            mainDockLayoutManager.SaveLayoutToStream(_mainLayoutManagerDefaultLayoutMemory);

            // A saved file replaces the defaults just captured; without one the designer layout
            // stays.
            if (File.Exists(@"./mainWindowLayout.xml"))
            {
                //Restore saved layout
                mainDockLayoutManager.RestoreLayoutFromXml(@"./mainWindowLayout.xml");
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The window is dimmed only while the modal question is open.
            Blur();
            var resoult = System.Windows.MessageBox.Show("Do you really want to exit the application?", "Exit",
                MessageBoxButton.YesNo, MessageBoxImage.Question);
            UnBlur();

            if (resoult == MessageBoxResult.No)
            {
                // Cancelling keeps the window open and skips both CloseApp and the layout save.
                e.Cancel = true;
                return;
            }
            // The layout file is written only after a confirmed exit, once CloseApp has run.
            _viewModel.CloseApp();
            //Save current layout configuration
            mainDockLayoutManager.SaveLayoutToXml(@"./mainWindowLayout.xml");
        }

        private void btnResetLayout_Click(object sender, RoutedEventArgs e)
        {

            //Load defauld layout configuration
            _mainLayoutManagerDefaultLayoutMemory.Seek(0, SeekOrigin.Begin);
            // The earlier save left the stream position at its end, so the Seek above is what lets
            // this restore read the layout; the stream is never rewritten, so reset works any
            // number of times.
            mainDockLayoutManager.RestoreLayoutFromStream(_mainLayoutManagerDefaultLayoutMemory);
        }

        public void Blur()
        {
            Opacity = 0.5;
        }
        public void UnBlur()
        {
            Opacity = 1;
        }

        private void grdHotKeys_KeyDown(object sender, KeyEventArgs e)
        {
            // An empty box ignores Enter; the KeyUp filter leaves the box holding only digits and
            // hyphens.
            if (e.Key == Key.Enter && txtHotKeysLaneNumber.Text.Length > 0)
            {//Enter key
                if (txtHotKeysLaneNumber.Text.Contains("-"))
                {
                    // For "3-7" the text after the last hyphen gives 7 and removing "-7" leaves
                    // "3"; for "-5" the remainder is empty and fails to parse, so the format
                    // message appears.
                    var lastLaneText = txtHotKeysLaneNumber.Text.Substring(txtHotKeysLaneNumber.Text.LastIndexOf('-') + 1);
                    if (int.TryParse(
                            txtHotKeysLaneNumber.Text.Replace("-" + lastLaneText, String.Empty),
                            out int startLane) && int.TryParse(lastLaneText, out int lastLane))
                    {
                        // The range takes the single lane's bounds and message.
                        if (startLane <= 0 || lastLane > LanesFactory.Instance.NumberOfLanes)
                        {
                            StoryBoards.ShowErrorStoryBoard("Invalid lane number", lblHotKeyErrorMsg, txtHotKeysLaneNumber, true);
                            lblHotKeysEnter.Visibility = Visibility.Hidden;
                            return;
                        }
                        List<int> lanes = new List<int>();
                        // If the first lane is greater than the last, no lane is added and HotKeys
                        // receives an empty list.
                        for (int i = startLane; i <= lastLane; i++)
                        {
                            lanes.Add(i);
                        }
                        // The object is created only for what its constructor does; no reference
                        // is kept.
                        new HotKeys(lblHotKeysInputCommand.Text, lanes);
                    }
                    else
                    {
                        MessageBox.Show("For series of lines please insert correct format! [Firstline-Lastline]");
                    }
                }
                else
                {
                    if (int.TryParse(txtHotKeysLaneNumber.Text, out int lane))
                    {
                        if (lane <= 0 || lane > LanesFactory.Instance.NumberOfLanes)
                        {
                            StoryBoards.ShowErrorStoryBoard("Invalid lane number", lblHotKeyErrorMsg, txtHotKeysLaneNumber, true);
                            lblHotKeysEnter.Visibility = Visibility.Hidden;
                            return;
                        }
                        new HotKeys(lblHotKeysInputCommand.Text, lane, true);
                    }
                    else
                    {
                        MessageBox.Show("Please insert Number!");
                    }
                }
                // Reached after a dispatch or a message box; the invalid-lane branches return
                // early and leave the popup open for correction.
                lblHotKeysInputCommand.Text = String.Empty;
                txtHotKeysLaneNumber.Text = String.Empty;
                grdHotKeys.Visibility = Visibility.Hidden;
                lblHotKeysEnter.Visibility = Visibility.Hidden;
            }
            else if (e.Key == Key.Escape)
            {
                // Escape leaves the command text in place; the next hotkey overwrites it.
                grdHotKeys.Visibility = Visibility.Hidden;
                txtHotKeysLaneNumber.Text = String.Empty;
                lblHotKeysEnter.Visibility = Visibility.Hidden;
            }
        }

        private void _this_KeyDown(object sender, KeyEventArgs e)
        {
            if (grdHotKeys.Visibility == Visibility.Hidden && !txtHotKeysLaneNumber.Focus() && tabLane.IsSelected)
            {
                // Set before the lookup, so any key on the lane tab is handled here even when it
                // maps to no command.
                e.Handled = true;
                string keyName = e.Key.ToString().ToLower();
                HotKeyModel hotKeyModel = new HotKeyModel();
                // A null result means no command is bound to that key, and the popup stays hidden.
                string hotKeyName = hotKeyModel.GetKey(keyName);


                if (hotKeyName != null)
                {
                    // The "Close" command is shown on red, every other command on green-yellow.
                    if (hotKeyName == "Close")
                    {
                        lblHotKeysInputCommand.Background = System.Windows.Media.Brushes.Red;
                    }
                    else
                    {
                        lblHotKeysInputCommand.Background = System.Windows.Media.Brushes.GreenYellow;
                    }

                    lblHotKeysInputCommand.Text = hotKeyName;
                    grdHotKeys.Visibility = Visibility.Visible;
                    // Typed digits go straight into the lane box while the popup is open.
                    txtHotKeysLaneNumber.Focus();
                }
            }

        }

        private void txtHotKeysLaneNumber_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtHotKeysLaneNumber.Text.Length > 0)
            {
                // Any character other than a digit or hyphen wipes the whole entry, so "3a"
                // becomes empty.
                Regex regex = new Regex("[^0-9-]");
                if (regex.IsMatch(txtHotKeysLaneNumber.Text))
                {
                    txtHotKeysLaneNumber.Text = String.Empty;
                }
                // Enter is excluded because its KeyDown handler has already hidden the popup and
                // cleared the box.
                if (e.Key != Key.Enter)
                {
                    lblHotKeysEnter.Visibility = Visibility.Visible;
                }
            }
            else
            {
                lblHotKeysEnter.Visibility = Visibility.Hidden;
            }
        }

        private void tabMain_SelectionChanged(object sender, TabControlSelectionChangedEventArgs e)
        {
            // Leaving the lane tab hides the popup but keeps any lane text already typed.
            if (!tabLane.IsSelected)
                grdHotKeys.Visibility = Visibility.Hidden;
        }
    }
}
