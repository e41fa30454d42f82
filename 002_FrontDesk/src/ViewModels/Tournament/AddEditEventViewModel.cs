/*
 * Holds an event's editable settings as observable properties for a data-bound add/edit window,
 * and keeps dependent settings in step as they change. The toolkit source generator turns each
 * annotated field into a property that raises change notifications and calls the partial
 * On...Changing/On...Changed hooks at the end of the class. Each selected-index property is a
 * position in one of the display-name lists and is cast back to its enum. ValidateAllTabs sets the
 * per-tab flags, and only the general-tab check can clear IsWindowValidToSave.
 */
namespace FrontDesk.ViewModels.Tournament
{
    using FrontDesk.Helpers;
    using MyDatabase;
    using MELBEREN.Bowling.ScoringFrontDesk.Share;
    using System.Collections.Generic;

    public partial class AddEditEventViewModel : CommunityToolkit.Mvvm.ComponentModel.ObservableObject
    {
        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private string _tournamentName = "";

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private string _tournamentId = "";

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private string _eventName = "Event1";

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private int _startLaneNumber = 1;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private int _endLaneNumber = 2;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private int _laneNumberIncrement = 1;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private int _endLaneMin = 2;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private int _numberOfGames = 3;

        /// <summary>
        /// A change here also raises a notification for WindowTitle, which casts this index to
        /// TournamentFormatEnum.
        /// </summary>
        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        [CommunityToolkit.Mvvm.ComponentModel.NotifyPropertyChangedFor(nameof(WindowTitle))]
        private int _eventFormatSelectedIndex = 0;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private int _laneAssignmentSelectedIndex = 1;

        /// <summary>
        /// A change here also raises a notification for WindowTitle, which casts this index to
        /// TournamentGenderEnum.
        /// </summary>
        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        [CommunityToolkit.Mvvm.ComponentModel.NotifyPropertyChangedFor(nameof(WindowTitle))]
        private int _genderSelectedIndex = 0;

        /// <summary>
        /// Compared with the numeric value of TournamentScoresTypeEnum.Handicap in its change hook,
        /// which drives the handicap flags and default values.
        /// </summary>
        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private int _tournamentScoresTypeSelectedIndex = 0;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private int _eventAverage = 100;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private int _handicapPercentage = 10;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private bool _isHadicapTournament = false;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private bool _isHandicapSetManually = false;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private bool _isAverageAndPercentageEnabled = false;

        /// <summary>
        /// In this class only ValidateGeneralTab writes this flag.
        /// </summary>
        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private bool _isWindowValidToSave = true;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private bool _isSameLane = false;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private bool _isSameLaneEnabled = true;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private bool _isCrossLane = false;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private bool _isNotCrossLane = true;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private bool _isGeneralTabValidated = false;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private bool _isGameTabValidated = false;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private bool _isLanesTabValidated = false;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private bool _isBowlerTabValidated = false;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private int _practiceTime = 0;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private int _changeLaneAfterNumberOfGames = 1;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private int _laneMovement = 1;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private int _laneMovementSelectedIndex = 0;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private bool _isAddBowlersManuallyOnBowlersStand = false;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private bool _isTeamsTabValidated = false;

        [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
        private bool _isBowlersTabValidated = false;

        /// <summary>
        /// Only the two index properties notify for this title, and each read rebuilds the string.
        /// </summary>
        public string WindowTitle
        {
            get
            {
                // The format is shown through its display name.
                var eventFormat = ((TournamentFormatEnum)EventFormatSelectedIndex).GetDisplayName();
                // The gender has no GetDisplayName call, so interpolation prints the enum member's
                // name, or the bare number for an index outside the enum.
                var gender = ((TournamentGenderEnum)GenderSelectedIndex);
                // With no tournament name, the name and id part is left out of the title.
                if(string.IsNullOrEmpty(TournamentName))
                    return $"Add/Edit Event - {eventFormat} - {gender}";
                return $"Add/Edit Event for {TournamentName}({TournamentId}) - {eventFormat} - {gender}";
                
            }
        }

        /// <summary>
        /// Each getter builds a new sequence of display names, and the matching selected-index
        /// property is read as the enum's numeric value, so list position must equal that value.
        /// </summary>
        public IEnumerable<string> LaneAssignments => EnumExtensions.GetDisplayNames<TournamentLaneAssignmentEnum>();

        public IEnumerable<string> LaneMovements => EnumExtensions.GetDisplayNames<LaneMovementTypesShareEnum>();

        public IEnumerable<string> EventFormats => EnumExtensions.GetDisplayNames<TournamentFormatEnum>();

        public IEnumerable<string> Genders => EnumExtensions.GetDisplayNames<TournamentGenderEnum>();

        public IEnumerable<string> TournamentScoresTypes => EnumExtensions.GetDisplayNames<TournamentScoresTypeEnum>();
                

        /// <summary>
        /// Each tab's check runs in turn and sets its own flag.
        /// </summary>
        public void ValidateAllTabs()
        {
            ValidateGeneralTab();
            ValidateGameTab();
            ValidateLanesTab();
            ValidateTeamTab();
            ValidateBowlerTab();
        }

        /// <summary>
        /// An empty or null event name fails the tab and also clears IsWindowValidToSave; a name
        /// sets it back to true.
        /// </summary>
        private void ValidateGeneralTab()
        {
            if (string.IsNullOrEmpty(EventName))
            {
                IsWindowValidToSave = false;
                IsGeneralTabValidated = false;
                return;
            }

            IsWindowValidToSave = true;
            IsGeneralTabValidated = true;
        }

        /// <summary>
        /// This check and the lanes, team and bowler checks set their flag to true with no
        /// condition.
        /// </summary>
        private void ValidateGameTab()
        {
            IsGameTabValidated = true;
        }

        private void ValidateLanesTab()
        {
            IsLanesTabValidated = true;
        }

        private void ValidateTeamTab()
        {
            IsTeamsTabValidated = true;
        }

        private void ValidateBowlerTab()
        {
            IsBowlerTabValidated = true;
        }

        /// <summary>
        /// Keeps EndLaneNumber above StartLaneNumber when the start is raised: start 5 with end 2
        /// makes end 6, and start 3 with end 3 makes end 4. The generated setter calls this only
        /// when the value actually changes, and lowering EndLaneNumber directly is not checked
        /// here.
        /// </summary>
        partial void OnStartLaneNumberChanged(int value)
        {
            if (value >= EndLaneNumber)
            {
                EndLaneNumber = value + 1;
            }
        }

        /// <summary>
        /// The handicap flag follows the selected scores type.
        /// </summary>
        partial void OnTournamentScoresTypeSelectedIndexChanged(int value)
        {
            IsHadicapTournament = value == (int)TournamentScoresTypeEnum.Handicap;
            if (IsHadicapTournament)
            {
                // When the handicap is set by hand, average and percentage stay disabled;
                // otherwise they are enabled for editing.
                if (IsHandicapSetManually)
                {
                    IsAverageAndPercentageEnabled = false;
                }
                else
                {
                    IsAverageAndPercentageEnabled = true;
                }

                // Each switch to Handicap overwrites any earlier values with percentage 10 and
                // average 150.
                HandicapPercentage = 10;
                EventAverage = 150;
            }
            else
            {
                // Any other scores type disables average and percentage.
                IsAverageAndPercentageEnabled = false;
            }
        }

        /// <summary>
        /// Runs before the new value is stored and only when it differs, so it uses newValue rather
        /// than the property. Turning manual mode off enables average and percentage without
        /// checking IsHadicapTournament.
        /// </summary>
        partial void OnIsHandicapSetManuallyChanging(bool oldValue, bool newValue)
        {
            if (newValue)
            {
                IsAverageAndPercentageEnabled = false;
            }
            else
            {
                IsAverageAndPercentageEnabled = true;
            }
        }
    }
}
