/*
 * Stores one duckpin frame of up to three balls as per-ball counts P1 to P3, where -1 means not
 * thrown, and turns pinsetter readings into those counts. BallNum is the cursor the recording
 * methods share: 0 before the first ball or after the frame closes, and 1 or 2 before the second
 * or third ball. SetFoul marks the ball at the cursor and must come before SetPins, which records
 * that ball and advances the cursor. SetPinsFromFile replays stored per-ball counts, while
 * SetEditPin and EditDeletePoint change a single ball afterwards. The View properties render the
 * counts as scoresheet marks, and the last frame (PointType.Last) follows its own rules
 * throughout.
 */
using Newtonsoft.Json;

namespace CommonLibrary;

public class DuckpinPoint : BasePoint, IPoint
{
    /// <summary>
    /// Not marked JsonIgnore, so the game type is written into the frame's JSON.
    /// </summary>
    public GameType GameType { get; set; } = GameType.Duckpins;

    /// <summary>
    /// Newtonsoft uses this public parameterless constructor when it reads a frame back, so all
    /// values then come from the stored JSON rather than from the defaults below.
    /// </summary>
    public DuckpinPoint()
    {
    }

    public DuckpinPoint(StrikeMode strikeMode, PointType type = PointType.Normal)
    {
        Type = type;
        IsWaitForNextFrame = true;
        // Each ball starts with ten '1' characters, the same form that JsonPinsBoolArrayConverter
        // builds from ten true values and returns for a JSON null.
        B1Pins = "1111111111";
        B2Pins = "1111111111";
        B3Pins = "1111111111";
        StrikeMode = strikeMode;
    }

    [JsonIgnore]
    public bool IsP3Spare => false;

    [JsonIgnore]
    public bool IsF10B2Split => SplitHelper.Instance.IsSplit(B2Pins);

    [JsonIgnore]
    public bool IsF10CurrentBallStrike
    {
        get
        {
            // Only the last frame reports here. BallNum points at the ball after the one just
            // recorded, so 1 means ball one was just thrown and 0 means ball three closed the
            // frame.
            if (Type != PointType.Last)
            {
                return false;
            }

            if (BallNum == 1 && P1 == 10)
            {
                return true;
            }

            // Ball two counts as a strike only on a fresh rack after a first-ball strike, because
            // P2 then holds that ball's own count.
            if (BallNum == 2 && P1 == 10 && P2 == 10)
            {
                return true;
            }

            // A ten on ball three is a strike when P1 is not 10 or when P1 and P2 are both 10.
            // After a strike followed by a non-strike, ball three only finished the second rack,
            // so it is not a strike.
            if (BallNum == 0 && P3 == 10 && (P1 != 10 || P2 == 10))
            {
                return true;
            }

            return false;
        }
    }

    [JsonIgnore]
    public bool IsF10CurrentBallSpare
    {
        get
        {
            if (Type != PointType.Last)
            {
                return false;
            }

            // Example: 6 then 4 makes a spare on ball two; a first-ball strike is excluded.
            if (BallNum == 2 && P1 != 10 && P1 + P2 == 10)
            {
                return true;
            }

            // After a strike, the second rack is spared when balls two and three total 10, for
            // example X, 7, 3.
            if (BallNum == 0 && P1 == 10 && P2 != 10 && P2 + P3 == 10)
            {
                return true;
            }

            return false;
        }
    }

    [JsonIgnore]
    public string ViewP1
    {
        get
        {
            // -1 renders as a blank. The foul check comes before the count checks, so a foul,
            // which is stored as 0, shows F rather than -.
            if (P1 == -1)
            {
                return " ";
            }

            if (IsP1Foul)
            {
                return "F";
            }

            if (P1 == 10)
            {
                return "X";
            }

            if (P1 == 0)
            {
                return "-";
            }

            return P1.ToString();
        }
    }

    [JsonIgnore]
    public string ViewP2
    {
        get
        {
            // In the last frame a first-ball strike resets the rack, so ball two shows its own
            // result: X for 10, - for 0, otherwise the digit, and never a spare mark.
            if (Type == PointType.Last)
            {
                if (P2 == -1)
                {
                    return " ";
                }

                if (IsP2Foul)
                {
                    return "F";
                }

                if (P1 == 10 && P2 == 10)
                {
                    return "X";
                }

                if (P1 == 10 && P2 == 0)
                {
                    return "-";
                }

                if (P1 == 10)
                {
                    return P2.ToString();
                }

                if (P2 == 0)
                {
                    return "-";
                }

                // Without a first-ball strike, a second ball that finishes the rack shows /, for
                // example 6 then 4.
                if (P1 + P2 == 10)
                {
                    return "/";
                }

                return P2.ToString();
            }

            if (IsP2Foul)
            {
                return "F";
            }

            // Outside the last frame no ball follows a strike, so this slot stays blank.
            if (P1 == 10)
            {
                return " ";
            }

            if (P2 + P1 == 10)
            {
                return "/";
            }

            if (P2 == 0)
            {
                return "-";
            }

            if (P2 == -1)
            {
                return " ";
            }

            return P2.ToString();
        }
    }

    [JsonIgnore]
    public string ViewP3
    {
        get
        {
            if (P3 == -1)
            {
                return " ";
            }

            if (IsP3Foul)
            {
                return "F";
            }

            // Last frame: a ten on a full rack shows X. After a spare, ball three shows its own
            // count. After two strikes the count is shown as it is. After a strike and a
            // non-strike, / appears once balls two and three reach 10.
            if (Type == PointType.Last)
            {
                if (P3 == 10 && (P1 != 10 || P2 == 10))
                {
                    return "X";
                }

                if (P1 != 10 && P1 + P2 == 10)
                {
                    if (P3 == 10)
                    {
                        return "X";
                    }

                    return P3.ToString();
                }

                if (P1 == 10 && P2 == 10)
                {
                    return P3.ToString();
                }

                if (P1 == 10)
                {
                    if (P2 + P3 >= 10)
                    {
                        return "/";
                    }

                    return P3.ToString();
                }
            }

            // Reached by other frames and by an open last frame. A strike or a two-ball spare
            // leaves no third ball, so the slot stays blank.
            if (P1 == 10)
            {
                return " ";
            }

            if (P1 + P2 == 10)
            {
                return " ";
            }

            if (P1 == 0 && P2 == 0 && P3 == 10)
            {
                return "0";
            }

            if (P3 == 0)
            {
                return "-";
            }

            return P3.ToString();
        }
    }

    /// <summary>
    /// Rewrites one ball after the fact. bn picks ball one, two or three (0 to 2), and p is that
    /// ball's own count, trimmed so that a rack never goes past ten. Returns whether the frame is
    /// then complete, and moves BallNum to the next ball still to be thrown.
    /// </summary>
    public bool SetEditPin(int p, int bn, string pins)
    {
        if (bn == 0)
        {
            // NoTap modes turn a first ball of at least 9 pins (NoTap9) or at least 8 pins
            // (NoTap8) into a strike. For example, 8 pins under NoTap8 are stored as 10.
            if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (StrikeMode == StrikeMode.NoTap8 && p >= 8))
            {
                p = 10;
            }

            B1Pins = string.Copy(pins);
            IsP1Edited = true;
            if (p == 10)
            {
                P1 = 10;
                // Outside the last frame a strike closes the frame. In the last frame the frame
                // stays open until balls two and three both exist.
                if (Type != PointType.Last)
                {
                    IsCompleted = true;
                }
                else if (P2 != -1 && P3 != -1)
                {
                    IsCompleted = true;
                }
                else
                {
                    IsCompleted = false;
                }
            }
            else
            {
                P1 = p;
                // Keeps the rack within ten when ball two is already recorded. For example, a P2
                // of 5 with a new P1 of 7 becomes 3.
                if (P2 != -1 && P1 + P2 >= 10)
                {
                    P2 = 10 - P1;
                }

                BallNum = 1;
                // The frame is complete only when both later balls exist. If ball two is present
                // but ball three is missing, IsCompleted keeps its earlier value.
                if (P2 != -1 && P3 != -1)
                {
                    IsCompleted = true;
                    BallNum = 0;
                }
                else if (P2 == -1)
                {
                    IsCompleted = false;
                }
            }
        }
        else if (bn == 1)
        {
            B2Pins = string.Copy(pins);
            IsP2Edited = true;
            if (p == 10)
            {
                // After a last-frame strike, ball two faces a fresh rack, so 10 means a strike.
                // Otherwise 10 means the rest of the rack, so a P1 of 6 gives a P2 of 4.
                if (Type == PointType.Last && P1 == 10)
                {
                    P2 = 10;
                }
                else
                {
                    P2 = 10 - P1;
                }
            }
            else if (Type == PointType.Last && P1 == 10)
            {
                P2 = p;
            }
            else if (P1 + p >= 10)
            {
                P2 = 10 - P1;
            }
            else
            {
                P2 = p;
            }

            // A spare outside the tenth frame, or an already recorded third ball, closes the
            // frame. Otherwise ball three is next.
            if ((Type != PointType.Last && P1 + P2 == 10) || P3 != -1)
            {
                BallNum = 0;
                IsCompleted = true;
            }
            else
            {
                BallNum = 2;
                IsCompleted = false;
            }
        }
        else if (bn == 2)
        {
            B3Pins = string.Copy(pins);
            IsP3Edited = true;
            // Editing ball three always closes the frame.
            BallNum = 0;
            if (Type == PointType.Last)
            {
                // In the last frame after a strike and a non-strike, ball three finishes the
                // second rack and is capped at 10 - P2.
                if (P1 == 10 && P2 != 10)
                {
                    if (P2 + p >= 10)
                    {
                        P3 = 10 - P2;
                    }
                    else
                    {
                        P3 = p;
                    }
                }
                else
                {
                    // In any other last frame, the NoTap rule applies and p is stored without a
                    // cap.
                    if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (StrikeMode == StrikeMode.NoTap8 && p >= 8))
                    {
                        p = 10;
                    }

                    P3 = p;
                }
            }
            else
            {
                // In other frames, ball three takes at most what is left. For example, 4 and 3
                // leave at most 3.
                if (P1 + P2 + p >= 10)
                {
                    P3 = 10 - (P1 + P2);
                }
                else
                {
                    P3 = p;
                }
            }

            IsCompleted = true;
        }

        return IsCompleted;
    }

    /// <summary>
    /// Clears ball bn (0 to 2) and points BallNum at it, so the next recording call fills that ball
    /// again. The edited flag is set only when a value was actually removed, and the frame is
    /// always left incomplete.
    /// </summary>
    public void EditDeletePoint(int bn)
    {
        if (bn == 0)
        {
            if (P1 != -1)
            {
                IsP1Edited = true;
            }

            P1 = -1;
            BallNum = 0;
        }
        else if (bn == 1)
        {
            if (P2 != -1)
            {
                IsP2Edited = true;
            }

            // Outside the last frame a strike has no ball two, so deleting ball two of a strike
            // frame also clears ball one and restarts the frame.
            if (Type != PointType.Last && P1 == 10)
            {
                P1 = -1;
                P2 = -1;
                BallNum = 0;
            }
            else
            {
                P2 = -1;
                BallNum = 1;
            }
        }
        else
        {
            if (P3 != -1)
            {
                IsP3Edited = true;
            }

            P3 = -1;
            BallNum = 2;
        }

        IsCompleted = false;
    }

    /// <summary>
    /// Records the ball at BallNum from a pinsetter reading and advances the cursor. p is the pins
    /// down so far on the current rack, not this ball's count: ball two stores p - P1 and ball
    /// three stores p - (P1 + P2), clamped at 0. For example, a P1 of 6 and a p of 9 give a P2 of
    /// 3. Fouls come from the flags set by SetFoul, score 0 and leave the pin string unchanged.
    /// </summary>
    public SetPinStatus SetPins(int p, string pins, bool isEdited = false)
    {
        if (Type != PointType.Last)
        {
            if (BallNum == 0)
            {
                IsP1Edited = isEdited;
                // A foul on ball one moves on to ball two and leaves IsCompleted as it was.
                if (IsP1Foul)
                {
                    P1 = 0;
                    BallNum = 1;
                    return SetPinStatus.Foul;
                }

                if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (StrikeMode == StrikeMode.NoTap8 && p >= 8))
                {
                    p = 10;
                }

                // A strike clears the later balls and closes the frame, leaving BallNum at 0 for
                // the next frame.
                if (p == 10)
                {
                    P1 = 10;
                    P2 = -1;
                    P3 = -1;
                    IsCompleted = true;
                }
                else
                {
                    BallNum = 1;
                    P1 = p;
                    IsCompleted = false;
                }

                B1Pins = string.Copy(pins);
            }
            else if (BallNum == 1)
            {
                IsP2Edited = isEdited;
                // BallNum advances before the foul check, so a foul on ball two still moves on to
                // ball three.
                BallNum = 2;
                if (IsP2Foul)
                {
                    P2 = 0;
                    return SetPinStatus.Foul;
                }

                // A reading of 10 means the rack was cleared, which is a spare. For example, a P1
                // of 7 gives a P2 of 3.
                if (p == 10)
                {
                    P2 = 10 - P1;
                    IsCompleted = true;
                }
                else
                {
                    P2 = p - P1;
                    if (P2 < 0)
                    {
                        P2 = 0;
                    }

                    IsCompleted = false;
                }

                B2Pins = string.Copy(pins);
            }
            else
            {
                IsP3Edited = isEdited;
                // Ball three always closes the frame. A foul scores 0 and returns Completed rather
                // than Foul.
                BallNum = 0;
                IsCompleted = true;
                if (IsP3Foul)
                {
                    P3 = 0;
                    return SetPinStatus.Completed;
                }

                P3 = p - (P1 + P2);
                if (P3 < 0)
                {
                    P3 = 0;
                }

                B3Pins = string.Copy(pins);
            }
        }
        else
        {
            // Last frame: balls one and two never close it, even at ten; only ball three does.
            if (BallNum == 0)
            {
                IsP1Edited = isEdited;
                IsCompleted = false;
                BallNum = 1;
                if (IsP1Foul)
                {
                    P1 = 0;
                    return SetPinStatus.Foul;
                }

                if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (StrikeMode == StrikeMode.NoTap8 && p >= 8))
                {
                    p = 10;
                }

                P1 = p;
                B1Pins = string.Copy(pins);
            }
            else if (BallNum == 1)
            {
                IsP2Edited = isEdited;
                BallNum = 2;
                IsCompleted = false;
                if (IsP2Foul)
                {
                    P2 = 0;
                    return SetPinStatus.Foul;
                }

                // After a first-ball strike the rack is reset, so p is ball two's own count and
                // the NoTap rule applies.
                if (P1 == 10)
                {
                    if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (StrikeMode == StrikeMode.NoTap8 && p >= 8))
                    {
                        p = 10;
                    }

                    P2 = p;
                }
                else
                {
                    // Otherwise p is the running total on the first rack, and 10 means a spare.
                    if (p == 10)
                    {
                        P2 = 10 - P1;
                    }
                    else
                    {
                        P2 = p - P1;
                    }

                    if (P2 < 0)
                    {
                        P2 = 0;
                    }
                }

                B2Pins = string.Copy(pins);
            }
            else if (BallNum == 2)
            {
                IsP3Edited = isEdited;
                BallNum = 0;
                if (IsP3Foul)
                {
                    P3 = 0;
                    IsCompleted = true;
                    return SetPinStatus.Completed;
                }

                // After two strikes, ball three is counted directly on a fresh rack. After a
                // strike and a non-strike, p is the running total on the second rack, so P2 is
                // subtracted and the result is capped at 10 - P2. For example, a P2 of 4 and a p
                // of 10 give a P3 of 6.
                if (P1 == 10)
                {
                    if (P2 == 10)
                    {
                        if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (StrikeMode == StrikeMode.NoTap8 && p >= 8))
                        {
                            p = 10;
                        }

                        P3 = p;
                    }
                    else
                    {
                        p -= P2;
                        if (p < 0)
                        {
                            p = 0;
                        }

                        if (p + P2 >= 10)
                        {
                            P3 = 10 - P2;
                        }
                        else
                        {
                            P3 = p;
                        }
                    }
                }
                else if (P1 + P2 == 10)
                {
                    if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (StrikeMode == StrikeMode.NoTap8 && p >= 8))
                    {
                        p = 10;
                    }

                    P3 = p;
                }
                else
                {
                    // Open start: ball three takes what is left of the first rack. A p of 10 or
                    // more gives 10 - (P1 + P2), so 5 and 2 leave 3.
                    if (p >= 10)
                    {
                        if (P1 != 10 && P1 + P2 != 10)
                        {
                            P3 = 10 - (P1 + P2);
                            if (P3 < 0)
                            {
                                P3 = 0;
                            }
                        }
                        else
                        {
                            P3 = p - (P1 + P2);
                            if (P3 < 0)
                            {
                                P3 = 0;
                            }
                        }
                    }
                    else
                    {
                        P3 = p - (P1 + P2);
                        if (P3 < 0)
                        {
                            P3 = 0;
                        }
                    }
                }

                IsCompleted = true;
                B3Pins = string.Copy(pins);
            }
        }

        if (!IsCompleted)
        {
            return SetPinStatus.Pending;
        }

        return SetPinStatus.Completed;
    }

    /// <summary>
    /// Replays a stored ball. Unlike SetPins, p is this ball's own count and the foul arrives as a
    /// parameter. The cursor moves as in SetPins, and outside the last frame balls two and three
    /// are capped so the rack totals at most ten. For example, a P1 of 6 and a p of 7 give a P2 of
    /// 4.
    /// </summary>
    public SetPinStatus SetPinsFromFile(int p, string pins, bool isEdited, bool isFoul)
    {
        if (Type != PointType.Last)
        {
            if (BallNum == 0)
            {
                IsP1Edited = isEdited;
                if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (StrikeMode == StrikeMode.NoTap8 && p >= 8))
                {
                    p = 10;
                }

                if (isFoul)
                {
                    IsCompleted = false;
                    BallNum = 1;
                    P1 = 0;
                    return SetPinStatus.Foul;
                }

                if (p == 10)
                {
                    P1 = 10;
                    P2 = -1;
                    P3 = -1;
                    IsCompleted = true;
                }
                else
                {
                    BallNum = 1;
                    P1 = p;
                    IsCompleted = false;
                }

                B1Pins = string.Copy(pins);
            }
            else if (BallNum == 1)
            {
                IsP2Edited = isEdited;
                BallNum = 2;
                if (isFoul)
                {
                    P2 = 0;
                    IsCompleted = false;
                    return SetPinStatus.Foul;
                }

                P2 = p;
                if (P1 + P2 >= 10)
                {
                    P2 = 10 - P1;
                    IsCompleted = true;
                }
                else
                {
                    IsCompleted = false;
                }

                B2Pins = string.Copy(pins);
            }
            else
            {
                IsP3Edited = isEdited;
                BallNum = 0;
                IsCompleted = true;
                if (isFoul)
                {
                    P3 = 0;
                    return SetPinStatus.Completed;
                }

                P3 = p;
                if (P1 + P2 + P3 >= 10)
                {
                    P3 = 10 - (P1 + P2);
                }

                B3Pins = string.Copy(pins);
            }
        }
        else
        {
            // Last frame: counts are stored as given, with the NoTap rule applied to ball one, to
            // ball two after a strike and to ball three after two strikes. BallNum moves before
            // any foul check.
            if (BallNum == 0)
            {
                BallNum = 1;
                IsCompleted = false;
                if (isFoul)
                {
                    P1 = 0;
                    return SetPinStatus.Foul;
                }

                if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (StrikeMode == StrikeMode.NoTap8 && p >= 8))
                {
                    p = 10;
                }

                P1 = p;
                B1Pins = string.Copy(pins);
            }
            else if (BallNum == 1)
            {
                BallNum = 2;
                if (isFoul)
                {
                    P2 = 0;
                    IsCompleted = false;
                    return SetPinStatus.Foul;
                }

                if (P1 == 10)
                {
                    if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (StrikeMode == StrikeMode.NoTap8 && p >= 8))
                    {
                        p = 10;
                    }

                    P2 = p;
                }
                else
                {
                    P2 = p;
                }

                // A strike or a spare on the first rack keeps the frame open for ball three, and
                // an open start marks the frame complete here.
                if (P1 == 10 || P1 + P2 >= 10)
                {
                    IsCompleted = false;
                }
                else
                {
                    IsCompleted = true;
                }

                B2Pins = string.Copy(pins);
            }
            else if (BallNum == 2)
            {
                BallNum = 0;
                IsCompleted = true;
                if (isFoul)
                {
                    P3 = 0;
                    return SetPinStatus.Completed;
                }

                if (P1 == 10)
                {
                    if (P2 == 10)
                    {
                        if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (StrikeMode == StrikeMode.NoTap8 && p >= 8))
                        {
                            p = 10;
                        }

                        P3 = p;
                    }
                    else
                    {
                        P3 = p;
                    }
                }
                else
                {
                    P3 = p;
                }

                B3Pins = string.Copy(pins);
            }
        }

        if (!IsCompleted)
        {
            return SetPinStatus.Pending;
        }

        return SetPinStatus.Completed;
    }

    /// <summary>
    /// Sets all three balls to 0 without moving BallNum or changing IsCompleted or the pin strings.
    /// </summary>
    public void Blind()
    {
        P1 = 0;
        P2 = 0;
        P3 = 0;
    }

    /// <summary>
    /// Flags a foul on the ball at BallNum. Call it before SetPins, which reads the flag, scores
    /// that ball 0 and advances BallNum.
    /// </summary>
    public void SetFoul()
    {
        if (BallNum == 0)
        {
            IsP1Foul = true;
        }
        else if (BallNum == 1)
        {
            IsP2Foul = true;
        }
        else
        {
            IsP3Foul = true;
        }
    }
}
