/*
 * Lane status snapshot made only of settable properties: timing, progress flags, game and frame
 * limits, and game settings, with no logic.
 */
using System;

namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public class LaneSummaryShareModel
    {
        /// <summary>
        /// A new instance starts at 1 unless it is set.
        /// </summary>
        public int Version { get; set; } = 1;

        public int LaneNumber { get; set; }

        public int PlayedSeconds { get; set; }

        public int TotalPlayedFrames { get; set; }

        public bool IsStarted { get; set; }

        public bool IsSessionFinished { get; set; }

        public bool IsCurrentGameFinished { get; set; }

        public bool IsBowlerReadyToStartNextGame { get; set; }

        public int CurrentGameIndex { get; set; }

        public bool IsLimitedByFrame { get; set; }

        public int LimitValue { get; set; }

        public string LeagueOrTournamentId { get; set; }

        public string LeagueOrTournamentName { get; set; }

        /// <summary>
        /// OpenTime and OffTime default to empty strings rather than null, so a fresh instance
        /// yields empty text for both.
        /// </summary>
        public string OpenTime { get; set; } = string.Empty;

        public string OffTime { get; set; } = string.Empty;

        public int NumberOfPlayers { get; set; }

        public int NumberOfGames { get; set; }

        public int NumberOfFrames { get; set; }

        public NetworkLimitType LimitType { get; set; }

        public GameMode GameMode { get; set; }

        public GameType GameType { get; set; }

        public StrikeMode StrikeMode { get; set; }

        public bool IsCrossLane { get; set; }
    }
}
