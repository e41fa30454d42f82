/*
 * Defines one tournament event: the lane span, game count, format, scoring and gender rules,
 * handicap values, practice time and lane movement, plus paths to the options and scores files.
 * Each event belongs to a DbTournament through TournamentId. The enums supply the choices, and
 * several carry Display names to show users.
 */
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MyDatabase
{

    public enum TournamentScoresTypeEnum
    {
        [Display(Name = "Scratch")]
        Scratch = 0,

        [Display(Name = "Handicap")]
        Handicap = 1,
    }

    /// <summary>
    /// Unnumbered members follow from AnyGender at 0, so MenOnly is 1 and MixYouth is 6.
    /// </summary>
    public enum TournamentGenderEnum
    {
        [Display(Name = "Any Genders")]
        AnyGender = 0,

        [Display(Name = "Men Only")]
        MenOnly,

        [Display(Name = "Woman Only")]
        WomenOnly,

        [Display(Name = "Boys Only")]
        BoysOnly,

        [Display(Name = "Girls Only")]
        GirlsOnly,

        [Display(Name = "Mix Adults")]
        MixAdults,

        [Display(Name = "Mix Youth")]
        MixYouth,
    }


    /// <summary>
    /// None is fixed at 0, and the other handicap kinds follow as 1 to 4.
    /// </summary>
    public enum TournamentHandicapTypeEnum
    {
        None = 0,
        PercentageOfDifference,
        PercentageOfAverage,
        PinsPerGame,
        PinsPerSeries,
    }



    /// <summary>
    /// AllEvents is 4 by position, and its Display name adds the space that the identifier lacks.
    /// </summary>
    public enum TournamentFormatEnum
    {
        Singles = 0,
        Doubles,
        Trios,
        Team,

        [Display(Name = "All Events")]
        AllEvents,

        Masters,
    }



    public enum TournamentLaneAssignmentEnum
    {
        Random = 0,
        Manual,
    }

    public class DbTournamentEvent : DbBaseEntity
    {
        public string Name { get; set; }

        public int StartLane { get; set; }
        public int EndLane { get; set; }
        public int NumberOfGames { get; set; }
        /// <summary>
        /// Holds a TournamentFormatEnum value such as Singles or Team.
        /// </summary>
        public TournamentFormatEnum GameType { get; set; }
        public TournamentScoresTypeEnum ScoresType { get; set; }
        public TournamentGenderEnum Gender { get; set; }
        public int Average { get; set; }
        /// <summary>
        /// A whole-number percentage, stored next to a separate ManualHandicap flag.
        /// </summary>
        public int HandicapPercentage { get; set; }
        public bool ManualHandicap { get; set; }
        public int PracticeTime { get; set; }

        public LaneMovementTypesShareEnum LaneMovementType { get; set; }
        public int LaneMovmentGame { get; set; }
        public int LaneMovementValue { get; set; }


        /// <summary>
        /// Both paths start as empty strings rather than null on a new event.
        /// </summary>
        public string OptionsFilePath { get; set; } = string.Empty;
        public string ScoresFilePath { get; set; } = string.Empty;

        public long TournamentId { get; set; }
        [ForeignKey(nameof(TournamentId))]
        public virtual DbTournament Tournament { get; set; }
    }

    /// <summary>
    /// No explicit numbers are given, so NotStarted is 0 and Deleted is 4.
    /// </summary>
    public enum TournamentStatus
    {
        NotStarted,
        InProgress,
        Completed,
        Active,
        Deleted,
    }
}
