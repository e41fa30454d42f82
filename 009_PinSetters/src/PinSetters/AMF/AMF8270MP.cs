using CommonLibrary;
using GpioBoard;
using PinSetters;
using System.Security.Cryptography.X509Certificates;

namespace PinSetters.AMF
{
    public class AMF8270MP : PinsetterBase
    {
        private PinsetterSettings _settings;
        private static AMF8270MP? _instance;
        private static AMF8270MP? _rightInstance;

        /// <summary>
        /// Milliseconds the CYCLE relay stays energised for each pulse.
        /// </summary>
        private readonly int _cycleRelayOnTime = 1000;
        private bool _isOn2ndBall;
        private bool _isLeft;
        public override string Model { get { return "Pinsetters.AMF.8270MP"; } }

        // constructor privado para el singleton de cada lado
        private AMF8270MP(bool isLeft)
        {
            _isLeft = isLeft;
            _settings = SettingManager.Instance.Settings.PinsetterSettings;
        }

        // One object per side, as each reads its own side's input byte.
        public static AMF8270MP GetInstance(bool isLeft)
        {
            if (!isLeft)
            {
                return _rightInstance ??= new AMF8270MP(false);
            }
            if (_instance == null)
            {
                _instance = new AMF8270MP(isLeft);
            }
            return _instance;
        }

        /// <summary>
        /// Bit 0x20 of this side's input byte (Data[0] for left, Data[1] for right) is copied into
        /// _isOn2ndBall on every input change. It must be set before the base handler runs, so that
        /// any reset triggered there sees the current state.
        /// </summary>
        protected override void RelayBoard_OnInputChangeEvent(object sender, GpioBoard.RelayBoardEvent e)
        {
            if (_isLeft == true)
            {
                if ((e.Data[0] & 0x20) == 0x20)
                {
                    _isOn2ndBall = true;
                }
                else
                {
                    _isOn2ndBall = false;
                }
            }
            else
            {
                if ((e.Data[1] & 0x20) == 0x20)
                {
                    _isOn2ndBall = true;
                }
                else
                {
                    _isOn2ndBall = false;
                }
            }
            // luego de fijar la variable para causar reset del pinsetter 
            // deja que la función de la base procese el control de reles
            base.RelayBoard_OnInputChangeEvent(sender, e);
        }

        public override void OnFrame(bool isLeft, IPoint p)
        {
            // el 8270 MP no necesita nada (no cicla en OnFrame)
            return;
        }

        private void Cycle(bool isLeft)
        {
            RelayBoard.SetOnOutputRelayThenOff(isLeft, GpioBoard.RelayBoardOutputRelays.CYCLE, this._cycleRelayOnTime);
        }

        private void Strike(bool isLeft)
        {
            // 8270 MP no tiene sensor de chuzas, no hace nada aqui
            return;
        }

        /// <summary>
        /// The first ball always cycles. The second ball cycles only while input bit 0x20 is set;
        /// otherwise nothing is sent.
        /// </summary>
        public override void Reset(bool isLeft, bool firstBall)
        {
            // primer bola y segunda bola con error: ciclo
            // segunda bola sin error : nada
            if (firstBall || (!firstBall && _isOn2ndBall))
            {
                this.Cycle(isLeft);
            }
        }

        /// <summary>
        /// Pulses CYCLE on the given lane for 500 ms, half the time Cycle uses.
        /// </summary>
        public static async Task<bool> Reset1st(int laneNumber)
        {
            return await RelayBoardSetRelayOnThenOff(laneNumber, RelayBoardOutputRelays.CYCLE, 500);
        }
    }
}
