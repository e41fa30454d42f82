/*
 * Drives a lane pair's relay board over TCP using framed packets made of two start bytes, a
 * command, a length, the data and a byte checksum. One lazily created instance keeps one
 * connection for the configured lane. A background loop on it reconnects, polls for incoming bytes
 * every 100 ms and feeds them to a state machine. Each packet whose checksum matches is raised on
 * the thread pool through the event for its command, and a version reply is stored in Version.
 * Instance commands are written on that shared connection, while the static SendCommand opens its
 * own short connection to any lane's box and returns the raw reply.
 */
using CommonLibrary;
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace GpioBoard;

public class RelayBoard
{
    /// <summary>
    /// Created on the first Instance access; the private constructor keeps every caller on this one
    /// object and its single read loop.
    /// </summary>
    private static RelayBoard _instance = null;
    private TcpClient _tcpClient;
    public Version Version { get; private set; }
    /// <summary>
    /// Parser state for StateMachineOnReceivedBytes: 0 waits for 0x55, 1 for 0xAA, 2 reads CMD, 3
    /// reads LENGTH, 4 collects data and 5 expects the checksum.
    /// </summary>
    private int _stateMachineStatus = 0;
    /// <summary>
    /// The packet being assembled lives in fields rather than in the parser call, so a packet split
    /// across two reads is finished on the next call.
    /// </summary>
    private RelayBoardCommands _receivingPacketCmd = RelayBoardCommands.CMD_UNKNOWN;
    private byte[] _receivingPacketData = new byte[1];
    private byte _receivingPacketCheckSum = 0;
    private int _receivingPacketTmpDataLenght = 0;

    public event RelayBoardNewPacket OnIoInput;
    public event RelayBoardNewPacket OnSerialInput;
    public event RelayBoardNewPacket OnDebugData;
    public event RelayBoardNewPacket OnPinsetterEvent;
    public event RelayBoardPortEvent OnPortEvent;

    private Logger _logger;
    private Settings _settings;
    /// <summary>
    /// Counts connect attempts since the last success, so the connecting debug line is logged at
    /// most 100 times in a row.
    /// </summary>
    private int _tryConnectLogger;
    /// <summary>
    /// Cancelled by Close; this ends the read loop's 100 ms wait and interrupts a connect wait in
    /// progress.
    /// </summary>
    private CancellationTokenSource cts = new CancellationTokenSource();
    // Address of the first lane pair's relay box; lane pair n uses the address n above it.
    public static string BoxAddress = "192.168.0.101";

    /// <summary>
    /// The read loop starts here on the thread pool as soon as Instance first builds the object;
    /// the constructor does not wait for a connection.
    /// </summary>
    private RelayBoard()
    {
        _logger = Logger.Instance;
        _settings = SettingManager.Instance.Settings;
        Task.Run(async () =>
        {
            await InfiniteReadTask();
        });
    }

    public static RelayBoard Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new RelayBoard();
            }
            return _instance;
        }
    }
    /// <summary>
    /// Cancelling makes the loop's Task.Delay throw, which ends InfiniteReadTask. _instance and cts
    /// are kept, so a later Instance returns this same object with no loop running.
    /// </summary>
    public void Close()
    {
        cts.Cancel();
        _tcpClient?.Close();
    }

    /// <summary>
    /// With isRequestWaitOnBootloader the reset carries one data byte, 0xB0; otherwise it is a bare
    /// CMD_RESET with length 0.
    /// </summary>
    public void Reset(bool isRequestWaitOnBootloader)
    {
        _logger.AddDebug(nameof(RelayBoard), "Reset", nameof(Reset));
        if (isRequestWaitOnBootloader)
        {
            SendCommand(RelayBoardCommands.CMD_RESET, new byte[] { 0xB0 });
        }
        else
        {
            SendCommand(RelayBoardCommands.CMD_RESET);
        }
    }
    public void GetVersion()
    {
        _logger.AddDebug(nameof(RelayBoard), "GetVersion", nameof(GetVersion));
        SendCommand(RelayBoardCommands.CMD_GET_VERSION);
    }

    /// <summary>
    /// Data is two bytes, left side first: the relays go in the chosen side's byte and the other
    /// byte is 0x00.
    /// </summary>
    public void SetOnOutputRelay(RelayBoardOutputRelays output, bool isLeft)
    {
        string side = (isLeft) ? "Left" : "Right";
        _logger.AddDebug(nameof(RelayBoard), $"Turn on {side} Relay {output.ToString()}", nameof(SetOnOutputRelay));
        if (isLeft)
        {
            SendCommand(RelayBoardCommands.CMD_TURN_ON_RELAY, new byte[] { (byte)output, 0x00 });
        }
        else
        {
            SendCommand(RelayBoardCommands.CMD_TURN_ON_RELAY, new byte[] { 0x00, (byte)output });
        }
    }

    /// <summary>
    /// Sends four data bytes: left relays, right relays, then each side's delay divided by 50 and
    /// cast to byte. So 500 becomes 10, anything under 50 becomes 0, and values from 12,800 up do
    /// not fit the byte.
    /// </summary>
    private void SetOnOutputRelayThenOff(RelayBoardOutputRelays leftRelays, int delayToOffLeft, RelayBoardOutputRelays rightRelays, int delayToOffRight)
    {
        //STARTBYTE 0x55 | STARTBYTE 0xAA | CMD | LENGTH | DATA... | CHECKSUM
        SendCommand(RelayBoardCommands.CMD_TURN_ON_RELAY, new byte[] { (byte)leftRelays,
                                 (byte)rightRelays,
                                 (byte)(delayToOffLeft / 50),
                                 (byte)(delayToOffRight / 50)});
    }

    /// <summary>
    /// RB version 2.4.0 and later
    /// </summary>
    public void SetOnOutputRelayThenOff(bool isLeft, RelayBoardOutputRelays relays, int delayToOff)
    {
        // Version is set only once a CMD_GET_VERSION reply has been parsed, so until GetVersion is
        // answered the older four-byte form is used. From 2.4.0 on, the side-specific command
        // carries the relays twice plus one delay byte; for example relays 0x04 with a delay of
        // 1000 give data 04 04 14.
        if (Version == null || Version.CompareTo(new Version("2.4.0")) < 0)
        {
            //To be compatible with earlier versions
            if (isLeft)
            {
                SetOnOutputRelayThenOff(relays, delayToOff, RelayBoardOutputRelays.NONE, 0);
            }
            else
            {
                SetOnOutputRelayThenOff(RelayBoardOutputRelays.NONE, 0, relays, delayToOff);
            }
        }
        else
        {
            //STARTBYTE 0x55 | STARTBYTE 0xAA | CMD | LENGTH | DATA... | CHECKSUM
            SendCommand((isLeft) ? RelayBoardCommands.CMD_TURN_ON_LEFT_RELAY : RelayBoardCommands.CMD_TURN_ON_RIGHT_RELAY, new byte[] {
                                            (byte)relays,
                                            (byte)relays,
                                            (byte)(delayToOff / 50)
                                        });
        }
    }

    public void SetOffOutputRelay(RelayBoardOutputRelays output, bool isLeft)
    {
        string side = (isLeft) ? "Left" : "Right";
        _logger.AddDebug(nameof(RelayBoard), $"Turn off {side} Relay {output.ToString()}", nameof(SetOffOutputRelay));
        if (isLeft)
        {
            SendCommand(RelayBoardCommands.CMD_TURN_OFF_RELAY, new byte[] { (byte)output, 0x00 });
        }
        else
        {
            SendCommand(RelayBoardCommands.CMD_TURN_OFF_RELAY, new byte[] { 0x00, (byte)output });
        }
    }
    public void GetInput()
    {
        _logger.AddDebug(nameof(RelayBoard), "", nameof(GetInput));
        SendCommand(RelayBoardCommands.CMD_READ_INPUT);
    }
    public void SetOnLed(RelayBoardLeds leds)
    {
        _logger.AddDebug(nameof(RelayBoard), $"{leds}", nameof(SetOnLed));
        SendCommand(RelayBoardCommands.CMD_TURN_ON_LED, new byte[] { (byte)leds });
    }
    public void SetOffLed(RelayBoardLeds leds)
    {
        _logger.AddDebug(nameof(RelayBoard), $"{leds}", nameof(SetOffLed));
        SendCommand(RelayBoardCommands.CMD_TURN_OFF_LED, new byte[] { (byte)leds });
    }
    public void SetBlinkLed(RelayBoardLeds leds)
    {
        _logger.AddDebug(nameof(RelayBoard), $"{leds}", nameof(SetBlinkLed));
        SendCommand(RelayBoardCommands.CMD_BLINK_LED, new byte[] { (byte)leds });
    }

    /// <summary>
    /// Data is the model byte followed by param unchanged; the single LENGTH byte counts both, so
    /// the board sees param.Length + 1.
    /// </summary>
    public void InitPinsetter(PinsetterModel model, byte[] param)
    {
        var data = new byte[param.Length + 1];
        data[0] = (byte)model;
        Array.Copy(param, 0, data, 1, param.Length);
        SendCommand(RelayBoardCommands.CMD_PINSETTER_INIT, data);
    }

    /// <summary>
    /// Builds 0x55 0xAA CMD LENGTH DATA CHECKSUM, where the checksum is the byte sum of CMD, LENGTH
    /// and the data bytes. For example, command byte 0x10 with data 01 02 gives 55 AA 10 02 01 02
    /// 15. If the shared connection is not open, the packet is dropped without an error or a log
    /// entry.
    /// </summary>
    public void SendCommand(RelayBoardCommands command, byte[] dataParam)
    {
        if (!IsPortOpened())
        {
            return;
        }

        //STARTBYTE 0x55 | STARTBYTE 0xAA | CMD | LENGTH | DATA... | CHECKSUM
        byte[] data = new byte[5 + dataParam.Length];
        int dataLength = 0;
        byte checkSum = 0;
        data[dataLength++] = 0x55; //STARTBYTE1
        data[dataLength++] = 0xAA; //STARTBYTE2
        data[dataLength++] = (byte)command; //CMD
        checkSum += (byte)command;
        // LENGTH is one byte, so only the low eight bits of dataParam.Length are sent.
        data[dataLength++] = (byte)dataParam.Length; //LENGTH
        checkSum += (byte)dataParam.Length;
        for (int i = 0; i < dataParam.Length; i++)
        {
            data[dataLength++] = dataParam[i];
            checkSum += dataParam[i];
        }
        // The sum wraps within a byte and leaves out the start bytes, which matches what the
        // parser adds up on receive.
        data[dataLength++] = checkSum;

        PortWrite(data, 0, dataLength);
    }

    /// <summary>
    /// Opens a separate connection for each call, independent of the singleton's, and disposes it
    /// on every path. It throws if the ping fails, if no reply comes within ReadTimeout, or on a
    /// socket error.
    /// </summary>
    public static async Task<byte[]> SendCommand(int laneNumber, RelayBoardCommands command, byte[] dataParam)
    {
        using TcpClient tcpClient = new TcpClient();
        {
            // The box is chosen as laneNumber / 2, so lanes 2 and 3 both use pair 1.
            string ip = PairAddress(laneNumber / 2);
            if (!Util.PingHost(ip))
            {
                throw new Exception("Can not ping Relay Box, Can not send command to Pinsetter");
            }
            // Uses port 50003, apart from the 50001/50002 ports that the shared connection picks
            // by lane parity.
            await tcpClient.ConnectAsync(ip, 50003);
            await Task.Delay(30);

            byte[] data;
            //STARTBYTE 0x55 | STARTBYTE 0xAA | CMD | LENGTH | DATA... | CHECKSUM
            if (dataParam != null)
            {
                data = new byte[5 + dataParam.Length];
            }
            else
            {
                data = new byte[5];
            }
            int dataLength = 0;
            byte checkSum = 0;
            data[dataLength++] = 0x55; //STARTBYTE1
            data[dataLength++] = 0xAA; //STARTBYTE2
            data[dataLength++] = (byte)command; //CMD
            checkSum += (byte)command;

            if (dataParam != null)
            {
                data[dataLength++] = (byte)dataParam.Length; //LENGTH
                checkSum += (byte)dataParam.Length;

                for (int i = 0; i < dataParam.Length; i++)
                {
                    data[dataLength++] = dataParam[i];
                    checkSum += dataParam[i];
                }
            }
            else
            {
                // A null dataParam is sent as a length-0 packet of five bytes in all, whose
                // checksum equals the command byte.
                data[dataLength++] = 0x00;
            }
            data[dataLength++] = checkSum;

            var stream = tcpClient.GetStream();
            stream.ReadTimeout = 1000;
            await stream.WriteAsync(data, 0, data.Length);
            await stream.FlushAsync();

            stream.ReadTimeout = 1000;
            data = new byte[256];
            // A single read is returned, so a reply split across TCP segments comes back partial.
            // ReadTimeout does not apply to an asynchronous read, so the wait for it is timed here
            // and a silent board throws instead of hanging.
            var read = stream.ReadAsync(data, 0, data.Length);
            if (await Task.WhenAny(read, Task.Delay(stream.ReadTimeout)) != read)
            {
                throw new IOException("Relay Box did not answer");
            }
            // The returned array holds exactly the bytes one read produced, which can be zero if
            // the box closed the connection.
            int receviedLength = await read;
            stream.Close();
            byte[] respond = new byte[receviedLength];

            Array.Copy(data, 0, respond, 0, receviedLength);
            return respond;
        }
    }

    /// <summary>
    /// Same framing with no data: LENGTH is 0 and the checksum is just the command byte. Like the
    /// overload above, it drops the packet silently when not connected.
    /// </summary>
    private void SendCommand(RelayBoardCommands command)
    {
        if (!IsPortOpened())
        {
            return;
        }

        //STARTBYTE 0x55 | STARTBYTE 0xAA | CMD | LENGTH | DATA... | CHECKSUM
        byte[] data = new byte[5];
        int dataLength = 0;
        byte checkSum = 0;
        data[dataLength++] = 0x55; //STARTBYTE1
        data[dataLength++] = 0xAA; //STARTBYTE2
        data[dataLength++] = (byte)command; //CMD
        checkSum += (byte)command;
        data[dataLength++] = (byte)0x00; //LENGTH
        data[dataLength++] = checkSum;
        PortWrite(data, 0, dataLength);
    }

    /// <summary>
    /// A Task for infinite loop to read packet async
    /// </summary>
    private async Task InfiniteReadTask()
    {
        // isOpened records whether the last open succeeded; while it is false, every pass tries to
        // reconnect and raises OnPortEvent again.
        bool isOpened = false;
        while (true)
        {
            if (!isOpened)
            {
                isOpened = OpenTcpPortAsync();
                // OnPortEvent's argument is an error flag. It is false after a successful open and
                // true after each failed attempt, so a box that stays down reports true on every
                // pass.
                OnPortEvent?.Invoke(this, !isOpened);
            }
            if (isOpened)
            {
                bool isDataAvailable;
                try
                {
                    // A client set to null by PortWrite, or one that has dropped, makes this throw
                    // PortNotOpenException; the handler closes it, reports the error, and the next
                    // pass reconnects.
                    isDataAvailable = IsPortOpenedOrThrewException() && IsDataAvailableToRead();
                }
                catch (Exception)
                {
                    isDataAvailable = false;
                    try
                    {
                        _tcpClient?.Close();
                    } //Close port
                    catch { }
                    _tcpClient = null;
                    isOpened = false;
                    OnPortEvent?.Invoke(this, !isOpened);
                }
                try
                {
                    if (isDataAvailable)
                    {
                        // Reading and parsing share one handler, so an exception that escapes
                        // StateMachineOnReceivedBytes also drops and reopens the connection.
                        byte[] newData = ReadBytes();
                        StateMachineOnReceivedBytes(newData);
                        // Skips the 100 ms wait so that bursts are drained back to back; the wait
                        // happens only when nothing was available.
                        continue;
                    }
                }
                catch (Exception)
                {
                    try
                    {
                        _tcpClient?.Close();
                    } //Close port
                    catch { }
                    _tcpClient = null;
                    isOpened = false;
                    OnPortEvent?.Invoke(this, !isOpened);
                }
            }
            //Wait before next read
            await Task.Delay(100, cts.Token);
        }
    }

    private void StateMachineOnReceivedBytes(byte[] receivedBytes)
    {
        // Consumes bytes one at a time; a byte that matches no state is skipped, so junk before
        // 0x55 is ignored.
        int i = 0;
        while (i < receivedBytes.Length)
        {
            byte receivedChar = receivedBytes[i++];
            //STARTBYTE1
            if (_stateMachineStatus == 0 && receivedChar == 0x55)
            {
                // After 0x55 the state stays at 1 until 0xAA arrives. Bytes in between, further
                // 0x55 bytes included, are skipped rather than restarting at state 0.
                _stateMachineStatus = 1;
            }
            //STARTBYTE2
            else if (_stateMachineStatus == 1 && receivedChar == 0xAA)
            {
                // The checksum and the data index are reset only here, at the start of a new
                // frame.
                _stateMachineStatus = 2;
                _receivingPacketCheckSum = 0;
                _receivingPacketTmpDataLenght = 0;
            }
            //CMD
            else if (_stateMachineStatus == 2)
            {
                // Only 0xFF can meet this test; it aborts the frame, and the parser looks for 0x55
                // again.
                if (receivedChar >= 0xFF)
                {
                    _stateMachineStatus = 0;
                }
                else
                {
                    _receivingPacketCmd = (RelayBoardCommands)receivedChar;
                    _receivingPacketCheckSum += receivedChar;
                    _stateMachineStatus = 3;
                }
            }
            //LENGTH
            else if (_stateMachineStatus == 3)
            {
                if (receivedChar > 0)
                {
                    // A fresh array for each packet means an array already handed to an event is
                    // not overwritten by the next packet.
                    _receivingPacketData = new byte[receivedChar];
                    _receivingPacketCheckSum += receivedChar;
                    _stateMachineStatus = 4;
                }
                else
                {
                    // With LENGTH 0 no array is allocated, so the event's Data is whatever array
                    // the field last held, which starts as one zero byte.
                    _stateMachineStatus = 5;
                }
            }
            //DATA
            else if (_stateMachineStatus == 4)
            {
                _receivingPacketData[_receivingPacketTmpDataLenght++] = receivedChar;
                _receivingPacketCheckSum += receivedChar;
                if (_receivingPacketTmpDataLenght >= _receivingPacketData.Length)
                {
                    _stateMachineStatus = 5;
                }
            }
            //CHECKSUM
            else if (_stateMachineStatus == 5)
            {
                // Returning to state 0 before the comparison means a packet with a mismatched
                // checksum is simply discarded, with no event and no log.
                _stateMachineStatus = 0;
                if (_receivingPacketCheckSum == receivedChar)
                {
                    var relayBoardEvent = new RelayBoardEvent
                    {
                        Command = _receivingPacketCmd,
                        Data = _receivingPacketData
                    };
                    try
                    {
                        if (relayBoardEvent.Command == RelayBoardCommands.CMD_READ_INPUT || relayBoardEvent.Command == RelayBoardCommands.CMD_READ_INPUT_CHANGED)
                        {
                            if (relayBoardEvent.Data.Length == 1)
                            {
                                // Single-byte input reports are inverted, for example 0xFE becomes
                                // 0x01; longer payloads pass through unchanged.
                                relayBoardEvent.Data[0] = (byte)(255 - relayBoardEvent.Data[0]);
                            }
                            // Handlers run on the thread pool so slow subscribers do not stall the
                            // read loop. Their exceptions stay on that task and are not caught
                            // below, and two events may reach subscribers out of order.
                            _ = Task.Run(() =>
                            {
                                OnIoInput?.Invoke(this, relayBoardEvent);
                            });
                        }
                        else if (relayBoardEvent.Command == RelayBoardCommands.CMD_READ_485)
                        {
                            _ = Task.Run(() =>
                            {
                                OnSerialInput?.Invoke(this, relayBoardEvent);
                            });
                        }
                        else if (relayBoardEvent.Command == RelayBoardCommands.CMD_DEBUG_RX_485 || relayBoardEvent.Command == RelayBoardCommands.CMD_DEBUG_TX_485)
                        {
                            _ = Task.Run(() =>
                            {
                                OnDebugData?.Invoke(this, relayBoardEvent);
                            });
                        }
                        else if (relayBoardEvent.Command == RelayBoardCommands.CMD_PINSETTER_BALL_TRIG ||
                                 relayBoardEvent.Command == RelayBoardCommands.CMD_PINSETTER_GUTTER ||
                                 relayBoardEvent.Command == RelayBoardCommands.CMD_PINSETTER_NEW_POINT ||
                                 relayBoardEvent.Command == RelayBoardCommands.CMD_PINSETTER_RESET ||
                                 relayBoardEvent.Command == RelayBoardCommands.CMD_PINSETTER_TURN_OFF ||
                                 relayBoardEvent.Command == RelayBoardCommands.CMD_PINSETTER_TURN_ON ||
                                 relayBoardEvent.Command == RelayBoardCommands.CMD_PINSETTER_INIT)
                        {
                            _ = Task.Run(() =>
                            {
                                OnPinsetterEvent?.Invoke(this, relayBoardEvent);
                            });
                        }
                        else if (relayBoardEvent.Command == RelayBoardCommands.CMD_GET_VERSION)
                        {
                            // Only the first version reply is kept. Its first three data bytes
                            // become major, minor and build, so a shorter payload throws here.
                            if (Version == null)
                            {
                                Version = new Version(relayBoardEvent.Data[0], relayBoardEvent.Data[1], relayBoardEvent.Data[2]);
                            }
                        }
                    }
                    catch (Exception e) when (Logger.IsRelease)
                    {
                        // The filter catches only when Logger.IsRelease is true. Otherwise the
                        // exception leaves the parser, the rest of the read buffer is dropped, and
                        // InfiniteReadTask closes and reopens the connection.
                        _logger.AddError(nameof(RelayBoard), e.Message, nameof(StateMachineOnReceivedBytes));
                    }
                }
            }
        }
    }
    /// <summary>
    /// Port and box come from the configured lane: odd lanes use 50001 and even lanes 50002, and
    /// both sides of a pair share the box at (LaneNumber - 1) / 2, so lanes 3 and 4 use pair 1. It
    /// returns true at once if already connected, and any exception, cancellation included, gives
    /// false.
    /// </summary>
    private bool OpenTcpPortAsync()
    {
        if (_tcpClient != null && _tcpClient.Connected)
        {
            return true;
        }

        int tcpPort = 50001;
        if (_settings.LaneNumber % 2 == 0)
        {
            tcpPort = 50002;
        }

        try
        {
            string ip = PairAddress((_settings.LaneNumber - 1) / 2);
            // The counter grows on every attempt, including those that fail the ping, and is reset
            // only after a connect.
            if (_tryConnectLogger++ < 100)
            {
                _logger.AddDebug(nameof(RelayBoard), $"Connecting to {ip} port {tcpPort}", nameof(OpenTcpPortAsync));
            }

            if (!Util.PingHost(ip))
            {
                return false;
            }
            _tcpClient = new TcpClient();
            // Wait blocks for up to 2 s or until Close cancels; a faulted connect rethrows from
            // Wait and is caught below.
            _tcpClient.ConnectAsync(ip, tcpPort).Wait(2000, cts.Token);

            _logger.AddDebug(nameof(RelayBoard), "Connected to " + ip, nameof(OpenTcpPortAsync));
            _tryConnectLogger = 0;
            return true;
        }
        catch
        {
            return false;
        }
    }
    /// <summary>
    /// Adds pair to the last octet of BoxAddress as a byte, without carrying into the third octet.
    /// </summary>
    public static string PairAddress(int pair)
    {
        byte[] address = System.Net.IPAddress.Parse(BoxAddress).GetAddressBytes();
        address[3] += (byte)pair;
        return new System.Net.IPAddress(address).ToString();
    }
    /// <summary>
    /// Unlike IsPortOpened this throws, so the read loop's catch treats a missing connection the
    /// same way as a socket error.
    /// </summary>
    private bool IsPortOpenedOrThrewException()
    {
        if (_tcpClient == null || !_tcpClient.Connected)
        {
            throw new PortNotOpenException("TcpClient is not connected");
        }
        return true;
    }

    private bool IsPortOpened()
    {
        if (_tcpClient == null || !_tcpClient.Connected)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// On a write failure the error is logged and the client is closed and set to null; the read
    /// loop notices on its next pass and reconnects.
    /// </summary>
    private void PortWrite(byte[] data, int offset, int len)
    {
        try
        {
            _tcpClient.GetStream().Write(data, 0, len);
        }
        catch (Exception e)
        {
            _logger.AddInfo(nameof(RelayBoard), e, nameof(PortWrite));
            _tcpClient?.Close();
            _tcpClient = null;
        }
    }

    /// <summary>
    /// Returns false instead of throwing when disconnected; the read loop calls it only after
    /// IsPortOpenedOrThrewException has passed.
    /// </summary>
    private bool IsDataAvailableToRead()
    {
        if (_tcpClient == null || !_tcpClient.Connected)
        {
            return false;
        }
        return _tcpClient.GetStream().DataAvailable;
    }

    /// <summary>
    /// Reads in ReceiveBufferSize chunks while DataAvailable is true and returns them joined. Bytes
    /// that arrive after the last check wait for the next pass, and the parser's fields carry a
    /// split packet over.
    /// </summary>
    private byte[] ReadBytes()
    {
        byte[] bytes = new byte[_tcpClient.ReceiveBufferSize];
        using (var ms = new MemoryStream())
        {
            var stream = _tcpClient.GetStream();
            while (stream.DataAvailable)
            {
                var readCount = stream.Read(bytes, 0, bytes.Length);
                if (readCount > 0)
                {
                    ms.Write(bytes, 0, readCount);
                }
                else
                {
                    break;
                }
            }
            return ms.ToArray();
        }
    }
}
