/*
 * Tracks a tournament session's current lane, its open game and the latest game info.
 * NextLaneIndex starts at -1, and a flag marks waiting for the next lane to be free.
 */
using MELBEREN.Bowling.ScoringFrontDesk.Share;

namespace FrontDesk.Models.Tournament;

public class TournamentSessionModel {
    public int CurrentLaneIndex { get; set; }
    public NetworkOpenGame? NetworkOpenGame { get; set; }
    public NetworkGameInfo? LatestGameInfo { get; set; }
    public int NextLaneIndex { get; set; } = -1;
    public bool IsWaitingForNextLaneToBeFree { get; set; }

}
