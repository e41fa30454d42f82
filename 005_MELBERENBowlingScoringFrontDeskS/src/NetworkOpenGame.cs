/*
 * Settings for opening a game: mode, strike mode, game type, limits, game and frame counts, league
 * options and teams.
 */
using System;
using MELBEREN.Bowling.ScoringFrontDesk.Share;

namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public class NetworkOpenGame
    {
        public int GameId { get; set; }

        public string UID { get; set; }

        public GameMode GameMode { get; set; }

        public StrikeMode StrikeMode { get; set; }

        public GameType GameType { get; set; }

        /// <summary>
        /// The defaults are all animations, limited by frame, one game of ten frames and an empty
        /// team list, so a bare instance describes a single ten-frame game.
        /// </summary>
        public ShowAnimations ShowAnimations { get; set; } = ShowAnimations.All;

        public bool IsPractice { get; set; }

        public bool IsExtend { get; set; }

        public bool IsTransfered { get; set; }

        public int PreviousLane { get; set; }

        public DateTime OpenDateTime { get; set; }

        public NetworkLimitType LimitType { get; set; }

        public bool IsLimitedByFrame { get; set; } = true;

        public int LimitValue { get; set; }

        public int NumberOfGames { get; set; } = 1;

        public int NumberOfFrames { get; set; } = 10;

        /// <summary>
        /// Nullable and null unless set, unlike OpenDateTime, which always holds a value.
        /// </summary>
        public DateTime? OffTime { get; set; }

        public MatchOptionsShareModel LeagueOptions { get; set; }

        public System.Collections.Generic.List<NetworkOpenTeam> Teams { get; set; } = new System.Collections.Generic.List<NetworkOpenTeam>();
    }
}
