namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    /// <summary>
    /// Bowler screen options taken from the legacy lane settings.
    /// </summary>
    public class LegacyBowlerInterfaceSettings
    {
        public bool ShowVideo { get; set; }

        public bool AllowDoubleLaneOnAMonitor { get; set; }

        public bool AutoSave { get; set; }

        public int LogLevel { get; set; }



        public bool AddNumberOfPlayers { get; set; }

        public bool ShowNewGameInfo { get; set; }

        public bool AddListOfPlayers { get; set; }

        public bool ShowMaxPossiblePoint { get; set; }

        public bool ShowHandicap { get; set; }

        public int MaxNumberOfPlayer { get; set; }

        public int MaxHandicap { get; set; }

        public bool IsFrontDeskAvailable { get; set; }

        public bool IsBowlerConsoleAvailable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is show winner form.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is show winner form; otherwise, <c>false</c>.
        /// </value>
        public bool IsShowWinnerForm { get; set; }

        public string WelcomePageUrl { get; set; }

        public string WebHostIpAddress { get; set; }

        public LegacyeOnStartShow ShowOnStart { get; set; }
    }
}
