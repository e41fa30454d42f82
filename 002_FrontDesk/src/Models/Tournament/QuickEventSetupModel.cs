using MELBEREN.Bowling.ScoringFrontDesk.Share;
using MyDatabase;
using System.Collections.Generic;

namespace FrontDesk.Models.Tournament;

/// <summary>
/// Setup of a quick tournament event; saved with the event and sent to the lanes as MatchOptions.
/// StartLane and EndLane are one-based and inclusive.
/// </summary>
public class QuickEventSetupModel
{
    public string Id { get; set; }
    /// <summary>
    /// The id as the event file name shows it, like the results list: "abcd1234" gives "ABCD".
    /// </summary>
    public string IdView => Id?.Substring(0, 4).ToUpper();
    public string Name { get; set; }
    public string Number { get; set; }
    public bool IsCrossLane { get; set; }
    public int StartLane { get; set; }
    public int EndLane { get; set; }
    public int NumberOfGames { get; set; }
    public int NumberOfFrames { get; set; } = 10;
    public TournamentScoresTypeEnum ScoresTypeEnum { get; set; }
    public bool IsEnterHandicapManually { get; set; }
    public int BaseAverage { get; set; }
    public int HandicapPercentage { get; set; }
    public int PracticeTime { get; set; }
    public int NumberOfGamesForLaneMovement { get; set; }
    public LaneMovementTypesShareEnum LaneMovementType { get; set; }
    public int LaneMovementValue { get; set; }
    public bool IsAddBowlersOnLanesTerminal { get; set; }
    public List<QuickTournamentLaneAssignmentModel> LaneAssignments { get; set; } = [];
    public StrikeMode StrikeMode { get; set; }
    public int ShowGamesRecapWindowTimeout { get; set; }
}
