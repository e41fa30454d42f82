/*
 * Holds one frame's stored state (three ball counts with edit and foul flags, a pin string per
 * ball, the ball index and the running sum) and derives strike, spare, split, roll-count and
 * display values from it. Counts use -1 for a ball not yet rolled, and the getters tell empty,
 * strike and spare apart by comparing against -1 and 10. The last-frame getters also read BallNum,
 * which BowlingPoint advances after each ball and resets to 0 after ball three.
 */
using Newtonsoft.Json;
using System;

namespace CommonLibrary
{
    public abstract class BasePoint
    {
        public PointType Type { get; set; }

        /// <summary>
        /// -1 means this ball has not been rolled; RollNum, IsSplit, ViewSum and the display
        /// strings test for it to tell an empty box from a zero.
        /// </summary>
        public int P1 { get; set; } = -1;

        public int P2 { get; set; } = -1;

        public int P3 { get; set; } = -1;

        public int Sum { get; set; } = -1;

        public bool IsP1Edited { get; set; } = false;

        public bool IsP2Edited { get; set; } = false;

        public bool IsP3Edited { get; set; } = false;

        public bool IsP1Foul { get; set; } = false;

        public bool IsP2Foul { get; set; } = false;

        public bool IsP3Foul { get; set; } = false;

        public bool IsWaitForNextFrame { get; set; } = false;

        public bool IsCompleted { get; set; } = false;

        /// <summary>
        /// Index of the next ball to record (0, 1 or 2) as kept by BowlingPoint; in the last frame
        /// it returns to 0 after ball three.
        /// </summary>
        public int BallNum { get; set; } = 0;

        [JsonConverter(typeof(JsonPinsBoolArrayConverter))]
        public string B1Pins { get; set; } = null;
        [JsonConverter(typeof(JsonPinsBoolArrayConverter))]
        public string B2Pins { get; set; } = null;
        [JsonConverter(typeof(JsonPinsBoolArrayConverter))]
        public string B3Pins { get; set; } = null;

        public StrikeMode StrikeMode { get; set; } = StrikeMode.Normal;

        [JsonIgnore]
        public bool IsStrike
        {
            get
            {
                if (P1 == 10)
                {
                    return true;
                }

                return false;
            }
        }

        [JsonIgnore]
        public bool IsSpare
        {
            get
            {
                // A first-ball strike is excluded first, so ten over two balls is a spare only
                // when ball one left pins, e.g. 7 then 3.
                if (P1 == 10)
                {
                    return false;
                }

                if (P1 + P2 == 10)
                {
                    return true;
                }

                return false;
            }
        }

        [JsonIgnore]
        public bool IsLastFrameP2Strike
        {
            get
            {
                if (P1 == 10 && P2 == 10)
                {
                    return true;
                }

                return false;
            }
        }

        public bool IsSplit()
        {
            // The split test runs only after a first ball that left pins: no roll, a strike or a
            // count of 1 returns false, and in the last frame only while just ball one is
            // recorded.
            if (P1 == -1)
            {
                return false;
            }

            if (P1 == 10)
            {
                return false;
            }

            if(P1 == 1)
            {
                return false;
            }

            if (Type == PointType.Last && RollNum != RollNum.FirstRoll)
            {
                return false;
            }

            return SplitHelper.Instance.IsSplit(B1Pins);
        }

        public RollNum RollNum
        {
            get
            {
                // Assumes balls are filled in order; e.g. P1 = 7, P2 = 2, P3 = -1 gives
                // SecondRoll.
                if (P1 == -1)
                {
                    return RollNum.NoRoll;
                }

                if (P1 != -1 && P2 == -1)
                {
                    return RollNum.FirstRoll;
                }

                if (P2 != -1 && P3 == -1)
                {
                    return RollNum.SecondRoll;
                }

                return RollNum.ThirdRoll;
            }
        }


        [JsonIgnore]
        public bool IsLastFrameCurrentBallStrike
        {
            get
            {
                if (Type != PointType.Last)
                {
                    return false;
                }

                // BallNum has already moved past the ball just rolled, so 1 means ball one, 2
                // means ball two and 0 with P3 set means ball three; ball three is a strike only
                // on a full rack, i.e. ball one was not a strike or ball two was.
                if (BallNum == 1 && P1 == 10)
                {
                    return true;
                }
                if (BallNum == 2 && P1 == 10 && P2 == 10)
                {
                    return true;
                }
                if (BallNum == 0 && P3 == 10 && (P1 != 10 || P2 == 10))
                {
                    return true;
                }
                return false;

            }
        }

        [JsonIgnore]
        public bool IsLastFrameCurrentBallSpare
        {
            get
            {
                if (Type != PointType.Last)
                {
                    return false;
                }

                if (BallNum == 2 && P1 != 10 && P1 + P2 == 10)
                {
                    return true;
                }

                // Ball three shares a rack with ball two only after a ball-one strike.
                if (BallNum == 0 && P1 == 10 && P2 != 10 && P2 + P3 == 10)
                {
                    return true;
                }
                return false;
            }
        }


        [JsonIgnore]
        public string ViewSum
        {
            get
            {
                // The sum stays blank until it is set, the frame is complete and it no longer
                // waits on the next frame.
                if (Sum == -1 || IsCompleted == false || IsWaitForNextFrame)
                {
                    return " ";
                }
                else
                {
                    return Sum.ToString();
                }
            }
        }

    }
}
