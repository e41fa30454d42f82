/*
 * Holds one bowler's totals and per-game results, and formats them for result tables. The string
 * properties join a value from each game into one space-separated line. The numbered ScratchGame
 * properties pick a single game by its position in the list.
 */
using System.Collections.Generic;
using System.Linq;

namespace FrontDesk.Models.Results;
public class BowlerResultModel {
    public string? MatchId { get; set; }
    public string? BUID { get; set; }
    public string? Name { get; set; }
    public string? MemberId { get; set; }
    public string? TeamName { get; set; }
    public string? TeamNumber { get; set; }
    public int GroupBy { get; set; }
    public int ScratchTotal { get; set; }
    public int HandicapTotal { get; set; }
    public int Handicap { get; set; }
    public string? Average { get; set; }
    public int SumOfHandicapOfAllGames { get; set; }
    public List<GameResultModel>? Games { get; set; }
    /// <summary>
    /// Games must be set before these three are read. Scores are padded on the right to 3
    /// characters and lanes to 2, so a score of 95 becomes "95 ".
    /// </summary>
    public string ScratchGamesTotal => string.Join(" ", Games!.Select(s => s.ScratchTotal.ToString().PadRight(3)));
    public string HandicapGamesTotal => string.Join(" ", Games!.Select(s => s.HandicapTotal.ToString().PadRight(3)));
    public string Lanes => string.Join(" ", Games!.Select(s => s.LaneNumber.ToString().PadRight(2)));
    /// <summary>
    /// Returns 0 when Games is null.
    /// </summary>
    public int GamesCount => Games?.Count ?? 0;
    /// <summary>
    /// Each returns 0 when the list is null or too short, so up to six games fill fixed columns.
    /// </summary>
    public int ScratchGame1 => Games?.Count > 0 ? Games[0].ScratchTotal : 0;
    public int ScratchGame2 => Games?.Count > 1 ? Games[1].ScratchTotal : 0;
    public int ScratchGame3 => Games?.Count > 2 ? Games[2].ScratchTotal : 0;
    public int ScratchGame4 => Games?.Count > 3 ? Games[3].ScratchTotal : 0;
    public int ScratchGame5 => Games?.Count > 4 ? Games[4].ScratchTotal : 0;
    public int ScratchGame6 => Games?.Count > 5 ? Games[5].ScratchTotal : 0;
}
