namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    /// <summary>
    /// One bowler's live state in the current game, including frames in FrameSerializer format.
    /// </summary>
    public class CurrentGamePlayerScoreModel
    {
        /// <summary>
        /// Gets or sets the buid.
        /// </summary>
        /// <value>
        /// The buid.
        /// </value>
        public string BUID { get; set; }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public int Status { get; set; }
        /// <summary>
        /// Gets or sets the team number.
        /// </summary>
        /// <value>
        /// The team number.
        /// </value>
        public int TeamNumber { get; set; }
        /// <summary>
        /// Gets or sets the game number.
        /// </summary>
        /// <value>
        /// The game number.
        /// </value>
        public int GameNumber { get; set; }
        /// <summary>
        /// Gets or sets the next frame.
        /// </summary>
        /// <value>
        /// The next frame.
        /// </value>
        public int NextFrame { get; set; }
        /// <summary>
        /// Gets or sets the next ball.
        /// </summary>
        /// <value>
        /// The next ball.
        /// </value>
        public int NextBall { get; set; }
        /// <summary>
        /// Gets or sets the scratch total.
        /// </summary>
        /// <value>
        /// The scratch total.
        /// </value>
        public int ScratchTotal { get; set; }
        /// <summary>
        /// Gets or sets the handicap.
        /// </summary>
        /// <value>
        /// The handicap.
        /// </value>
        public int Handicap { get; set; }
        /// <summary>
        /// Gets or sets the handicap total.
        /// </summary>
        /// <value>
        /// The handicap total.
        /// </value>
        public int HandicapTotal { get; set; }
        /// <summary>
        /// Gets or sets the serialized points.
        /// </summary>
        /// <value>
        /// The serialized points.
        /// </value>
        public string SerializedPoints { get; set; } = "";
        /// <summary>
        /// Gets or sets a value indicating whether this instance is blinded.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is blinded; otherwise, <c>false</c>.
        /// </value>
        public bool IsBlinded { get; set; }
        /// <summary>
        /// Gets or sets the index in team roster.
        /// </summary>
        /// <value>
        /// The index in team roster.
        /// </value>
        public int IndexInTeamRoster { get; set; }
    }
}
