/*
 * Sets up and launches a cross-lane game on a pair of lanes from a dialog where the desk picks
 * each side's player count, names and game options. Changing a side's player count shows that many
 * name rows and enables its auto-name button. OK becomes available once both sides have players.
 * On OK, empty names are filled in and one activity row is saved to the database. Its id goes into
 * a single open-game message, which is sent first to the left lane and then, with its limit and
 * team swapped, to the right lane. Both lane monitors are then switched on in the background.
 */
using CommonLibrary;
using DevExpress.Xpf.Core;
using FrontDesk.Helpers;
using FrontDesk.Models;
using FrontDesk.Properties;
using MyDatabase;
using PinSetters;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using GameMode = MELBEREN.Bowling.ScoringFrontDesk.Share.GameMode;
using GameType = MELBEREN.Bowling.ScoringFrontDesk.Share.GameType;
using StrikeMode = MELBEREN.Bowling.ScoringFrontDesk.Share.StrikeMode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using static CommonLibrary.Util;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace FrontDesk.Windows
{
    /// <summary>
    /// Interaction logic for QuickLeagueGame.xaml
    /// </summary>
    public partial class QuickLeagueGame : ThemedWindow
    {
        #region Fields

        /// <summary>
        /// Indexes into the two-element per-side arrays below; they match the integer values the
        /// code gets from casting GeneralHelpers.Side.
        /// </summary>
        private readonly int LEFT = 0;
        private readonly int RIGHT = 1;
        /// <summary>
        /// Per side, the nine name text boxes in on-screen order, so list position i is player i+1.
        /// </summary>
        private List<TextBox>[] _txtPlayerNamesList = new List<TextBox>[] { new List<TextBox>(), new List<TextBox>() };

        private Lane[] _lanes = new Lane[2];

        private const int GWL_STYLE = -16;
        private const int WS_MINIMIZE = -131073;

        #endregion

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        #region Properties
        /// <summary>
        /// Player count chosen for each side, indexed by LEFT and RIGHT; it stays 0 until that
        /// side's combo box yields a number.
        /// </summary>
        public int[] NumberOfPlayer { get; private set; }= new int[] { 0, 0 };
        #endregion

        #region Constructor
        public QuickLeagueGame(Lane left, Lane right)
        {
            InitializeComponent();

            // The native handle exists only once SourceInitialized fires, so the window style is
            // changed here and not directly in the constructor.
            this.SourceInitialized += (s, e) =>
            {
                IntPtr hwnd = new WindowInteropHelper(this).Handle;
                int style = GetWindowLong(hwnd, GWL_STYLE);
                // ANDs the current style with the WS_MINIMIZE mask, clearing every style bit that
                // is zero in that mask.
                SetWindowLong(hwnd, GWL_STYLE, style & WS_MINIMIZE);
            };

            if (left == null)
                throw new ArgumentNullException(nameof(left));
            if (right == null)
                throw new ArgumentNullException(nameof(right));
            _lanes[LEFT] = left;
            _lanes[RIGHT] = right;

            _txtPlayerNamesList[LEFT].Add(txtPlyNameL1);
            _txtPlayerNamesList[LEFT].Add(txtPlyNameL2);
            _txtPlayerNamesList[LEFT].Add(txtPlyNameL3);
            _txtPlayerNamesList[LEFT].Add(txtPlyNameL4);
            _txtPlayerNamesList[LEFT].Add(txtPlyNameL5);
            _txtPlayerNamesList[LEFT].Add(txtPlyNameL6);
            _txtPlayerNamesList[LEFT].Add(txtPlyNameL7);
            _txtPlayerNamesList[LEFT].Add(txtPlyNameL8);
            _txtPlayerNamesList[LEFT].Add(txtPlyNameL9);

            _txtPlayerNamesList[RIGHT].Add(txtPlyNameR1);
            _txtPlayerNamesList[RIGHT].Add(txtPlyNameR2);
            _txtPlayerNamesList[RIGHT].Add(txtPlyNameR3);
            _txtPlayerNamesList[RIGHT].Add(txtPlyNameR4);
            _txtPlayerNamesList[RIGHT].Add(txtPlyNameR5);
            _txtPlayerNamesList[RIGHT].Add(txtPlyNameR6);
            _txtPlayerNamesList[RIGHT].Add(txtPlyNameR7);
            _txtPlayerNamesList[RIGHT].Add(txtPlyNameR8);
            _txtPlayerNamesList[RIGHT].Add(txtPlyNameR9);

            this.Title = $"Starting a quick Cross-Lane game on Lanes {left.Number} and {right.Number}";

            // Without the duckpin setting the checkbox is disabled and hidden, so its IsChecked
            // value later decides GameType alone.
            if (!FrontDesk.Properties.Settings.Default.CanDuckpins)
            {
                chkDuckpin.IsEnabled = false;
                chkDuckpin.Visibility = Visibility.Hidden;
            }
        }
        #endregion

        /// <summary>
        /// Shared by both sides' player-count combo boxes; the sender's Tag picks the side.
        /// </summary>
        private void CboNumberOfPlayersX_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            // The count is read from the chosen item's text, and -1 means no number was found, so
            // the selection is ignored.
            var count = Util.ExtractNumberFromString((e.AddedItems[0] as ComboBoxItem).Content as string);
            if (count == -1)
                return;

            var side = GeneralHelpers.TagToSide(sender);
            if (side == GeneralHelpers.Side.Unknown)
            {
                return;
            }
            // All rows are collapsed first and then only the first count rows are expanded. Going
            // from 6 players to 3 hides rows 4–6, but their text stays in the boxes.
            HidePlayersName(side);

            NumberOfPlayer[(int)side] = count;
            if (side == GeneralHelpers.Side.Left)
            {
                btnAutoAssignNameL.IsEnabled = true;
            }
            else
            {
                btnAutoAssignNameR.IsEnabled = true;
            }

            for (int i = 0; i < count; i++)
            {
                if (side == GeneralHelpers.Side.Left)
                {
                    // Needs the grid to have at least count row definitions; Auto height lets the
                    // row size to its name box.
                    grdPlayerNamesL.RowDefinitions[i].Height = GridLength.Auto;
                }
                else
                {
                    grdPlayerNamesR.RowDefinitions[i].Height = GridLength.Auto;
                }
            }
            // OK is only ever enabled here, once both sides have a non-zero count; nothing in this
            // window disables it again.
            if(NumberOfPlayer[LEFT]  > 0 && NumberOfPlayer[RIGHT] > 0)
                btnOk.IsEnabled = true;
        }

        /// <summary>
        /// When the on-screen keyboard is closed without Escape, focus moves on to the next name
        /// box on the same side.
        /// </summary>
        private void txtPlyNameX_OnCloseOnScreenKeyboard(object sender, bool isEscaped)
        {
            if (isEscaped)
                return;
            var side = GeneralHelpers.TagToSide(sender);
            if (side == GeneralHelpers.Side.Unknown)
            {
                return;
            }
            // The number in the box's name is taken as its one-based position. For box 3, index
            // becomes 4, and list entry 3 is the fourth box, the next one.
            var index = Util.ExtractNumberFromString((sender as Control)!.Name);
            if (index == -1)
                return;
            index++;
            // Past the last active player no focus move happens, so focus never lands on a hidden
            // row.
            if(index > NumberOfPlayer[(int)side])
                return;
            _txtPlayerNamesList[(int)side][index-1].Focus();
        }

        /// <summary>
        /// Sets every row of one side's name grid to zero height; Unknown changes nothing.
        /// </summary>
        private void HidePlayersName(GeneralHelpers.Side side)
        {
            if (side == GeneralHelpers.Side.Left)
            {
                foreach (var rowDefinition in grdPlayerNamesL.RowDefinitions)
                {
                    rowDefinition.Height = new GridLength(0);
                }
            }
            else if (side == GeneralHelpers.Side.Right)
            {
                foreach (var rowDefinition in grdPlayerNamesR.RowDefinitions)
                {
                    rowDefinition.Height = new GridLength(0);
                }
            }
        }

        private  void BtnAutoAssignNameX_Click(object sender, RoutedEventArgs e)
        {
            var side = GeneralHelpers.TagToSide(sender);
            if (side == GeneralHelpers.Side.Unknown)
            {
                return;
            }

            AutoAssignNames(side);
        }

        /// <summary>
        /// Fills only empty boxes among the first NumberOfPlayer rows, so typed names are kept. The
        /// value is either the position number (1–9) or the letter at that position (A–I),
        /// depending on the setting.
        /// </summary>
        private void AutoAssignNames(GeneralHelpers.Side side)
        {
            string[] defaultNames = ["A", "B", "C", "D", "E", "F", "G", "H", "I"];
            for (int i = 0; i < NumberOfPlayer[(int)side]; i++)
            {
                if (string.IsNullOrEmpty(_txtPlayerNamesList[(int)side][i].Text))
                {
                    if (Properties.Settings.Default.IsAutoAssignName1to9)
                    {
                        _txtPlayerNamesList[(int)side][i].Text = (i + 1).ToString();
                    }
                    else
                    {
                        _txtPlayerNamesList[(int)side][i].Text = defaultNames[i];
                    }
                }
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Disconnection is checked before the Close state, so a disconnected lane gets its own
            // message.
            if(_lanes[LEFT].Status.Status == LaneStatusEnum.Disconnected || _lanes[RIGHT].Status.Status == LaneStatusEnum.Disconnected)
            {
                MessageBox.Show("One of the lanes are disconnected now, cannot start cross-lane game", "Error", MessageBoxButton.YesNo, MessageBoxImage.Error);
                return;
            }
            if (_lanes[LEFT].Status.Status != LaneStatusEnum.Close || _lanes[RIGHT].Status.Status != LaneStatusEnum.Close)
            {
                MessageBox.Show("One of the lanes are already opened, cannot start cross-lane game", "Error", MessageBoxButton.YesNo, MessageBoxImage.Error);
                return;
            }

            // Filling names here ensures no player is sent with an empty FirstName.
            AutoAssignNames(GeneralHelpers.Side.Left);
            AutoAssignNames(GeneralHelpers.Side.Right);
            int numberOfGame = Util.ExtractNumberFromString(cboNumberOfGames.Text);
            int numberOfFrame = Util.ExtractNumberFromString(cboNumberOfFrames.Text);
            int practiceTime = Util.ExtractNumberFromString(cboPractice.Text);
            if (practiceTime == -1)
                practiceTime = 0;

            
            // The frame limit per side is frames × players × games. For example, 10 frames, 3
            // players and 2 games give 60.
            int[] frameLimits = new int[2] { numberOfFrame * NumberOfPlayer[LEFT] * numberOfGame, numberOfFrame * NumberOfPlayer[RIGHT] * numberOfGame };

            var strikeMode = StrikeMode.Normal;
            // Combo index 0, or any other index, stays Normal; 1 and 2 pick the turkey modes.
            if (cboGameMode.SelectedIndex == 1)
                strikeMode = StrikeMode.DoubleTurkey;
            else if (cboGameMode.SelectedIndex == 2)
                strikeMode = StrikeMode.TripleTurkey;

            List<NetworkInitialPlayer>[] initialPlayers = new List<NetworkInitialPlayer>[2]
                {
                    new List<NetworkInitialPlayer>(),
                    new List<NetworkInitialPlayer>(),
                };
            for (int side = 0; side <= 1; side ++)
            {
                for (int index = 0; index < NumberOfPlayer[side]; index++)
                {
                    // Each player gets a freshly generated short id as BUID.
                    initialPlayers[side].Add(new NetworkInitialPlayer()
                    {
                        BUID = GeneralHelpers.GetShortGuid(),
                        FirstName = _txtPlayerNamesList[side][index].Text
                    });
                }
            }

            // Each checked animation box ORs its flag in; none checked leaves None.
            ShowAnimations showAnimations = ShowAnimations.None;
            if (chkShowAnimationMiss.IsChecked == true)
                showAnimations |= ShowAnimations.Miss;
            if (chkShowAnimationStrike.IsChecked == true)
                showAnimations |= ShowAnimations.Strike;
            if (chkShowAnimationSpare.IsChecked == true)
                showAnimations |= ShowAnimations.Spare;


            NetworkOpenGame msg = new NetworkOpenGame()
            {
                GameMode = GameMode.CrossLane,
                GameType = (chkDuckpin.IsChecked == true) ? GameType.Duckpins : GameType.Normal,
                NumberOfFrames = numberOfFrame,
                NumberOfGames = numberOfGame,
                IsLimitedByFrame = true,
                LeagueOptions = new MatchOptionsShareModel() { IsCrossLane = true, PracticeTime = practiceTime },
                IsPractice = practiceTime> 0,
                ShowAnimations = showAnimations,
                StrikeMode = strikeMode,
                IsExtend = false,
                OpenDateTime = DateTime.Now
            };
            
            // One activity row, stored under the left lane's number, stands for the whole
            // cross-lane game. Its id, set by saving, is shared by both lanes as GameId.
            long gameId = 0;
            using (Db db = new Db())
            {
                var activity = db.LaneActivities.Add(new DbLaneActivity()
                {
                    Time = DateTime.Now,
                    Event = LaneEvent.OpenLeague,
                    Lane = _lanes[LEFT].Number,
                    IsLeague = false,
                    OpenGame = frameLimits[LEFT] + frameLimits[RIGHT],
                    OpenTime = 0,
                    IsMember = false,
                    PracticeTime = practiceTime,
                    StrikeMode = (int)strikeMode
                });
                db.SaveChanges();
                // Id is read only after SaveChanges, since saving is what assigns it.
                gameId = activity.Id;
            }

            // The same message object is reused for both lanes; only LimitValue, Teams and GameId
            // are set per lane, while the common options come from the initializer.
            msg.LimitValue = frameLimits[LEFT];
            msg.Teams = new List<NetworkOpenTeam>();
            msg.Teams.Add(new NetworkOpenTeam() { Players = initialPlayers[LEFT] });
            msg.GameId = (int)gameId;
            _lanes[LEFT].StartLeague(msg);

            msg.LimitValue = frameLimits[RIGHT];
            msg.Teams = new List<NetworkOpenTeam>();
            msg.Teams.Add(new NetworkOpenTeam() { Players = initialPlayers[RIGHT] });
            msg.GameId = (int)gameId;
            _lanes[RIGHT].StartLeague(msg);
            // Runs in the background without being awaited, so the window closes at once. The 400
            // ms pauses space out the two monitor calls, left first.
            Task.Run(async () =>
            {
                try
                {
                    await Task.Delay(400);
                    await PinsetterBase.MonitorOn(_lanes[LEFT].Index);
                    await Task.Delay(400);
                    await PinsetterBase.MonitorOn(_lanes[RIGHT].Index);
                }
                catch(Exception ex)
                {
                    // Any exception ends the sequence, so if the left call fails, the right
                    // monitor is not attempted.
                    MessageBox.Show($"Can not turn on the Lane {_lanes[RIGHT].Number}'s monitor: " + ex.Message);
                }
            });

            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
