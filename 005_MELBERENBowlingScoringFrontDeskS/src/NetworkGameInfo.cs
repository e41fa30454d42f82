/*
 * Lane game snapshot combining match status, league status, the open game, current players, errors
 * and previous games.
 */
using System.Collections.Generic;

namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public class NetworkGameInfo
    {
        public string UID { get; set; }

        public int PlayedSeconds { get; set; }

        public int TotalPlayedFrames { get; set; }

        public bool HasStarted { get; set; }

        public bool IsSessionFinished { get; set; }

        public int CurrentGameIndex { get; set; }

        public CurrentMatchGameStatusShareModel CurrentMatchGameStatus { get; set; }

        public NetworkLeagueCurrentStatus LeagueCurrentStatus { get; set; }

        public NetworkOpenGame NetworkOpenGame { get; set; }

        /// <summary>
        /// The list and nested properties have no initialiser, so each stays null until assigned.
        /// </summary>
        public List<CurrentGamePlayerScoreModel> CurrentGamePlayers { get; set; }

        public List<NetworkErrorReport> Errors { get; set; }

        public PrevGamesModel PrevGames { get; set; }
    }
}
