/*
 * Records balls into one frame and turns its counts into score-sheet marks. A frame is fed ball by
 * ball: SetFoul flags the coming ball, then SetPins takes live rack totals, while SetPinsFromFile
 * takes per-ball counts with the foul passed in. Both advance BallNum and set IsCompleted under
 * separate normal-frame and last-frame rules. SetEditPin and EditDeletePoint change or clear one
 * ball afterwards, capping counts at what the rack left standing. ViewP1, ViewP2 and ViewP3 render
 * the stored counts into the characters shown in each box.
 */
using System;
using Newtonsoft.Json;

namespace CommonLibrary
{
    public class BowlingPoint : BasePoint, IPoint
    {
        public BowlingPoint() { }

        /// <summary>
        /// Starts the frame waiting for the next frame, which keeps ViewSum blank, with all three
        /// pin strings set to ten "1" characters; the parameterless constructor instead keeps
        /// BasePoint's defaults, including null strings.
        /// </summary>
        public BowlingPoint(StrikeMode strikeMode, PointType type = PointType.Normal)
        {
            Type = type;
            IsWaitForNextFrame = true;


            B1Pins = "1111111111";
            B2Pins = "1111111111";
            B3Pins = "1111111111";

            StrikeMode = strikeMode;
        }

        public GameType GameType { get; set; }

        [JsonIgnore]
        public bool IsP3Spare
        {
            get
            {
                // Unlike IsLastFrameCurrentBallSpare this does not look at BallNum, so it stays
                // true for a finished frame such as 10, 6, 4.
                if (Type != PointType.Last)
                {
                    //Frame 10 Only, P3 spare
                    return false;
                }

                if (P1 != 10)
                {
                    //P1 Not Strike
                    return false;
                }


                if (P2 == 10)
                {
                    //P2 is Strike
                    return false;
                }

                if (P2 + P3 == 10)
                {
                    //P2 and P3 spare
                    return true;
                }

                return false;
            }
        }

        [JsonIgnore]
        public bool IsF10B2Split
        {
            get
            {
                if (Type != PointType.Last)
                {
                    return false;
                }
                // After a ball-one strike, ball two meets a full rack, so the split test uses
                // B2Pins, the string recorded for ball two.
                if (P1 != 10)
                {
                    return false;
                }
                return SplitHelper.Instance.IsSplit(B2Pins);
            }
        }

        [JsonIgnore]
        public bool IsF10P3Strike
        {
            get
            {
                // Ball three is a strike only on a fresh rack, after a ball-two strike or after a
                // spare from balls one and two (&& binds tighter than ||); Type is not tested.
                if ((P2 == 10 || P1 != 10 && P1 + P2 == 10) && P3 == 10)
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
                if (P1 == -1)
                {
                    return " ";
                }
                // In normal frames a strike leaves the first box blank because ViewP2 shows the X;
                // in the last frame each box carries its own mark.
                if (P1 == 10)
                {
                    if (Type == PointType.Last)
                    {
                        return "X";
                    }
                    else
                    {
                        return " ";
                    }
                }
                else
                {
                    // Foul is checked before zero, so a fouled ball, stored as 0, shows F rather
                    // than -.
                    if (IsP1Foul)
                    {
                        return "F";
                    }
                    else if (P1 == 0)
                    {
                        return "-";
                    }
                    else
                    {
                        return P1.ToString();
                    }
                }
            }
        }

        [JsonIgnore]
        public string ViewP2
        {
            get
            {
                // In the last frame, after a ball-one strike ball two meets a fresh rack, so it
                // shows X, - or its count and never /; e.g. 10 then 4 shows 4.
                if (Type == PointType.Last)
                {
                    if (P2 == -1)
                    {
                        return " ";
                    }
                    else
                    {
                        if (IsP2Foul)
                        {
                            return "F";
                        }
                        else if (P1 == 10 && P2 == 10)
                        {
                            return "X";
                        }
                        else if (P1 == 10 && P2 == 0)
                        {
                            return "-";
                        }
                        else if (P1 == 10 )
                        {
                            return P2.ToString();
                        }
                        else if (P2 == 0)
                        {
                            return "-";
                        }
                        else if (P1 + P2 == 10)
                        {
                            return "/";
                        }
                        return P2.ToString();
                    }
                }
                else
                {
                    // Normal frames put the strike X in this second box; the spare check needs no
                    // guard for P2 = -1, because the sum could reach 10 only if P1 were 11.
                    if (P1 == 10)
                    {
                        return "X";
                    }
                    else if (P2 + P1 == 10)
                    {
                        return "/";
                    }
                    else
                    {
                        if (IsP2Foul)
                        {
                            return "F";
                        }
                        else if (P2 == 0)
                        {
                            return "-";
                        }
                        else if (P2 == -1)
                        {
                            return " ";
                        }
                        else
                        {
                            return P2.ToString();
                        }
                    }
                }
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
                // A 10 on ball three is an X only on a fresh rack; otherwise it falls through, so
                // 10, 0, 10 shows / because P2 + P3 is 10.
                if (P3 == 10)
                {
                    if (P2 == 10 || P1 != 10 && P1 + P2 == 10)
                    {
                        return "X";
                    }
                }

                if(IsP3Foul)
                {
                    return "F";
                }
                if (P3 == 0)
                {
                    return "-";
                }

                // After a ball-one strike, ball three shares the rack with ball two unless ball
                // two was also a strike, so 10, 6, 4 shows /.
                if (P1 == 10)
                {
                    if (P2 == 10)
                    {
                        return P3.ToString();
                    }
                    if (P2 + P3 == 10)
                    {
                        return "/";
                    }
                    return P3.ToString();

                }
                return P3.ToString();
            }
        }

        /// <summary>
        /// Overwrites the ball with index bn (0 to 2) with its own count p and pin string, marks it
        /// edited, recomputes IsCompleted where the rules allow and returns it.
        /// </summary>
        public bool SetEditPin(int p, int bn, string pins)
        {
            if (bn == 0)
            {
                // No-tap promotion: in NoTap9 a count of 9 or more becomes a strike, and in NoTap8
                // 8 or more; e.g. NoTap9 with p = 9 stores P1 = 10.
                if ((StrikeMode == StrikeMode.NoTap9 && p >=9) || (this.StrikeMode == StrikeMode.NoTap8 && p >= 8))
                {
                    p = 10;
                }
                B1Pins = string.Copy(pins);
                IsP1Edited = true;
                if (p == 10)
                {
                    P1 = 10;
                    // A last-frame strike completes the frame only when balls two and three are
                    // both recorded; BallNum is not changed on this path.
                    if (Type != PointType.Last)
                    {
                        IsCompleted = true;
                    }
                    else
                    {
                        if (P2 == -1 || P3 == -1)
                        {
                            IsCompleted = false;
                        }
                        else
                        {
                            IsCompleted = true;
                        }
                    }
                }
                else
                {
                    P1 = p;

                    // Lowering ball one keeps an existing ball two within the rack: P1 edited to 8
                    // with P2 = 5 gives P2 = 2.
                    if (P2 != -1)
                    {
                        if (P1 + P2 >= 10)
                        {
                            P2 = 10 - P1;
                        }
                    }

                    if (P1 != 10)
                    {
                        // With ball two already recorded, IsCompleted is left as it was.
                        if (P2 == -1)
                        {
                            IsCompleted = false;
                        }
                    }

                    BallNum = 1;
                }
            }
            else if (bn == 1)
            {
                B2Pins = string.Copy(pins);
                IsP2Edited = true;
                // For ball two, 10 means everything left standing: after a last-frame strike it is
                // a new strike, otherwise the spare fill 10 - P1, e.g. P1 = 6 gives P2 = 4.
                if (p == 10)
                {
                    if (Type == PointType.Last)
                    {
                        if (P1 == 10)
                        {
                            P2 = 10;
                        }
                        else
                        {
                            P2 = 10 - P1;
                        }
                    }
                    else
                    {
                        P2 = 10 - P1;
                    }
                }
                else
                {
                    if (Type == PointType.Last)
                    {
                        if (P1 == 10)
                        {
                            P2 = p;
                        }
                        else
                        {
                            // A count that would take the frame past ten is cut to the spare, e.g.
                            // P1 = 7 and p = 5 gives P2 = 3.
                            if (P1 + p >= 10)
                            {
                                P2 = 10 - P1;
                            }
                            else
                            {
                                P2 = p;
                            }
                        }
                    }
                    else
                    {
                        if (P1 + p >= 10)
                        {
                            P2 = 10 - P1;
                        }
                        else
                        {
                            P2 = p;
                        }
                    }
                }

                if (Type != PointType.Last)
                {
                    IsCompleted = true;
                    BallNum = 0;
                }
                else
                {
                    // The last frame moves on to ball three; an open total completes it, while a
                    // strike or spare leaves IsCompleted as it was.
                    BallNum = 2;
                    if (P1 + P2 < 10)
                    {
                        IsCompleted = true;
                    }
                }

            }
            else if (bn == 2)
            {
                B3Pins = string.Copy(pins);
                IsP3Edited = true;
                BallNum = 0;
                // Ball three shares the rack with ball two only after a strike then a non-strike,
                // so it is capped at 10 - P2, e.g. 10, 6, then p = 7 gives P3 = 4; otherwise it
                // meets a full rack and no-tap applies.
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
                    if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (this.StrikeMode == StrikeMode.NoTap8 && p >= 8))
                    {
                        p = 10;
                    }
                    P3 = p;
                }
                IsCompleted = true;
            }
            return IsCompleted;
        }

        /// <summary>
        /// Clears the ball with index bn and flags it edited only if it held a value. BallNum is
        /// set so the cleared ball is recorded next, and the frame is always reopened.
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

                if (Type != PointType.Last)
                {
                    // In a normal frame the strike X is shown in the second box, so deleting that
                    // box also clears the ball-one strike and restarts at ball one.
                    if (P1 == 10)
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
                    P2 = -1;
                    BallNum = 1;
                }


            }
            else
            {
                // Any bn other than 0 or 1 is treated as ball three.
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
        /// Records a live ball into the slot BallNum names; p is the total knocked down on the
        /// current rack, so a later ball on the same rack is stored as a difference. The pin string
        /// is copied except on a foul. Returns Foul when a foul leaves the frame pending, otherwise
        /// Pending or Completed from IsCompleted.
        /// </summary>
        public SetPinStatus SetPins(int p, string pins, bool isEdited = false)
        {
            if (Type != PointType.Last)
            {
                if (BallNum == 0)
                {
                    IsP1Edited = isEdited;
                    // The foul flag is set beforehand by SetFoul; a fouled ball counts 0 and the
                    // frame moves on to ball two.
                    if (IsP1Foul == true)
                    {
                        P1 = 0;
                        BallNum = 1;
                        IsCompleted = false;
                        return SetPinStatus.Foul;
                    }
                    else
                    {
                        if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (this.StrikeMode == StrikeMode.NoTap8 && p >= 8))
                        {
                            p = 10;
                        }
                        // A normal-frame strike completes the frame with BallNum left at 0, ready
                        // for the next frame, and P2 stays -1.
                        if (p == 10)
                        {
                            P1 = 10;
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
                }
                else
                {
                    // Ball two always ends a normal frame, fouled or not.
                    IsP2Edited = isEdited;
                    BallNum = 0;
                    IsCompleted = true;
                    if (IsP2Foul == true)
                    {
                        P2 = 0;
                        return SetPinStatus.Completed;
                    }
                    else
                    {
                        // p is the rack total after both balls, so P2 = p - P1, floored at 0: P1 =
                        // 7 with p = 9 gives 2, and p = 5 gives 0.
                        P2 = p - P1;
                        if (P2 < 0)
                        {
                            P2 = 0;
                        }

                        B2Pins = string.Copy(pins);
                    }
                }
            }
            else
            {
                if (BallNum == 0)
                {
                    IsP1Edited = isEdited;
                    if (IsP1Foul == true)
                    {
                        P1 = 0;
                        BallNum = 1;
                        IsCompleted = false;
                        return SetPinStatus.Foul;
                    }
                    else
                    {
                        if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (this.StrikeMode == StrikeMode.NoTap8 && p >= 8))
                        {
                            p = 10;
                        }
                        // In the last frame ball one never completes the frame, even as a strike,
                        // since a second ball always follows.
                        BallNum = 1;
                        P1 = p;

                        IsCompleted = false;

                        B1Pins = string.Copy(pins);
                    }
                }
                else if (BallNum == 1)
                {
                    IsP2Edited = isEdited;
                    BallNum = 2;
                    if (IsP2Foul)
                    {
                        P2 = 0;
                        // A fouled ball two after a strike still earns ball three, so the result
                        // is Foul and pending; after an open ball one the frame is complete.
                        if (P1 == 10)
                        {
                            IsCompleted = false;
                            return SetPinStatus.Foul;
                        }
                        else
                        {
                            IsCompleted = true;
                            return SetPinStatus.Completed;
                        }
                    }
                    else
                    {
                        // After a strike, ball two meets a fresh rack, so its count is used
                        // directly with no-tap; otherwise it is the rack total less P1.
                        if (P1 == 10)
                        {
                            if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (this.StrikeMode == StrikeMode.NoTap8 && p >= 8))
                            {
                                p = 10;
                            }

                            P2 = p;

                        }
                        else
                        {
                            if( p < P1)
                            {
                                P2 = 0;
                            }
                            else
                            {
                                P2 = p - P1;
                            }
                        }

                        // A strike or spare earns ball three, so the frame stays pending; e.g. P1
                        // = 7 and p = 10 gives P2 = 3 and Pending.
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
                }
                else if (BallNum == 2)
                {
                    IsP3Edited = isEdited;
                    // Ball three always completes the last frame and resets BallNum to 0.
                    BallNum = 0;
                    IsCompleted = true;
                    if (IsP3Foul)
                    {
                        P3 = 0;
                        return SetPinStatus.Completed;
                    }
                    else
                    {
                        if (P1 == 10)
                        {
                            if (P2 == 10)
                            {
                                if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (this.StrikeMode == StrikeMode.NoTap8 && p >= 8))
                                {
                                    p = 10;
                                }

                                P3 = p;
                            }
                            else
                            {
                                // After a strike then a non-strike, balls two and three share a
                                // rack and p is its running total: P1 = 10, P2 = 6, p = 9 gives P3
                                // = 3, and the result is capped at 10 - P2.
                                p = p - P2;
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
                        else
                        {
                            // After a spare, ball three has a fresh rack, so no-tap applies as on
                            // ball one.
                            if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (this.StrikeMode == StrikeMode.NoTap8 && p >= 8))
                            {
                                p = 10;
                            }
                            P3 = p;
                        }
                        B3Pins = string.Copy(pins);
                    }
                }
            }

            if (IsCompleted == false)
            {
                return SetPinStatus.Pending;
            }
            else
            {
                return SetPinStatus.Completed;
            }
        }

        /// <summary>
        /// Replays a stored ball through the same BallNum steps as SetPins, but p is this ball's
        /// own count and the foul arrives as isFoul, so the foul flags on BasePoint are neither
        /// read nor set here.
        /// </summary>
        public SetPinStatus SetPinsFromFile(int p, string pins, bool isEdited, bool isFoul)
        {
            if (Type != PointType.Last)
            {
                if (BallNum == 0)
                {
                    IsP1Edited = isEdited;
                    if (isFoul == true)
                    {
                        BallNum = 1;
                        IsCompleted = false;
                        P1 = 0;
                        return SetPinStatus.Foul;
                    }
                    else
                    {
                        if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (this.StrikeMode == StrikeMode.NoTap8 && p >= 8))
                        {
                            p = 10;
                        }
                        // Unlike SetPins, a normal-frame strike here also sets P2 to 0.
                        if (p == 10)
                        {
                            P1 = 10;
                            P2 = 0;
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
                }
                else
                {
                    IsP2Edited = isEdited;
                    BallNum = 0;
                    IsCompleted = true;
                    if (isFoul)
                    {
                        P2 = 0;
                        return SetPinStatus.Completed;
                    }
                    else
                    {
                        // P2 is this ball's own count, not a difference from P1; only a negative
                        // value is raised to 0.
                        P2 = p;

                        if (P2 < 0)
                        {
                            P2 = 0;
                        }

                        B2Pins = string.Copy(pins);
                    }
                }
            }
            else
            {
                if (BallNum == 0)
                {
                    IsP1Edited = isEdited;
                    // BallNum and IsCompleted are set before the foul test, so both a fouled and a
                    // normal ball one advance to ball two with the frame pending.
                    BallNum = 1;
                    IsCompleted = false;
                    if (isFoul)
                    {
                        P1 = 0;
                        return SetPinStatus.Foul;
                    }
                    else
                    {
                        if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (this.StrikeMode == StrikeMode.NoTap8 && p >= 8))
                        {
                            p = 10;
                        }

                        P1 = p;

                        B1Pins = string.Copy(pins);
                    }
                }
                else if (BallNum == 1)
                {
                    IsP2Edited = isEdited;
                    BallNum = 2;
                    if (isFoul)
                    {
                        P2 = 0;
                        if (P1 == 10)
                        {
                            IsCompleted = false;
                            return SetPinStatus.Foul;
                        }
                        else
                        {
                            IsCompleted = true;
                            return SetPinStatus.Completed;
                        }
                    }
                    else
                    {
                        // No-tap applies to ball two only after a strike, when it meets a fresh
                        // rack; the pending rule that follows matches SetPins.
                        if (P1 == 10)
                        {
                            if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (this.StrikeMode == StrikeMode.NoTap8 && p >= 8))
                            {
                                p = 10;
                            }

                            P2 = p;

                        }
                        else
                        {
                            P2 = p;
                        }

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
                }
                else if (BallNum == 2)
                {
                    IsP3Edited = isEdited;
                    BallNum = 0;
                    IsCompleted = true;
                    if (isFoul)
                    {
                        P3 = 0;
                        return SetPinStatus.Completed;
                    }
                    else
                    {
                        // Ball three's count is stored directly in every case, and no-tap applies
                        // only after two strikes.
                        if (P1 == 10)
                        {
                            if (P2 == 10)
                            {
                                if ((StrikeMode == StrikeMode.NoTap9 && p >= 9) || (this.StrikeMode == StrikeMode.NoTap8 && p >= 8))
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
            }

            if (IsCompleted == false)
            {
                return SetPinStatus.Pending;
            }
            else
            {
                return SetPinStatus.Completed;
            }
        }

        public void Blind()
        {
            // Sets all three counts to 0 without touching BallNum, IsCompleted, the flags or the
            // pin strings, so RollNum then reports ThirdRoll.
            P1 = 0;
            P2 = 0;
            P3 = 0;
        }

        public void SetFoul()
        {
            // Flags the ball BallNum points at, which is the next one to be recorded, so it must
            // come before the SetPins call for that ball; a BallNum outside 0 to 2 flags nothing.
            if (BallNum == 0)
            {
                IsP1Foul = true;
            }
            else if (BallNum == 1)
            {
                IsP2Foul = true;
            }
            else if (BallNum == 2)
            {
                IsP3Foul = true;
            }
        }
    }
}
