namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    /// <summary>
    /// Status of the current game, used to decide when the next game can start.
    /// </summary>
    public class CurrentMatchGameStatusShareModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is current game finished.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is current game finished; otherwise, <c>false</c>.
        /// </value>
        public bool IsCurrentGameFinished { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [is players ready to start next game].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is players ready to start next game]; otherwise, <c>false</c>.
        /// </value>
        public bool IsPlayersReadyToStartNextGame { get; set; }
    }
}
