/*
 * Drives a ball-bowler pinsetter through two relay outputs, CYCLE and STRIKE, each pulsed for 500
 * ms on the chosen side. OnFrame maps each scored point to at most one pulse. Reset picks CYCLE
 * for a first-ball reset and STRIKE otherwise. The static Reset1st and Reset2nd pulse the same
 * relays addressed by lane number and return the board helper's result.
 */
using CommonLibrary;
using GpioBoard;
using PinSetters;
using System.Security.Cryptography.X509Certificates;

namespace PinSetters.BallBowler
{
    public class PK2 : PinsetterBase
    {
        private static PK2? _instance;

        public bool IsStarted { get; private set; }

        public override string Model { get { return "Pinsetters.BallBowler.CycleStrike"; } }
        private readonly int CYCLE_RELAY_ON_TIME = 500;
        private PK2()
        {
        }

        /// <summary>
        /// Creates one shared object on first read; both sides use it, with isLeft passed to each
        /// call.
        /// </summary>
        public static PK2 Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PK2();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Every branch sends exactly one pulse except one case: a last-frame point that is not
        /// completed and whose BallNum is neither 1 nor 2 sends nothing. Example: last frame, first
        /// ball with P1 = 10 pulses STRIKE, while P1 = 7 with no foul pulses CYCLE.
        /// </summary>
        public override void OnFrame(bool isLeft, IPoint p)
        {
            if (p.Type == PointType.Last)
            {
                if (p.IsCompleted == true)
                {// tiro 3, completado
                    Strike(isLeft);
                    return;
                }
                else
                {// IsCompleted == false
                    if (p.BallNum == 1)
                    {
                        if (p.P1 == 10 || p.IsP1Foul == true)
                        {//Strike o foul
                            Strike(isLeft);
                            return;
                        }
                        else
                        {
                            Cycle(isLeft);
                            return;
                        }
                    }
                    else if (p.BallNum == 2)
                    {// BallNum == 2 and IsCompleted == false;
                        //Strike o foul
                        if (p.IsLastFrameP2Strike == true || p.IsSpare == true || p.IsP2Foul == true)
                        {// tiro 2
                            Strike(isLeft);
                            return;
                        }
                        else
                        {
                            Cycle(isLeft);
                            return;
                        }
                    }
                }
            }
            else
            {//POINT 2,2,3
                // Outside the last frame, a first-ball foul or a completed point pulses STRIKE;
                // any other state, such as a first ball that left pins standing, pulses CYCLE.
                if ((p.BallNum == 1 && p.IsP1Foul == true)
                    || (p.IsCompleted == true)) //tiro 3, strike o foul
                {//Strike o foul
                    Strike(isLeft);
                    return;
                }
                else
                {//todos los demas casos
                    Cycle(isLeft);
                    return;
                }
            }
        }

        public override void Reset(bool isLeft, bool firstBall)
        {
            if (firstBall == true)
            {// ciclar
                Cycle(isLeft);

            }
            else
            {// Strike
                Strike(isLeft);
            }
        }
        private void Cycle(bool isLeft)
        {
            RelayBoard.SetOnOutputRelayThenOff(isLeft, GpioBoard.RelayBoardOutputRelays.CYCLE, CYCLE_RELAY_ON_TIME);
        }

        /// <summary>
        /// Uses the same 500 ms on-time as Cycle and only switches the STRIKE relay instead.
        /// </summary>
        private void Strike(bool isLeft)
        {
            RelayBoard.SetOnOutputRelayThenOff(isLeft, GpioBoard.RelayBoardOutputRelays.STRIKE, CYCLE_RELAY_ON_TIME);
        }

        /// <summary>
        /// Lane-addressed variant for callers that have a lane number rather than a side; returns
        /// whatever RelayBoardSetRelayOnThenOff reports for the 500 ms CYCLE pulse.
        /// </summary>
        public static async Task<bool> Reset1st(int laneNumber)
        {
           return await RelayBoardSetRelayOnThenOff(laneNumber, RelayBoardOutputRelays.CYCLE, 500);
        }
        public static async Task<bool> Reset2nd(int laneNumber)
        {
            return await RelayBoardSetRelayOnThenOff(laneNumber, RelayBoardOutputRelays.STRIKE, 500);
        }
    }
}
