namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    /// <summary>
    /// League pairing status for the left and right lanes.
    /// </summary>
    public class NetworkLeagueCurrentStatus
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is left available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is left available; otherwise, <c>false</c>.
        /// </value>
        public bool IsLeftAvailable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is right available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is right available; otherwise, <c>false</c>.
        /// </value>
        public bool IsRightAvailable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is left pending.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is left pending; otherwise, <c>false</c>.
        /// </value>
        public bool IsLeftPending { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is right pending.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is right pending; otherwise, <c>false</c>.
        /// </value>
        public bool IsRightPending { get; set; }

        /// <summary>
        /// True while the current bowler's frame is still unfinished.
        /// </summary>
        public bool IsCurrentPlayerHasUnfinishedFrame { get; set; }
    }
}
