namespace CommonLibrary;

/// <summary>
/// Scoring contract for one frame, holding up to three balls.
/// </summary>
public interface IPoint
{
    public GameType GameType { get; set; }

    public PointType Type { get; set; }

    // number of pins fell for 1st ball
    public int P1 { get; set; }

    // number of pins fell for 2nd ball
    public int P2 { get; set; }

    // number of pins fell for 3rd ball
    public int P3 { get; set; }

    public bool IsP1Edited { get; set; }

    public bool IsP2Edited { get; set; }

    public bool IsP3Edited { get; set; }

    public bool IsP1Foul { get; set; }

    public bool IsP2Foul { get; set; }

    public bool IsP3Foul { get; set; }

    public bool IsWaitForNextFrame { get; set; }

    public bool IsCompleted { get; set; }

    // which ball we're on; 1 is for the first ball, 2 is for second ball, 3 is for the extra ball.
    public int BallNum { get; set; }

    /// <summary>
    /// Standing-pin strings per ball. IsSplit presumably reads these as pin flags.
    /// </summary>
    public string B1Pins { get; set; }

    public string B2Pins { get; set; }

    public string B3Pins { get; set; }

    public StrikeMode StrikeMode { get; set; }

    // Sum is P1 + P2 + P3
    public int Sum { get; set; }

    public bool IsStrike { get; }

    public bool IsSpare { get; }

    public bool IsP3Spare { get; }

    public bool IsLastFrameP2Strike { get; }

    public bool IsLastFrameCurrentBallStrike { get; }

    public bool IsLastFrameCurrentBallSpare { get; }

    /// <summary>
    /// Checks the pins left standing for a split leave.
    /// </summary>
    public bool IsSplit();

    public RollNum RollNum { get; }

    public bool SetEditPin(int p, int bn, string pins);

    public void EditDeletePoint(int bn);

    /// <summary>
    /// Returns Pending, Completed, or Foul to show the frame's state after recording the pins.
    /// </summary>
    public SetPinStatus SetPins(int p, string pins, bool isEdited);

    public SetPinStatus SetPinsFromFile(int p, string pins, bool isEdited, bool isFoul);

    /// <summary>
    /// The View properties are display strings, separate from the numeric counts.
    /// </summary>
    string ViewP1 { get; }

    string ViewP2 { get; }

    string ViewP3 { get; }

    string ViewSum { get; }

    public void Blind();

    public void SetFoul();
}
