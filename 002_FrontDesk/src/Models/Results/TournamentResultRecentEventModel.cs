/*
 * Summarizes a tournament event for result lists, with two display strings derived on each read.
 */
using MyDatabase;
using System;

namespace FrontDesk.Models.Results;

public class TournamentResultRecentEventModel {
    public DateTime Date { get; set; }
    public string MatchId { get; set; } = string.Empty;
    /// <summary>
    /// Substring needs MatchId to hold at least four characters, or it throws. For example,
    /// "abcd1234" shows as "ABCD...".
    /// </summary>
    public string MatchIdView => MatchId.Substring(0, 4).ToUpper() + "...";
    public string Name { get; set; } = string.Empty;
    public string Number { get; set; } = string.Empty;
    public TournamentStatus Status { get; set; }
    public int NumberOfPlayers { get; set; }
    public int NumberOfGames { get; set; }
    public int NumberOfFrames { get; set; }
    public int StartLane { get; set; }
    public int EndLane { get; set; }
    /// <summary>
    /// StartLane 3 and EndLane 8 read "3 to 8".
    /// </summary>
    public string LanesView => $"{StartLane} to {EndLane}";
    public TournamentScoresTypeEnum ScoreType { get; set; }
}
