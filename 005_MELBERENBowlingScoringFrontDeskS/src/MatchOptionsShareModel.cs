namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    /// <summary>
    /// League match options. The defaults allow editing and crossing lanes, and show the recap
    /// window for 10.
    /// </summary>
    public class MatchOptionsShareModel
    {
        public string MatchId { get; set; }

        public string MainFileName { get; set; }

        public int PracticeTime { get; set; }

        public bool CanAddNewBowler { get; set; }

        public bool CanChangeHandicap { get; set; }

        public string Name { get; set; }

        public string Week { get; set; }

        /// <summary>
        /// Gets or sets the number of frames.
        /// </summary>
        /// <value>
        /// The number of frames.
        /// </value>
        public int NumberOfFrames { get; set; } = 10;

        /// <summary>
        /// Gets or sets the league number.
        /// </summary>
        /// <value>
        /// The league number.
        /// </value>
        public string LeagueNumber { get; set; }

        /// <summary>
        /// Gets or sets the type of the lane movement.
        /// </summary>
        /// <value>
        /// The type of the lane movement.
        /// </value>
        public LaneMovementTypesShareEnum LaneMovementType { get; set; }

        /// <summary>
        /// Gets or sets the index of the next lane.
        /// </summary>
        /// <value>
        /// The index of the next lane.
        /// </value>
        public int NextLaneIndex { get; set; }

        /// <summary>
        /// Gets or sets the number of games for lane movement.
        /// </summary>
        /// <value>
        /// The number of games for lane movement.
        /// </value>
        public int NumberOfGamesForLaneMovement { get; set; } = 1;

        /// <summary>
        /// Gets or sets the how many lanes to move.
        /// </summary>
        /// <value>
        /// The how many lanes to move.
        /// </value>
        public int HowManyLanesToMove { get; set; } = 1;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is cross lane.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is cross lane; otherwise, <c>false</c>.
        /// </value>
        public bool IsCrossLane { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether [can change score].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [can change score]; otherwise, <c>false</c>.
        /// </value>
        public bool CanChangeScore { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether this instance can edit scores.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can edit scores; otherwise, <c>false</c>.
        /// </value>
        public bool CanEditScores { get; set; } = true;

        public bool CanStartNextGame { get; set; } = true;

        /// <summary>
        /// Earlier games for the recap window; this can be null.
        /// </summary>
        public PrevGamesModel PrevGames { get; set; }

        public string RecapWindowCloseButtonText { get; set; } = "Close";

        /// <summary>
        /// The recap window's timeout, in the same unit the reader uses.
        /// </summary>
        public int ShowGamesRecapWindowTimeout { get; set; } = 10;
    }
}
