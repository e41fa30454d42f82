/*
 * Drives a tile for two adjacent lanes: the left lane is the index given to the constructor and
 * the right lane is the next one. Lane status updates arrive through SetStatus, which runs on the
 * UI thread and rewrites one side's label, image and button states. The open button's caption and
 * the matching _openButtonStatus entry then decide whether the next click opens or extends that
 * lane. Per-side click handlers find their lane from the button's tag, and the league buttons
 * always use the pair. The action methods mostly blur the main window around a modal dialog, act
 * on the lane through LanesFactory, and log closes and restores to the database.
 */
using MyDatabase;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using CommonLibrary;
using FrontDesk.Windows;
using FrontDesk.Helpers;
using FrontDesk.Models;
using PinSetters;
using MELBEREN.FrontDesk.URL;
using System.IO;
using System.Diagnostics;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using GameMode = MELBEREN.Bowling.ScoringFrontDesk.Share.GameMode;
using GameType = MELBEREN.Bowling.ScoringFrontDesk.Share.GameType;

namespace FrontDesk.Panels
{
    /// <summary>
    /// Interaction logic for LaneViewPanel.xaml
    /// </summary>
    public partial class LaneViewPanel : UserControl
    {
        private bool _isPermanentDisable = false;
        /// <summary>
        /// Setting true disables both sides and the shared league buttons. SetStatus also checks
        /// the flag first. Setting false only stores the flag and re-enables nothing, so the
        /// buttons stay off until SetStatus runs again for each side.
        /// </summary>
        public bool IsPermanentDisable
        {
            get => _isPermanentDisable;
            set
            {
                _isPermanentDisable = value;
                if (_isPermanentDisable)
                {
                    DisableAll(true);
                    DisableAll(false);
                }
            }
        }

        /// <summary>
        /// Each per-side array holds the left control at index 0 and the right control at index 1.
        /// SetStatus computes the same index from ViewNumber, and the open click computes it from
        /// the lane number.
        /// </summary>
        private Button[] _openButtons;
        private Button[] _closeButtons;
        private Button[] _historyButtons;
        private Button[] _restoreButtons;
        private Button[] _gameOptionsButton;
        private Button[] _quickReserveButtons; 
        private TextBlock[] _statusLables;
        private Image[] _images;
        /// <summary>
        /// Holds "Open" or "Extend" for each side, kept in step with the open button's caption. The
        /// open click uses it to choose between OpenLane and ExtendLane, and the Close case reads
        /// the other side's entry before offering a league open.
        /// </summary>
        private string[] _openButtonStatus;
        private int _leftLaneNumber;
        private int _rightLaneNumber;

        /// <summary>
        /// number is the zero-based index of the left lane, while the caption shows both lanes
        /// one-based, so number 4 gives "5-6".
        /// </summary>
        public LaneViewPanel(int number)
        {
            InitializeComponent();
            // Lets bindings in the panel's XAML resolve against the panel itself.
            DataContext = this;

            _leftLaneNumber = number;
            _rightLaneNumber = number + 1;
            lblCaption.Text = $"    {_leftLaneNumber + 1}-{_rightLaneNumber + 1}";

            // The arrays are built after InitializeComponent because the named controls exist only
            // from that point.
            _openButtons = new[] { btnOpenLaneLeft, btnOpenLaneRight };
            _openButtonStatus = new[] { "Open", "Open" };
            _closeButtons = new[] { btnCloseLaneLeft, btnCloseLaneRight };
            _historyButtons = new[] { btnHistoryLeft, btnHistoryRight };
            _restoreButtons = new[] { btnRestoreLeft, btnRestoreRight };
            _gameOptionsButton = new[] { btnGameOptionLeft, btnGameOptionRight };

            _statusLables = new[] { lblStatusLeft, lblStatusRight };
            _quickReserveButtons = new[] { btnQuickLaneReserveLeft, btnQuickLaneReserveRight };
            _images = new[] { imgLaneStatusLeft, imgLaneStatusRight };
            // With an odd lane count the last tile has no right lane.
            if (LanesFactory.Instance.GetLane(_rightLaneNumber) == null)
            {
                DisableAll(false);
                // The game options button is outside DisableAll, so a tile without a right lane
                // turns it off here.
                btnGameOptionRight.IsEnabled = false;
            }
        }

        /// <summary>
        /// Runs synchronously on the UI thread through Dispatcher.Invoke, so a caller on another
        /// thread blocks until the tile is updated. An odd ViewNumber updates the left side (index
        /// 0) and an even one the right side (index 1). Statuses other than Disconnected, Close and
        /// Open change only the label text.
        /// </summary>
        public void SetStatus(LaneStatus laneStatus)
        {
            Dispatcher.Invoke(() =>
            {
                var isLeft = laneStatus.ViewNumber % 2 == 1;
                var number = isLeft ? 0 : 1;
                // A permanently disabled tile only has that side's buttons turned off again; its
                // label and image are left unchanged.
                if (IsPermanentDisable)
                {
                    DisableAll(isLeft);
                    return;
                }
                // This text is read back in the league branch below, where "Disconnected" on the other side
                // decides whether this side's close button is enabled.
                _statusLables[number].Text = laneStatus.Status.ToString();
                switch (laneStatus.Status)
                {
                    case LaneStatusEnum.Disconnected:

                        DisableAll(isLeft);
                        // This runs only when the right lane exists and either lane's game mode is
                        // Open. In that case the other side's close button is enabled again if
                        // that lane is still connected, so the connected lane of the pair can be
                        // closed on its own.
                        if( LanesFactory.Instance.GetLane(_rightLaneNumber) is var lane && lane != null)
                        {
                            if( (LanesFactory.Instance.GetLane(_leftLaneNumber).GameInfo?.NetworkOpenGame?.GameMode == GameMode.Open
                                || lane.GameInfo?.NetworkOpenGame?.GameMode == GameMode.Open))
                            {
                                if (isLeft == true)
                                {
                                    // It is left instance
                                    if (lane.Status.Status != LaneStatusEnum.Disconnected)
                                        btnCloseLaneRight.IsEnabled = true;
                                }
                                else
                                {
                                    // It is Right instance
                                    if (LanesFactory.Instance.GetLane(_leftLaneNumber).Status.Status != LaneStatusEnum.Disconnected)
                                        btnCloseLaneLeft.IsEnabled = true;
                                }
                            }

                           
                        }
                        _images[number].Source = new BitmapImage(new Uri("../Resource/Img/IMG_PinsGrayDis.jpg", UriKind.Relative));
                        // Resets the open button to its open caption and state, so the first click
                        // after a reconnect opens instead of extends. The escaped glyph sits
                        // before the text on the left button and after it on the right.
                        _openButtons[number].Content = number == 0 ? "\xec74 Open Lane" : "Open Lane \xec74";
                        _openButtonStatus[number] = "Open";
                        break;
                    // A closed side can be opened, restored or have its history viewed, but it
                    // cannot be closed or quick-reserved. Closing either side ends any league
                    // close on the pair.
                    case LaneStatusEnum.Close:
                        btnCloseLeague.IsEnabled = false;
                        _closeButtons[number].IsEnabled = false;
                        _openButtons[number].IsEnabled = true;
                        _quickReserveButtons[number].IsEnabled = false;
                        _restoreButtons[number].IsEnabled = true;
                        var otherIndex = number == 0 ? 1 : 0;
                        // League open is offered only when the other side is idle too: its open
                        // button is enabled and still in the "Open" state. For example, if the
                        // left lane closes while the right shows "Extend", the league button is
                        // not enabled here.
                        if (_openButtons[otherIndex].IsEnabled && _openButtonStatus[otherIndex] == "Open")
                            btnOpenLeague.IsEnabled = true;
                        _historyButtons[number].IsEnabled = true;
                        _images[number].Source = new BitmapImage(new Uri("../Resource/Img/IMG_PinsGrayScale.jpg", UriKind.Relative));
                        _openButtons[number].Content = number == 0 ? "\xec74 Open Lane" : "Open Lane \xec74";
                        _openButtonStatus[number] = "Open";
                        break;
                    case LaneStatusEnum.Open:
                        // In a league game the pair is closed through the league close button, so
                        // this side's open (extend) button is turned off. The single-lane close is
                        // enabled only while the other lane's label reads Disconnected.
                        if (laneStatus.IsLeague)
                        {
                            _openButtons[number].IsEnabled = false;
                            otherIndex = number == 0 ? 1 : 0;
                            if (_statusLables[otherIndex].Text == "Disconnected")
                                _closeButtons[number].IsEnabled = true;
                            else
                                _closeButtons[number].IsEnabled = false;

                            btnCloseLeague.IsEnabled = true;
                        }
                        else
                        {
                            // For a normal open game the open button stays enabled because it now
                            // acts as Extend.
                            _openButtons[number].IsEnabled = true;
                            _quickReserveButtons[number].IsEnabled = true;
                            _closeButtons[number].IsEnabled = true;
                            btnCloseLeague.IsEnabled = false;
                        }
                        // An open lane on either side rules out starting a league on the pair.
                        btnOpenLeague.IsEnabled = false;
                        _gameOptionsButton[number].IsEnabled = true;
                        _restoreButtons[number].IsEnabled = false;
                        _historyButtons[number].IsEnabled = false;
                        // "OpenRed" selects the orange picture and "OpenYellow" the yellow one.
                        // Any other value, including null, falls through to the green picture.
                        if (laneStatus.StatusColorView == "OpenRed")
                        {
                            _images[number].Source = new BitmapImage(new Uri("../Resource/Img/IMG_lane_open_orange.png", UriKind.Relative));
                        }
                        else if(laneStatus.StatusColorView == "OpenYellow")
                        {
                            _images[number].Source = new BitmapImage(new Uri("../Resource/Img/IMG_lane_open_yellow.png", UriKind.Relative));

                        }
                        else
                        {
                            _images[number].Source = new BitmapImage(new Uri("../Resource/Img/IMG_lane_open_green.png", UriKind.Relative));
                        }
                        
                        // Switching the state to "Extend" makes the next click on this side's open
                        // button call ExtendLane.
                        _openButtons[number].Content = number == 0 ? "\xefc2 Extend" : "Extend \xefc2";
                        _openButtonStatus[number] = "Extend";
                        break;
                    default:
                        break;
                }
            });
        }

        /// <summary>
        /// Disables one side's open, close, restore, history and quick-reserve buttons, and both
        /// branches also turn off the shared league open and close buttons. The game options
        /// buttons are not touched.
        /// </summary>
        private void DisableAll(bool isLeft)
        {
            if (isLeft)
            {
                btnOpenLaneLeft.IsEnabled = false;
                btnOpenLeague.IsEnabled = false;
                btnCloseLaneLeft.IsEnabled = false;
                btnCloseLeague.IsEnabled = false;
                btnRestoreLeft.IsEnabled = false;
                btnHistoryLeft.IsEnabled = false;
                btnQuickLaneReserveLeft.IsEnabled = false;
            }
            else
            {
                btnOpenLaneRight.IsEnabled = false;
                btnOpenLeague.IsEnabled = false;
                btnCloseLaneRight.IsEnabled = false;
                btnCloseLeague.IsEnabled = false;
                btnRestoreRight.IsEnabled = false;
                btnHistoryRight.IsEnabled = false;
                btnQuickLaneReserveRight.IsEnabled = false;
            }
        }

        private void btnOpenLaneX_Click(object sender, RoutedEventArgs e)
        {
            var laneNumber = GetLaneNumberForThisControl(sender);
            if (laneNumber >= 0)
            {
                // laneNumber % 2 matches the array index when the tile starts at an even lane; for
                // example, lanes 4 and 5 give indexes 0 and 1.
                var buttonIndex = laneNumber % 2;
                if (_openButtonStatus[buttonIndex] == "Open")
                    OpenLane(laneNumber);
                else
                    ExtendLane(laneNumber);
            }
        }

        private void btnCloseLaneX_Click(object sender, RoutedEventArgs e)
        {
            var laneNumber = GetLaneNumberForThisControl(sender);
            if (laneNumber >= 0)
                CloseLane(laneNumber);
        }

        /// <summary>
        /// Both league buttons act on the pair that starts at the left lane.
        /// </summary>
        private void btnOpenLeague_Click(object sender, RoutedEventArgs e)
        {
            OpenLeague(_leftLaneNumber);
        }

        private void btnCloseLeague_Click(object sender, RoutedEventArgs e)
        {
            CloseLeague(_leftLaneNumber);
        }

        private void btnHistoryX_Click(object sender, RoutedEventArgs e)
        {
            var laneNumber = GetLaneNumberForThisControl(sender);
            if (laneNumber >= 0)
                History(laneNumber);
        }

        private void btnRestoreX_Click(object sender, RoutedEventArgs e)
        {
            var laneNumber = GetLaneNumberForThisControl(sender);
            if (laneNumber >= 0)
                Restore(laneNumber);
        }

        private void btnPinsetterX_Click(object sender, RoutedEventArgs e)
        {
            var laneNumber = GetLaneNumberForThisControl(sender);
            if (laneNumber >= 0)
                PinsetterLane(laneNumber);
        }

        private void btnGameOptionX_Click(object sender, RoutedEventArgs e)
        {
            var laneNumber = GetLaneNumberForThisControl(sender);
            if (laneNumber >= 0)
                GameOptoinLane(laneNumber);
        }

        private void btnQuickLaneReserveX_Click(object sender, RoutedEventArgs e)
        {
            var laneNumber = GetLaneNumberForThisControl(sender);
            if (laneNumber >= 0)
                QuickLaneReserve(laneNumber);
        }

        // Utility Methods

        private void BlurMainWindow()
        {
            // Each modal action blurs the main window before showing its dialog and calls
            // NormalMainWindow afterwards.
            MainWindow.Instance.Blur();
        }

        private void NormalMainWindow()
        {
            MainWindow.Instance.UnBlur();
        }

        /// <summary>
        /// Launches the external scoring UI for the lane and completes only when that process
        /// exits. If the executable is missing it returns at once without a message. Failures while
        /// starting the process are shown in a message box.
        /// </summary>
        private async Task ShowScoringUi(Lane lane)
        {
            if (!File.Exists(ScoringUi.ScoringUiExe))
                return;
            try
            {
                using (var p = new Process())
                {
                    // The lane's IP and a window title built from lane.Number are passed to the
                    // process as command-line arguments.
                    p.StartInfo = new ProcessStartInfo()
                    {
                        WorkingDirectory = ScoringUi.ScoringUiDir,
                        FileName = ScoringUi.ScoringUiExe,
                        Arguments = $@"--ip={lane.Settings.IP} --title=""Lane {lane.Number}"""
                    };
                    p.Start();
                    // The exit is awaited off the UI thread, so the main window stays blurred until
                    // the scoring window closes while the panels keep updating.
                    await Task.Run(() => p.WaitForExit());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error on opening remote scoring ui: " + ex.Message);
            }
        }

        /// <summary>
        /// Maps the sender's tag to a lane: Left gives _leftLaneNumber, Right gives
        /// _rightLaneNumber, and Unknown gives -1. Every per-side click handler checks for -1
        /// before acting.
        /// </summary>
        private int GetLaneNumberForThisControl(object sender)
        {
            var side = GeneralHelpers.TagToSide(sender);
            if (side == GeneralHelpers.Side.Unknown)
                return -1;
            return side == GeneralHelpers.Side.Left ? _leftLaneNumber : _rightLaneNumber;
        }

        /// <summary>
        /// A missing lane is ignored without a message. A disconnected or already open lane gets an
        /// explanatory message instead of the dialog.
        /// </summary>
        public void OpenLane(int laneNumber)
        {
            var lane = LanesFactory.Instance.GetLane(laneNumber);
            if (lane == null)
                return;
            if (lane.Status.Status == LaneStatusEnum.Disconnected)
            {
                MessageBox.Show($"Lane {laneNumber + 1} is disconnected");
                return;
            }
            if (lane.Status.Status == LaneStatusEnum.Open)
            {
                MessageBox.Show($"Lane {laneNumber + 1} is already opened. Use extend if you wish to extend the current game");
                return;
            }
            BlurMainWindow();
            // The false argument separates this from QuickLaneReserve, which passes true to the
            // same window.
            var openLaneWindow = new OpenLaneWindow(lane, false);
            openLaneWindow.ShowDialog();
            NormalMainWindow();
        }

        /// <summary>
        /// Accepts only an open lane and reuses OpenLaneWindow with the same arguments as OpenLane,
        /// now handing it a lane that is already running.
        /// </summary>
        public void ExtendLane(int laneNumber)
        {
            var lane = LanesFactory.Instance.GetLane(laneNumber);
            if (lane == null)
                return;

            if (lane.Status.Status != LaneStatusEnum.Open)
            {
                MessageBox.Show($"Please open the line first!");
                return;
            }
            // Any limit type other than NormalLimited is treated as already extended, so a lane can be
            // extended only once.
            if(lane.Status.LimitType != NetworkLimitType.NormalLimited)
            {
                MessageBox.Show($"This lane is extended already to End of the Game, Max value, You can't extend it again");
                return;
            }
            BlurMainWindow();
            var openLaneWindow = new OpenLaneWindow(lane, false);
            openLaneWindow.ShowDialog();
            NormalMainWindow();
        }

        /// <summary>
        /// Only an open lane can be closed. The user confirms through a three-way dialog that also
        /// chooses whether the lane monitor stays on.
        /// </summary>
        public void CloseLane(int laneNumber)
        {
            bool needMonitorOff = false;
            var lane = LanesFactory.Instance.GetLane(laneNumber);
            if (lane == null)
                return;
            
            if (lane.Status.Status == LaneStatusEnum.Open)
            {
                BlurMainWindow();
                var result = new CustomDialogWindow($"Do you really want to close Lane {laneNumber + 1}?", "Close lane", "Yes & Keep Monitor On", "Yes & Turn Monitor Off",
                    "Cancel", MessageBoxImage.Question);

                result.btn2.Focus();
                result.ShowDialog();
                NormalMainWindow();
                // Button 3 (Cancel) or -1 ends without closing. Button 2 also switches the monitor
                // off, and any other value closes the lane and leaves the monitor on.
                if (result.SelectedButton == 3 || result.SelectedButton == -1)
                    return;
                if (result.SelectedButton == 2)
                    needMonitorOff = true;
                // The activity row logs the lane one-based and takes its GameId from lane.GameInfo
                // after Close has run.
                lane.Close();
                using (var db = new Db())
                {
                    db.LaneActivities.Add(new DbLaneActivity()
                    {
                        Time = DateTime.Now,
                        Event = LaneEvent.CloseLane,
                        Lane = laneNumber + 1,
                        GameId = lane.GameInfo.NetworkOpenGame.GameId
                    });
                    db.SaveChanges();
                }
                if (needMonitorOff)
                {
                    // The monitor switch-off runs on a pool thread and is not awaited, so the
                    // method returns once the close is logged. Failures appear only as a message
                    // box.
                    Task.Run(async () =>
                    {
                        try
                        {
                            await PinsetterBase.MonitorOff(laneNumber);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }

                    });
                }
                
            }
            else
            {
                MessageBox.Show($"Lane {laneNumber + 1} is already closed. ");
            }
        }

        /// <summary>
        /// The pinsetter window is kept topmost. Any exception from ShowDialog is discarded, so the
        /// main window is unblurred in every case.
        /// </summary>
        public void PinsetterLane(int laneNumber)
        {
            BlurMainWindow();
            var pinsetterWindow = new PinsetterWindow(laneNumber)
            {
                Topmost = true
            };
            try
            {
                pinsetterWindow.ShowDialog();
            }
            catch (Exception)
            {

            }
            NormalMainWindow();
        }

        /// <summary>
        /// Acts only when the options dialog returns true, branching on the request it reports.
        /// Because the method is async void, it awaits only in the scoring UI branch, and the click
        /// handler does not wait for it.
        /// </summary>
        public async void GameOptoinLane(int laneNumber)
        {
            BlurMainWindow();
            var wnd = new GameOptionWindow(laneNumber);
            var isTrue = wnd.ShowDialog();
            NormalMainWindow();
            if (isTrue == true)
            {
                var lane = LanesFactory.Instance.GetLane(laneNumber);
                if (wnd.ReqOptionWindow == ReqGameOptionWindow.NewGame)
                {
                    if (MessageBox.Show("Do you really want to restart this game? All scores will be cleaned.", "New Game", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)

                        return;
                    lane.RestartTheGame(new NetworkRestartTheGameParams());
                }
                else if (wnd.ReqOptionWindow == ReqGameOptionWindow.AddNewBowler)
                {
                    // A game with nine bowlers is refused; one with eight may add a ninth.
                    if (lane.GameInfo.CurrentGamePlayers.Count >= 9)
                    {
                        MessageBox.Show("The max number of bowlers is 9", "Number of bowlers", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }

                    if (MessageBox.Show("Do you really want to add a new bowler to current game?", "New Bowler", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)

                        return;
                    // The new bowler is named by position, so a game with three players adds one
                    // named "4".
                    NetworkAddNewBowlerParams newBowler = new NetworkAddNewBowlerParams
                    {
                        FirstName = (lane.GameInfo.CurrentGamePlayers.Count + 1).ToString(),
                    };
                    // When the game has teams, the bowler joins the first team with
                    // LeagueSecrataryId 0; otherwise the team fields are left unset.
                    if (lane.GameInfo.NetworkOpenGame.Teams?.Count > 0) 
                    {
                        newBowler.TeamIndex = 0;
                        newBowler.TeamNumber = lane.GameInfo.NetworkOpenGame.Teams[0].TeamNumber;
                        newBowler.LeagueSecrataryId = 0;
                    }
                    lane.AddNewBowler(newBowler);
                }
                else if (wnd.ReqOptionWindow == ReqGameOptionWindow.ChangeScore || wnd.ReqOptionWindow == ReqGameOptionWindow.RemoteWindow)
                {
                    // ChangeScore and RemoteWindow both open the external scoring UI, except for
                    // Duckpins games.
                    if (lane.GameInfo.NetworkOpenGame.GameType == GameType.Duckpins)
                    {
                        MessageBox.Show("Change score for Duckpin game is not available now", "Not available option", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    // The window stays blurred until the scoring process exits, because
                    // ShowScoringUi awaits that exit.
                    BlurMainWindow();
                    await ShowScoringUi(lane);
                    NormalMainWindow();
                }

            }
        }

        /// <summary>
        /// Both lanes of the pair must exist; otherwise it returns without a message.
        /// </summary>
        public void OpenLeague(int laneNumber)
        {
            var lane = LanesFactory.Instance.GetLane(laneNumber);
            var lane2 = LanesFactory.Instance.GetLane(laneNumber + 1);
            if (lane == null || lane2 == null)
                return;

            BlurMainWindow();
            var leaugueWindow = new QuickLeagueGame(lane, lane2);
            leaugueWindow.ShowDialog();
            NormalMainWindow();
        }

        /// <summary>
        /// Unlike CloseLane, this does not check lane status before asking for confirmation. It
        /// offers the same three choices.
        /// </summary>
        public void CloseLeague(int laneNumber)
        {
            bool needMonitorOff = false;
            BlurMainWindow();

            var result = new CustomDialogWindow($"Do you really want to close league on lanes {laneNumber + 1} & {laneNumber + 2}?", "Close League", "Yes & Keep Monitor On", "Yes & Turn Monitor Off",
                "Cancel", MessageBoxImage.Question);
            result.ShowDialog();
            NormalMainWindow();
            if (result.SelectedButton == 3 || result.SelectedButton == -1)
                return;
            if (result.SelectedButton == 2)
                needMonitorOff = true;
            // Both lanes are closed, then a single activity row is written for the pair, using the
            // left lane one-based and the left lane's GameId.
            LanesFactory.Instance.GetLane(laneNumber).Close();
            LanesFactory.Instance.GetLane(laneNumber + 1).Close();
           
            using (var db = new Db())
            {
                db.LaneActivities.Add(new DbLaneActivity()
                {
                    Time = DateTime.Now,
                    Event = LaneEvent.CloseLeague,
                    Lane = _leftLaneNumber + 1,
                    GameId = LanesFactory.Instance.GetLane(laneNumber).GameInfo.NetworkOpenGame.GameId
                });
                db.SaveChanges();
            }
            if (needMonitorOff)
            {
                // The monitors are switched off in sequence, left then right. An exception on the
                // left lane skips the right lane and is shown as a message.
                Task.Run(async () =>
                {
                    try
                    {
                        await PinsetterBase.MonitorOff(laneNumber);
                        await PinsetterBase.MonitorOff(laneNumber + 1);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }

                });
            }
        }

        public void History(int laneNumber)
        {
            BlurMainWindow();
            // The history window receives the lane straight from LanesFactory.
            var historyWindow = new GameHistoryWindow(LanesFactory.Instance.GetLane(laneNumber));
            historyWindow.ShowDialog();
            NormalMainWindow();
        }

        /// <summary>
        /// Brings back the last game stored in the lane's history and logs the restore; a lane with
        /// no stored game is left as it is.
        /// </summary>
        public void Restore(int laneNumber)
        {
            var lane = LanesFactory.Instance.GetLane(laneNumber);
            var lastGameHistory = lane.History.LastGame;
            if (lastGameHistory == null)
                return;
            try
            {
                // Only games whose GameMode equals the enum's default value can be restored; any
                // other mode gets an error message.
                if (lastGameHistory.GameInfo.NetworkOpenGame.GameMode != default(GameMode))
                {
                    MessageBox.Show("Restoring last game, temprory, is not available for league games", "Error", MessageBoxButton.OK, MessageBoxImage.Error);

                    return;
                }
                lane.RestoreGame(lastGameHistory.GameInfo);
                using (var db = new Db())
                {
                    db.LaneActivities.Add(new DbLaneActivity()
                    {
                        Time = DateTime.Now,
                        Event = LaneEvent.Restore,
                        Lane = laneNumber + 1,
                        GameId = lastGameHistory.GameInfo.NetworkOpenGame.GameId
                    });
                    db.SaveChanges();
                }

            }
            catch (Exception ex) when (App.IsRelease)
            {
                // The filter catches only when App.IsRelease is true, where the error is logged
                // without a message. In other builds the exception reaches the click handler.
                Logger.Instance.AddError("LaneViewPanel", ex.Message, "Restore");
            }
        }

        /// <summary>
        /// Unlike OpenLane, this makes no null or status checks before showing OpenLaneWindow with
        /// the true flag.
        /// </summary>
        public void QuickLaneReserve(int laneNumber)
        {
            var lane = LanesFactory.Instance.GetLane(laneNumber);
            BlurMainWindow();
            var openLaneWindow = new OpenLaneWindow(lane, true);
            openLaneWindow.ShowDialog();
            NormalMainWindow();
        }
    }
}
