/*
 * Backs a quick tournament setup form: every setting is an observable property, and the generated
 * change hooks keep the dependent enable flags, the lane assignment list and the assignment
 * panel's visibility in step with what the user picks. GetSetupModel is the one place the form
 * becomes a QuickEventSetupModel. Save writes that model as indented JSON, Load reads it back into
 * the properties, and SendToLanesAsync passes it to the tournament events manager while raising
 * ShowWaitingDialog and CloseWaitingDialog around the call. Whether sending is allowed is
 * re-evaluated when the lane movement type, the add-on-lane flag or the assignments collection
 * changes, or when AnyBowlerAddedOrDeleted is called.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FrontDesk.Helpers;
using FrontDesk.Models.Tournament;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;

namespace FrontDesk.ViewModels.Tournament
{
    public partial class QuickTournamentSetupViewModel : ObservableObject
    {
        [ObservableProperty]
        private string _name = $"Tournament {new Random().Next(999)}";

        [ObservableProperty]
        private string _number = string.Empty;

        [ObservableProperty]
        private bool _isCrossLane = false;

        [ObservableProperty]
        private int _startLane = 1;

        [ObservableProperty]
        private int _endLane = 2;

        /// <summary>
        /// Set only by OnIsCrossLaneChanged: 2 in cross-lane mode, 1 otherwise.
        /// </summary>
        [ObservableProperty]
        private int _laneNumberIncrement = 1;

        [ObservableProperty]
        private int _numberOfGames = 3;

        /// <summary>
        /// Cast directly to TournamentScoresTypeEnum in GetSetupModel and back to an int in Load,
        /// so each index must equal the enum value it stands for.
        /// </summary>
        [ObservableProperty]
        private int _tournamentScoresTypeSelectedIndex;

        [ObservableProperty]
        private bool _isEnterHandicapManuallyEnable = false;

        [ObservableProperty]
        private bool _isEnterHandicapManually = false;

        [ObservableProperty]
        private int _baseAverage = 150;

        [ObservableProperty]
        private bool _isBaseAverageEnabled = false;

        [ObservableProperty]
        private int _handicapPercentage = 80;

        [ObservableProperty]
        private bool _isHandicapPercentageEnabled = false;

        /// <summary>
        /// Held in minutes but saved in seconds; Load divides by 60 with integer division, so a
        /// saved 90 seconds loads as 1 minute.
        /// </summary>
        [ObservableProperty]
        private int _praticeTime = 0;

        /// <summary>
        /// Index 0 to 3 means 10, 7, 5 or 3 frames, in the same order as NumberOfFramesItems.
        /// </summary>
        [ObservableProperty]
        private int _numberOfFramesSelectedIndex = 0;

        [ObservableProperty]
        private int _numberOfGamesForLaneMovement = 1;

        [ObservableProperty]
        private bool _isNumberOfGamesForLaneMovementEnabled = false;

        /// <summary>
        /// -1 means no movement type is chosen: cross-lane mode sets it, and CanRunSendToLanes
        /// refuses to send while it stays there.
        /// </summary>
        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(SendToLanesCommand))]
        private int _laneMovementTypeSelectedIndex;

        [ObservableProperty]
        private int _laneMovementValue = 1;

        [ObservableProperty]
        private bool _isLaneMovementValueEnabled = false;

        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(SendToLanesCommand))]
        private bool _isAddBowlersOnLane = false;

        [ObservableProperty]
        private Visibility _laneAssignmentVisibility = Visibility.Visible;

        /// <summary>
        /// Load replaces this collection outright, which raises the change notification;
        /// UpdateLaneAssignmentList only clears and refills the existing instance.
        /// </summary>
        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(SendToLanesCommand))]
        private ObservableCollection<QuickTournamentLaneAssignmentModel> _laneAssignments = new ObservableCollection<QuickTournamentLaneAssignmentModel>();

        [ObservableProperty]
        private QuickTournamentLaneAssignmentModel _selectedLaneAssignment;

        [ObservableProperty]
        private int _strikeModeSelectedIndex;

        [ObservableProperty]
        private int _showGamesRecapWindowTimeout = 30;

        public QuickTournamentSetupViewModel()
        {
            // With the defaults of StartLane 1 and EndLane 2, the form starts with assignments for
            // lanes 1 and 2.
            UpdateLaneAssignmentList();
        }

        /// <summary>
        /// Rebuilds one empty assignment per lane from StartLane to EndLane inclusive, so bowlers
        /// already entered are discarded; start 3 and end 6 give lanes 3, 4, 5 and 6, and a start
        /// above the end leaves the list empty.
        /// </summary>
        private void UpdateLaneAssignmentList()
        {
            LaneAssignments.Clear();
            for (int i = StartLane; i <= EndLane; i++)
            {
                LaneAssignments.Add(new QuickTournamentLaneAssignmentModel() { Lane = i });
            }
        }
        /// <summary>
        /// Any write failure reaches the caller, and an existing file at the path is overwritten.
        /// </summary>
        public void Save(string filePath)
        {
            var setup = GetSetupModel();

            string json = JsonSerializer.Serialize(setup, new JsonSerializerOptions()
            {
                WriteIndented = true
            });

            File.WriteAllText(filePath, json);
        }
        public void Load(string filePath)
        {
            // The file is read outside the try, so I/O errors reach the caller; only errors from
            // parsing and applying the settings are shown in a message box.
            string json = File.ReadAllText(filePath);
            try
            {
                var setup = JsonSerializer.Deserialize<QuickEventSetupModel>(json);

                Name = setup.Name;
                Number = setup.Number;
                IsCrossLane = setup.IsCrossLane;
                StartLane = setup.StartLane;
                EndLane = setup.EndLane;
                NumberOfGames = setup.NumberOfGames;
                TournamentScoresTypeSelectedIndex = (int)setup.ScoresTypeEnum;
                IsEnterHandicapManually = setup.IsEnterHandicapManually;
                BaseAverage = setup.BaseAverage;
                HandicapPercentage = setup.HandicapPercentage;
                PraticeTime = setup.PracticeTime / 60;
                NumberOfGamesForLaneMovement = setup.NumberOfGamesForLaneMovement;
                LaneMovementTypeSelectedIndex = (int)setup.LaneMovementType;
                LaneMovementValue = setup.LaneMovementValue;
                IsAddBowlersOnLane = setup.IsAddBowlersOnLanesTerminal;
                // This has to come after StartLane and EndLane, or their rebuilds would wipe out
                // the saved bowlers.
                LaneAssignments = new ObservableCollection<QuickTournamentLaneAssignmentModel>(setup.LaneAssignments);

                // This is the inverse of the mapping in GetSetupModel; any other frame count falls
                // back to index 0, which is 10 frames.
                NumberOfFramesSelectedIndex = setup.NumberOfFrames switch
                {
                    3 => 3,
                    5 => 2,
                    7 => 1,
                    10 => 0,
                    _ => 0,
                };

                StrikeModeSelectedIndex = (int)setup.StrikeMode;
                ShowGamesRecapWindowTimeout = setup.ShowGamesRecapWindowTimeout;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// ToList gives the model its own list, but it holds the same assignment objects that the
        /// form shows.
        /// </summary>
        private QuickEventSetupModel GetSetupModel()
        {
            return new QuickEventSetupModel()
            {
                Name = Name,
                Number = Number,
                IsCrossLane = IsCrossLane,
                StartLane = StartLane,
                EndLane = EndLane,
                NumberOfGames = NumberOfGames,
                ScoresTypeEnum = (MyDatabase.TournamentScoresTypeEnum)TournamentScoresTypeSelectedIndex,
                IsEnterHandicapManually = IsEnterHandicapManually,
                BaseAverage = BaseAverage,
                HandicapPercentage = HandicapPercentage,
                PracticeTime = PraticeTime * 60,
                NumberOfGamesForLaneMovement = NumberOfGamesForLaneMovement,
                LaneMovementType = (LaneMovementTypesShareEnum)LaneMovementTypeSelectedIndex,
                LaneMovementValue = LaneMovementValue,
                IsAddBowlersOnLanesTerminal = IsAddBowlersOnLane,
                LaneAssignments = LaneAssignments.ToList(),
                NumberOfFrames = NumberOfFramesSelectedIndex switch
                {
                    0 => 10,
                    1 => 7,
                    2 => 5,
                    3 => 3,
                    _ => 10
                },
                StrikeMode = (StrikeMode)StrikeModeSelectedIndex,
                ShowGamesRecapWindowTimeout = ShowGamesRecapWindowTimeout
            };
        }
        /// <summary>
        /// Raised around sending so the view can block input while the lanes are being set up.
        /// </summary>
        public event Action<object, EventArgs> ShowWaitingDialog;
        public event Action<object, EventArgs> CloseWaitingDialog;
        /// <summary>
        /// Callers that add or remove bowlers inside an assignment must call this, because those
        /// edits raise no notification the command listens to.
        /// </summary>
        public void AnyBowlerAddedOrDeleted()
        {
            SendToLanesCommand.NotifyCanExecuteChanged();
        }
        [RelayCommand(CanExecute = nameof(CanRunSendToLanes))]
        private async Task SendToLanesAsync()
        {
            // The dialog is opened before the try and closed on both the success path and the
            // error path, so it never stays open.
            ShowWaitingDialog?.Invoke(this, EventArgs.Empty);
            try
            {
                var setup = GetSetupModel();
                await TournamentEventsManager.Instance.SetupQuickMatchesAsync(setup);

                CloseWaitingDialog?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                CloseWaitingDialog?.Invoke(this, EventArgs.Empty);
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        private bool CanRunSendToLanes()
        {
            // Sending needs at least one bowler on some lane (none when bowlers are added at the
            // lane terminals), a non-empty name and a chosen lane movement type. Changes to bowler
            // lists inside an assignment aren't observed here, so AnyBowlerAddedOrDeleted has to be
            // called to re-evaluate this.
            if (!IsAddBowlersOnLane && LaneAssignments.Sum(x => x.Bowlers.Count) == 0) return false;
            // Name has no NotifyCanExecuteChangedFor, so editing it only takes effect here at the
            // next re-evaluation triggered by something else.
            if (Name.Length == 0) return false;
            if (LaneMovementTypeSelectedIndex < 0) return false;
            return true;
        }
        public IEnumerable<string> TournamentScoresTypeItems => EnumExtensions.GetDisplayNames<MyDatabase.TournamentScoresTypeEnum>();
        /// <summary>
        /// The position of each item is the index that GetSetupModel maps to a frame count.
        /// </summary>
        public IEnumerable<string> NumberOfFramesItems => new List<string>()
        {
            "10 Frames",
            "7 Frames",
            "5 Frames",
            "3 Frames",
        };
        public IEnumerable<string> StrikeModeItems => EnumExtensions.GetDisplayNames<StrikeMode>();
        public IEnumerable<string> LaneMovementsItems => EnumExtensions.GetDisplayNames<LaneMovementTypesShareEnum>();
        /// <summary>
        /// Cross-lane mode moves the range to an odd start and an even end, so with StartLane 2 and
        /// EndLane 5 you get lanes 3 to 6. It also clears the movement type, which must then be
        /// chosen again.
        /// </summary>
        partial void OnIsCrossLaneChanged(bool value)
        {
            if (value)
            {
                LaneNumberIncrement = 2;

                // Each adjustment fires OnStartLaneChanged or OnEndLaneChanged, which rebuilds the
                // assignment list.
                if (StartLane % 2 == 0) StartLane++;
                if (EndLane % 2 == 1) EndLane++;
                LaneMovementTypeSelectedIndex = -1;
            }
            else
            {
                LaneNumberIncrement = 1;
            }
        }
        partial void OnStartLaneChanged(int value)
        {
            UpdateLaneAssignmentList();
        }
        partial void OnEndLaneChanged(int value)
        {
            UpdateLaneAssignmentList();
        }
        partial void OnTournamentScoresTypeSelectedIndexChanged(int value)
        {
            // Only the Handicap type offers manual handicap entry; base average and percentage can
            // be edited only when handicaps are not entered by hand.
            if (value == (int)MyDatabase.TournamentScoresTypeEnum.Handicap)
            {
                //handicap, enable Enable Manual Handicap Selection checkbox
                IsEnterHandicapManuallyEnable = true;

                //disable all to start and enable if conditions met underneath
                IsBaseAverageEnabled = false;
                IsHandicapPercentageEnabled = false;

                if (IsEnterHandicapManually)
                {
                    IsBaseAverageEnabled = false;
                    IsHandicapPercentageEnabled = false;
                }
                else
                {
                    IsBaseAverageEnabled = true;
                    IsHandicapPercentageEnabled = true;
                }
            }
            else
            {
                //disable all
                IsEnterHandicapManuallyEnable = false;
                IsBaseAverageEnabled = false;
                IsHandicapPercentageEnabled = false;
            }
        }
        /// <summary>
        /// This runs whatever the scores type is, so it sets both flags purely from the checkbox
        /// value.
        /// </summary>
        partial void OnIsEnterHandicapManuallyChanged(bool value)
        {
            if (value)
            {
                IsBaseAverageEnabled = false;
                IsHandicapPercentageEnabled = false;
            }
            else
            {
                IsBaseAverageEnabled = true;
                IsHandicapPercentageEnabled = true;
            }
        }
        /// <summary>
        /// NoMovement and VariableLead take no lane movement value, so its input is disabled for
        /// them.
        /// </summary>
        partial void OnLaneMovementTypeSelectedIndexChanged(int value)
        {
            var selectedLanesMovesEnum = (LaneMovementTypesShareEnum)value;
            if (selectedLanesMovesEnum == LaneMovementTypesShareEnum.NoMovement ||
                selectedLanesMovesEnum == LaneMovementTypesShareEnum.VariableLead)
            {
                IsLaneMovementValueEnabled = false;
            }
            else
            {
                IsLaneMovementValueEnabled = true;
            }
        }
        partial void OnIsAddBowlersOnLaneChanged(bool value)
        {
            // When bowlers are added at the lane terminals, the assignment list is hidden, and
            // CanRunSendToLanes stops requiring bowlers in it.
            LaneAssignmentVisibility = value ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
