/*
 * Controls a Brunswick A2 pinsetter with CYCLE and STRIKE relay pulses of 1000 ms each. OnFrame
 * turns each scored point into either a plain cycle or a strike sequence, and Reset chooses
 * between the two by ball. The strike sequence pulses STRIKE and then, on a background task, CYCLE
 * after a short wait, so callers return before it finishes. The static Reset1st and Reset2nd
 * repeat the same pulses addressed by lane number, await them and report success as a bool.
 */
using CommonLibrary;
using GpioBoard;
using PinSetters;
using System;
using System.Net.Http.Headers;
using System.Runtime.ConstrainedExecution;
using System.Threading.Tasks;

namespace PinSetters.Brunswick
{
    public class A2 : PinsetterBase
    {
        private PinsetterSettings _settings;
        private static A2? _instance;

        public bool IsStarted { get; private set; }

        public override string Model { get { return "Pinsetters.Brunswick.A2"; } }

        private int _cycleRelayOnTime = 1000;
        private int _strikeRelayOnTime = 1000;
        private A2()
        {
            _settings = SettingManager.Instance.Settings.PinsetterSettings;
        }

        /// <summary>
        /// Builds the one shared object on first read, capturing the pinsetter settings at that
        /// moment.
        /// </summary>
        public static A2 Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new A2();
                }
                return _instance;
            }
        }

        /// <summary>
        /// A point always produces one STRIKE sequence or one CYCLE pulse. The exception is a
        /// last-frame point that is not completed and whose BallNum is neither 1 nor 2; there
        /// nothing is sent.
        /// </summary>
        public override void OnFrame(bool isLeft, IPoint p)
        {
            if (p.Type == PointType.Last)
            {
                if (p.IsCompleted == true)
                {
                    // A completed last frame with BallNum 0 is treated as a strike on any of
                    // these: X then X, a third ball of 10, a second-ball foul, or a spare. Only an
                    // open result cycles. Example: P1 = 10, P2 = 10 pulses STRIKE; P1 = 6, P2 = 2,
                    // with P3 not 10 and no foul or spare, pulses CYCLE.
                    if (p.BallNum == 0)
                    {// tiro 2, completado
                        if (p.P1 == 10 && p.P2 == 10)
                        { // el jugador tiro X y X
                            Strike(isLeft);
                            return;
                        }
                        else if (p.P3 == 10)
                        { // el jugador hizo Spare
                            Strike(isLeft);
                            return;
                        }
                        else if (p.IsP2Foul == true)
                        {// el jugador hizo X y foul o X/ y foul
                            Strike(isLeft);
                            return;
                        }
                        else if (p.IsSpare == true)
                        {// el jugador hizo Xn y /, mani cola
                            Strike(isLeft);
                            return;
                        }
                        else
                        {
                            Cycle(isLeft);
                            return;
                        }
                    }
                    else
                    {// tiro 3,   y completado
                        if (p.IsP1Foul == true)
                        {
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
                else
                {// IsCompleted == false
                    if (p.BallNum == 1)
                    {
                        if (p.IsStrike == true || p.IsP1Foul == true)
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
                        if (p.IsLastFrameP2Strike == true || (p.IsStrike == true && p.IsP2Foul == true))
                        {
                            Strike(isLeft);
                            return;
                        }
                        else
                        {//no strike
                            Cycle(isLeft);
                            return;
                        }
                    }
                }
            }
            else
            {//POINT 2,2,3
                // In ordinary frames, a first-ball foul or a BallNum 0 point flagged as a strike
                // counts as a strike. The nested check below then catches a completed point with a
                // first-ball foul.
                if ((p.BallNum == 1 && p.IsP1Foul == true)
                    || (p.BallNum == 0 && p.IsStrike == true)) 
                {//Strike o foul
                    Strike(isLeft);
                    return;
                }
                else
                {
                    if (p.IsCompleted == true && p.IsP1Foul == true)
                    {// tiro 3 hizo foul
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

        private void Cycle(bool isLeft)
        {
            RelayBoard.SetOnOutputRelayThenOff(isLeft, GpioBoard.RelayBoardOutputRelays.CYCLE, this._cycleRelayOnTime);
        }

        private void Strike(bool isLeft)
        {
            // Runs on a thread-pool task that is not awaited, so Strike returns at once and the
            // caller never sees its outcome.
            Task.Run(async () =>
            {
                RelayBoard.SetOnOutputRelayThenOff(isLeft, GpioBoard.RelayBoardOutputRelays.STRIKE, this._strikeRelayOnTime);
                // Waits the strike on-time plus 50 ms (1050 ms with the defaults), so the CYCLE
                // pulse is sent only after that interval.
                await Task.Delay(this._strikeRelayOnTime + 50);
                RelayBoard.SetOnOutputRelayThenOff(isLeft, GpioBoard.RelayBoardOutputRelays.CYCLE, this._cycleRelayOnTime);
            });
        }

        public override void Reset(bool isLeft, bool firstBall)
        {
            if(firstBall == true) 
            {// ciclar
                Cycle(isLeft);

            }
            else
            {// Strike
                Strike(isLeft);
            }
        }

        public static async Task<bool> Reset1st(int laneNumber)
        {
            return await RelayBoardSetRelayOnThenOff(laneNumber, RelayBoardOutputRelays.CYCLE, 500);
        }
        public static async Task<bool> Reset2nd(int laneNumber)
        {
            // If the STRIKE pulse reports failure, the CYCLE pulse is skipped and false is
            // returned. Otherwise true is returned whatever the CYCLE call reports.
            if (false == await RelayBoardSetRelayOnThenOff(laneNumber, RelayBoardOutputRelays.STRIKE, 1000))
            {
                return false;
            }
            await Task.Delay(1050);
            await RelayBoardSetRelayOnThenOff(laneNumber, RelayBoardOutputRelays.CYCLE, 1000);
            return true;
        }
    }
}
