/*
 * Plain property classes describe a lane game: NetworkOpenGame carries the game settings, a
 * NetworkLeagueOptions block and a list of NetworkOpenTeam, each of which holds its
 * NetworkInitialPlayer roster. NetworkGameInfo reports a running game's progress, embedding the
 * NetworkOpenGame, a PlayerModel list and NetworkErrorReport entries. NetworkCloseGame and
 * NetworkAddNewBowlerParams carry the inputs for closing a game and adding a bowler. Apart from
 * the computed NetworkInitialPlayer.Name and some property defaults, the classes hold no logic, so
 * any rule on their values must be enforced by the code that fills them.
 */
using System;
using System.Collections.Generic;
using CommonLibrary;

namespace Network.Models
{
    /// <summary>
    /// Repeats most NetworkInitialPlayer properties (without TempScoringAppId) and adds TeamNumber,
    /// TeamIndex and IndexInTeamRoster to place the new bowler; unlike NetworkInitialPlayer, it
    /// gives Status and Hand initial values.
    /// </summary>
    public class NetworkAddNewBowlerParams
    {


        public int ID { get; set; }

        public string? UID { get; set; }

        public int MasterId { get; set; }

        public int TeamNumber { get; set; }

        public int TeamIndex { get; set; }

        public int IndexInTeamRoster { get; set; }

        public int LeagueSecrataryId { get; set; }

        public string? FirstName { get; set; }

        public string? LastName { get; set; }

        public string? Initials { get; set; }

        /// <summary>
        /// Starts as Substitute, so a bowler added without an explicit status carries the code 'S'
        /// (83).
        /// </summary>
        public NetworkBowlerStatus Status { get; set; } = NetworkBowlerStatus.Substitute;

        public bool UseBumper { get; set; }

        public int ActualTeamNumber { get; set; }

        public int Handicap { get; set; }

        public int Average { get; set; }

        /// <summary>
        /// Unknown is the space character code 32, not 0.
        /// </summary>
        public NetworkBowlerHand Hand { get; set; } = NetworkBowlerHand.Unknown;

        public int Absentee { get; set; }

        public int Pins { get; set; }

        public int Games { get; set; }

        public int Book_Ave { get; set; }

        public int Game { get; set; }

        public int Next_Frame { get; set; }

        public byte Next_Ball { get; set; }

        /// <summary>
        /// Only Added is declared; a new instance holds 0, meaning no flag is set.
        /// </summary>
        public NetworkInitialPlayerFlags Flags { get; set; }
    }

    public class NetworkCloseGame
    {
        public NetworkAfterClosingGameShow AfterClosingGameShow { get; set; }

        public string? Url { get; set; }
    }

    public class NetworkErrorReport
    {
        public ErrorCode ErrorCode { get; set; }

        public string? Message { get; set; }

        public bool Solved { get; set; }
    }

    public class NetworkGameInfo
    {
        public string? UID { get; set; }

        public int PlayedSeconds { get; set; }

        public int TotalPlayedFrames { get; set; }

        public bool HasStarted { get; set; }

        public bool IsSessionFinished { get; set; }

        public int CurrentGameIndex { get; set; }

        public NetworkLeagueCurrentStatus? LeagueCurrentStatus { get; set; }

        public NetworkOpenGame? NetworkOpenGame { get; set; }

        /// <summary>
        /// Players and Errors are nullable and have no initializer, so readers must handle null as
        /// well as an empty list.
        /// </summary>
        public List<PlayerModel>? Players { get; set; }

        public List<NetworkErrorReport>? Errors { get; set; }
    }

    public class NetworkInitialPlayer
    {
        public string Name
        {
            // Joins the non-empty parts with one space: FirstName "Ann" and LastName "Lee" give
            // "Ann Lee", only "Ann" gives "Ann", only "Lee" gives " Lee" with a leading space, and
            // neither gives "".
            get
            {
                var name = "";
                if (!string.IsNullOrEmpty(FirstName))
                {
                    name = FirstName;
                }
                if (!string.IsNullOrEmpty(LastName))
                {
                    name += " " + LastName;
                }
                return name;
            }
        }

        public int ID { get; set; }

        public int Handicap { get; set; }

        public string? UID { get; set; }

        public int MasterId { get; set; }

        public int LeagueSecrataryId { get; set; }

        public int TempScoringAppId { get; set; }

        public string? FirstName { get; set; }

        public string? LastName { get; set; }

        public string? Initials { get; set; }

        public int Average { get; set; }

        /// <summary>
        /// Status and Hand have no initializer, so a new instance holds 0 for both, which matches
        /// none of their named char-code members.
        /// </summary>
        public NetworkBowlerStatus Status { get; set; }

        public bool UseBumper { get; set; }

        public int ActualTeamNumber { get; set; }

        public NetworkBowlerHand Hand { get; set; }

        public int Absentee { get; set; }

        public int Pins { get; set; }

        public int Games { get; set; }

        public int Book_Ave { get; set; }

        public int Game { get; set; }

        public int Next_Frame { get; set; }

        public byte Next_Ball { get; set; }

        public NetworkInitialPlayerFlags Flags { get; set; }
    }

    [Flags]
    public enum NetworkInitialPlayerFlags : byte
    {
        Added = 1
    }

    public class NetworkLeagueCurrentStatus
    {
        public bool IsLeftAvailable { get; set; }

        public bool IsRightAvailable { get; set; }

        public bool IsLeftPending { get; set; }

        public bool IsRightPending { get; set; }

        public bool IsCurrentPlayerHasUnfinishedFrame { get; set; }
    }

    public class NetworkLeagueOptions
    {
        public string? MainFileName { get; set; }

        /// <summary>
        /// By default there are three games and cross-lane play, with score changes, score edits
        /// and starting the next game allowed; adding bowlers and changing handicap stay off until
        /// set.
        /// </summary>
        public int NumberOfGames { get; set; } = 3;

        public bool IsCrossLane { get; set; } = true;

        public bool CanChangeScore { get; set; } = true;

        public bool CanEditScores { get; set; } = true;

        public bool CanStartNextGame { get; set; } = true;

        public int PracticeTime { get; set; }

        public bool CanAddNewBowler { get; set; }

        public bool CanChangeHandicap { get; set; }

        public string? Name { get; set; }
    }

    public class NetworkOpenGame
    {
        public int GameId { get; set; }

        public string? UID { get; set; }

        public GameMode GameMode { get; set; }

        public StrikeMode StrikeMode { get; set; }

        public GameType GameType { get; set; }

        public NetworkLimitType LimitType { get; set; }

        public int LimitValue { get; set; }

        public bool IsPractice { get; set; }

        public bool IsExtend { get; set; }

        public bool IsTransfered { get; set; }

        public int PreviousLane { get; set; }

        /// <summary>
        /// All is ushort.MaxValue, so every bit, including Miss, Strike and Spare, is set by
        /// default.
        /// </summary>
        public ShowAnimations ShowAnimations { get; set; } = ShowAnimations.All;

        public bool IsLimitedByFrame { get; set; } = true;

        public int NumberOfFrames { get; set; } = 10;

        public DateTime OpenDateTime { get; set; }

        /// <summary>
        /// OffTime is nullable, unlike OpenDateTime, which is DateTime.MinValue when never
        /// assigned.
        /// </summary>
        public DateTime? OffTime { get; set; }

        public bool EnableFoulLine { get; set; }

        /// <summary>
        /// LeagueOptions and Teams are created with each instance, so they are non-null unless a
        /// caller assigns null.
        /// </summary>
        public NetworkLeagueOptions LeagueOptions { get; set; } = new NetworkLeagueOptions();

        public List<NetworkOpenTeam> Teams { get; set; } = new List<NetworkOpenTeam>();
    }

    public class NetworkRestartTheGameParams
    {
    }

    public class NetworkOpenTeam
    {
        public int ID { get; set; }

        public string? UID { get; set; }

        public int MasterId { get; set; }

        public string? Name { get; set; }

        public int TeamNumber { get; set; }

        public int Game { get; set; }

        /// <summary>
        /// Handicap, Average and Total start at -1, so a team value that was never assigned differs
        /// from an assigned 0.
        /// </summary>
        public int Handicap { get; set; } = -1;

        public int Average { get; set; } = -1;

        public int Total { get; set; } = -1;

        public int NumberOfGames { get; set; } = 1;

        public NetworkTeamStatus Status { get; set; } = NetworkTeamStatus.Normal;

        /// <summary>
        /// Unlike Teams on NetworkOpenGame, Players has no initializer and is null until assigned.
        /// </summary>
        public List<NetworkInitialPlayer>? Players { get; set; }
    }
}
