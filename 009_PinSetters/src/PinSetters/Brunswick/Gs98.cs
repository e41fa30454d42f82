/*
 * Handles a Brunswick GS98 pinsetter through board command packets instead of timed relay pulses.
 * Once the port reports no error, it sends an init packet naming the GS98 model. After that,
 * new-point packets from the board are decoded into standing-pin strings and fallen-pin counts and
 * raised through OnNewScore with a running sequence number. Reset, TurnOn and TurnOff each encode
 * the side as 0 for left and 1 for right. OnFrame only asks for a second-ball reset at the end of
 * a completed last frame.
 */
using CommonLibrary;
using GpioBoard;
using PinSetters;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace PinSetters.Brunswick
{
    public class Gs98 : PinsetterBase
    {
        public delegate void Gs98NewScoreEvent(object sender, PinSetterNewPointEventArgs e);

        public override string Model { get { return "Pinsetters.Brunswick.GS98"; } }

        /// <summary>
        /// Evento que se dispara cuando el gpioboard recibe datos de caida de pins
        /// </summary>
        public event Gs98NewScoreEvent OnNewScore;

        private PinsetterSettings _settings;
        private static Gs98? _instance;
        private Logger _logger;

        /// <summary>
        /// Sequence number attached to each OnNewScore event; it starts at 0 and increases by one
        /// per decoded point.
        /// </summary>
        private int _seqNum;

        public bool IsStarted { get; private set; } = false;

        private Gs98()
        {
            _logger = Logger.Instance;
            _settings = SettingManager.Instance.Settings.PinsetterSettings;
            // Subscribed in the constructor, so each created object receives board events once.
            // Debug logging is hooked up only when the configured debug value matches the fixed
            // string.
            RelayBoard.OnPinsetterEvent += RelayBoard_OnPinsetterEvent;
            if (_settings.PinsetterDebugMagic == "1123581321")
            {
                RelayBoard.OnDebugData += RelayBoard_OnDebugData;
            }
        }

        public static Gs98 Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Gs98();
                }
                return _instance;
            }
        }

        private void RelayBoard_OnIoInput(object sender, GpioBoard.RelayBoardEvent e)
        {
            base.RelayBoard_OnInputChangeEvent(sender, e);
        }
        /// <summary>
        /// Cuando el gpio board informa nueva caida de pins para el GS98
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RelayBoard_OnPinsetterEvent(object sender, GpioBoard.RelayBoardEvent e)
        {
            if (e.Command == GpioBoard.RelayBoardCommands.CMD_PINSETTER_NEW_POINT)
            {
                // A packet needs side, ball and two pin-mask bytes; shorter packets are dropped
                // without raising an event.
                if (e.Data.Length < 4)
                    return; 
                string pins = "";
                int fallenPins = 0;
                // Data[3] is the high byte and Data[2] the low byte of the pin mask. Only its
                // lowest 10 bits are read, one per pin, and a set bit means the pin is standing.
                // Example: Data[2] = 0x05, Data[3] = 0x00 gives pins "1010000000" and 8 fallen
                // pins.
                ushort tmp = (ushort)(e.Data[3]<<8);
                tmp |= e.Data[2];
                for (int i = 0; i < 10; i++)
                {
                    if ((tmp &1 ) == 1)
                    {
                        pins += "1";
                    }
                    else
                    {
                        pins += "0";
                        fallenPins++;
                    }
                    tmp >>= 1;
                }

                // The side is left when Data[0] is 0, and the ball is first only when Data[1] is
                // 1; any other value counts as right or as a later ball.
                OnNewScore?.Invoke(this, new PinSetterNewPointEventArgs
                {
                    IsLeft = e.Data[0] == 0,
                    IsFirstBall = e.Data[1] == 1,
                    NumberOfFallenPins = fallenPins,
                    Pins = pins,
                    SeqNum = _seqNum++
                }); ;
            }
        }

        void RelayBoard_OnDebugData(object sender, GpioBoard.RelayBoardEvent e)
        {
            _logger.AddDebug("Gs98", e, "RelayBoard_OnDebugData");
            return;
        }

        protected override void RelayBoard_OnPortEvent(object sender, bool isError)
        {
            if (isError == false)
            {
                // The single-byte init argument is 0x01 when the debug value matches and 0x00
                // otherwise, the same condition that enabled debug logging.
                if (_settings.PinsetterDebugMagic == "1123581321")
                {
                    RelayBoard.InitPinsetter(GpioBoard.PinsetterModel.BRUNSWICK_GS98, new byte[] { 0x01});
                }
                else
                {
                    RelayBoard.InitPinsetter(GpioBoard.PinsetterModel.BRUNSWICK_GS98, new byte[] { 0x00 });
                }
            }
            // The base handler runs for both success and error reports, after any init packet has
            // been sent.
            base.RelayBoard_OnPortEvent(sender, isError);
        }

        public override void OnFrame(bool isLeft, IPoint p)
        {
            // Only a completed last frame with BallNum 0 triggers anything. A spare or a 10 on the
            // third ball skips the reset, and all other points send nothing.
            if ((p.Type == PointType.Last) && (p.BallNum == 0) && p.IsCompleted)
            {
                if (p.IsP3Spare == true)
                    return;
                if(p.P3 == 10)
                    return;
                Reset(isLeft, false);
                return;
            }
            return;
        }

        public override void Reset(bool isLeft, bool firstBall)
        {
             // Packet layout: byte 0 is the side (0 left, 1 right) and byte 1 is the ball (1
             // first, 2 second).
             byte[] data = new byte[2];
            if (isLeft == true)
            {
                data[0] = 0x00;
            }
            else
            {
                data[0] = 0x01;
            }
            if(firstBall == true)
            {
                data[1] = 0x1;
            }
            else
            {
                data[1] = 0x2;
            }
            RelayBoard.SendCommand(RelayBoardCommands.CMD_PINSETTER_RESET, data);
        }

        public override void TurnOn(bool isLeft)
        {
            // left es 0, right es 1
            byte[] data = new byte[1];
            if (isLeft == true)
            {
                data[0] = 0x00;
            }
            else
            {
                data[0] = 0x01;
            }
            RelayBoard.SendCommand(RelayBoardCommands.CMD_PINSETTER_TURN_ON, data);
            // The power state is recorded right after the command is sent; no reply is checked
            // here.
            if(isLeft== true)
            {
                _powerStatusLeft = PinsetterPowerStatus.ON;
            }
            else
            {
                _powerStatusRight = PinsetterPowerStatus.ON;
            }
        }
        public override void TurnOff(bool isLeft)
        {
            // left es 0, right es 1
            byte[] data = new byte[1];
            if (isLeft == true)
            {
                data[0] = 0x00;
            }
            else
            {
                data[0] = 0x01;
            }
            RelayBoard.SendCommand(RelayBoardCommands.CMD_PINSETTER_TURN_OFF, data);
            if (isLeft == true)
            {
                _powerStatusLeft = PinsetterPowerStatus.OFF;
            }
            else
            {
                _powerStatusRight = PinsetterPowerStatus.OFF;
            }
        }

        public static async Task<bool> Reset1st(int laneNumber)
        {
            byte[] data = new byte[2];
            // The side comes from lane parity: odd lanes map to 0x01 and even lanes to 0x00, so
            // lane 3 gives 0x01 and lane 4 gives 0x00.
            if ((laneNumber % 2) != 0)
            {
                data[0] = 0x01;
            }
            else
            {
                data[0] = 0x00;
            }
            data[1] = 0x01;
            try
            {
                byte[] ret = await RelayBoard.SendCommand(laneNumber, RelayBoardCommands.CMD_PINSETTER_RESET, data);
                // Success means the board's reply is an acknowledgement of the reset command; send
                // errors are rethrown to the caller.
                return IsItAck(RelayBoardCommands.CMD_PINSETTER_RESET, ret);
            }
            catch(Exception e)
            {
                throw e;
            }           
        }
        public static async Task<bool> Reset2nd(int laneNumber)
        {
            byte[] data = new byte[2];
            if ((laneNumber % 2) != 0)
            {
                data[0] = 0x01;
            }
            else
            {
                data[0] = 0x00;
            }
            data[1] = 0x02;
            try
            {
                byte[] ret = await RelayBoard.SendCommand(laneNumber, RelayBoardCommands.CMD_PINSETTER_RESET, data);
                return IsItAck(RelayBoardCommands.CMD_PINSETTER_RESET, ret);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }

}
