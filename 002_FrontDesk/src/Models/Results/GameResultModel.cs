/*
 * Holds one game's lane, scratch and handicap totals, finish flag and frames. GameName builds its
 * label from GameNumber, so game 2 reads "Game 2".
 */
using System.Collections.Generic;

namespace FrontDesk.Models.Results;

public class GameResultModel {
    public int GameNumber { get; set; }
    public int LaneNumber { get; set; }
    public int ScratchTotal { get; set; }
    public int HandicapTotal { get; set; }
    public bool IsFinished { get; set; }
    public string? Handicap { get; set; }
    public List<FrameResultModel>? Frames { get; set; }
    public string GameName => $"Game {GameNumber}";
}
