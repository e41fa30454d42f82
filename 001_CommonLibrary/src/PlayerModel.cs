/*
 * Holds one player's saved game state: identity and hash, the frames as a serialized string, name,
 * status, team and game numbers, the next frame and ball to play, handicap, total, previous games,
 * a blind flag and the roster position.
 */
using System.Collections.Generic;

namespace CommonLibrary;

public class PlayerModel
{
    public int Version { get; set; } = 1;

    public string UID { get; set; }
    public string Hash { get; set; }
    public string SerializedPoints { get; set; } = "";

    public string PlayerName { get; set; }
    public PlayerStatus PlayerStatus { get; set; }
    public int TeamNumber { get; set; }
    public int GameNumber { get; set; }

    public int NextFrame { get; set; }
    public int NextBall { get; set; }

    public int Handicap { get; set; }
    public int TotalPoint { get; set; }

    public List<PreviousGameModel> PreviousGames { get; set; }
    public bool IsBlinded { get; set; }
    public int IndexInTeamRoster { get; set; }
}
