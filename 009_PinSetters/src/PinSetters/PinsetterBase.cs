/*
 * Base for pinsetter models built on the relay board. Each instance attaches to the shared
 * RelayBoard singleton and re-raises its input and port events. It switches power, bumper and
 * light relays on the local side, tracks power per side and raises OnRelayChange. The static
 * methods instead reach any lane's box through RelayBoard's one-shot SendCommand, where an even
 * laneNumber uses the first, left data byte and an odd one the second. Replies are checked with
 * IsItAck or a fixed version layout.
 */
using System;
using System.Threading.Tasks;
using GpioBoard;
using CommonLibrary;

namespace PinSetters;

public abstract class PinsetterBase
{
  public abstract string Model { get; }
  public event RelayBoardNewPacket OnInputChange;
  public event RelayBoardPortEvent OnPortEvent;
  public event RelayChangeEvent OnRelayChange;

  public RelayBoard RelayBoard { get; set; }
  /// <summary>
  /// Power state as last requested through TurnOn or TurnOff on this object. It stays UNKNOWN until
  /// then and is never confirmed by the board, since RelayBoard drops commands silently while
  /// disconnected.
  /// </summary>
  protected PinsetterPowerStatus _powerStatusLeft = PinsetterPowerStatus.UNKNOWN;
  protected PinsetterPowerStatus _powerStatusRight = PinsetterPowerStatus.UNKNOWN;

  /// <summary>
  /// Every instance subscribes to the same singleton, so several pinsetter objects all receive each
  /// input and port event.
  /// </summary>
  public PinsetterBase()
  {
    RelayBoard = RelayBoard.Instance;
    RelayBoard.OnIoInput += RelayBoard_OnInputChangeEvent;
    RelayBoard.OnPortEvent += RelayBoard_OnPortEvent;
  }

  public PinsetterPowerStatus PowerStatus(bool isLeft)
  {
    if (isLeft)
    {
      return _powerStatusLeft;
    }
    else
    {
      return _powerStatusRight;
    }
  }

  protected virtual void RelayBoard_OnInputChangeEvent(object sender, RelayBoardEvent e)
  {
    OnInputChange?.Invoke(sender, e);
  }

  protected virtual void RelayBoard_OnPortEvent(object sender, bool isError)
  {
    OnPortEvent?.Invoke(sender, isError);
  }
  
  /// <summary>
  /// OnRelayChange is raised right after the command is handed to RelayBoard, whether or not it was
  /// actually written.
  /// </summary>
  public void BumperDown(bool isLeft)
  {
    RelayBoard.SetOffOutputRelay(RelayBoardOutputRelays.BUMPER, isLeft);
    OnRelayChange?.Invoke(this, new RelayChangeEventArgs(RelayBoardOutputRelays.BUMPER, false, isLeft));
  }

  public void BumperUp(bool isLeft)
  {
    RelayBoard.SetOnOutputRelay(RelayBoardOutputRelays.BUMPER, isLeft);
    OnRelayChange?.Invoke(this, new RelayChangeEventArgs(RelayBoardOutputRelays.BUMPER, true, isLeft));
  }

  public virtual void TurnOn(bool isLeft)
  {
    RelayBoard.SetOnOutputRelay(RelayBoardOutputRelays.POWER, isLeft);
    OnRelayChange?.Invoke(this, new RelayChangeEventArgs(RelayBoardOutputRelays.POWER, true, isLeft));
    if (isLeft)
    {
      _powerStatusLeft = PinsetterPowerStatus.ON;
    }
    else
    {
      _powerStatusRight = PinsetterPowerStatus.ON;
    }
  }

  public virtual void TurnOff(bool isLeft)
  {
    RelayBoard.SetOffOutputRelay(RelayBoardOutputRelays.POWER, isLeft);
    OnRelayChange?.Invoke(this, new RelayChangeEventArgs(RelayBoardOutputRelays.POWER, false, isLeft));
    if (isLeft)
    {
      _powerStatusLeft = PinsetterPowerStatus.OFF;
    }
    else
    {
      _powerStatusRight = PinsetterPowerStatus.OFF;
    }
  }

  public void TurnLightOn(bool isLeft)
  {
    RelayBoard.SetOnOutputRelay(RelayBoardOutputRelays.LIGHT, isLeft);
  }

  public void TurnLightOff(bool isLeft)
  {
    RelayBoard.SetOffOutputRelay(RelayBoardOutputRelays.LIGHT, isLeft);
  }

  /// <summary>
  /// Unsubscribes, then closes the shared RelayBoard, which ends its read loop for every other user
  /// of the singleton too.
  /// </summary>
  public void Dispose()  
  {
    RelayBoard.OnIoInput -= RelayBoard_OnInputChangeEvent;
    RelayBoard.OnPortEvent -= RelayBoard_OnPortEvent;
    RelayBoard?.Close();
  }

  public abstract void OnFrame(bool isLeft, IPoint p);
  public abstract void Reset(bool isLeft, bool firstBall);

  /// <summary>
  /// Accepts only an 8-byte reply that starts 55 AA 01 03, and bytes 4 to 6 become the version. For
  /// example, 55 AA 01 03 02 04 00 followed by any checksum gives 2.4.0, because the checksum byte
  /// is not verified. Connection errors reach the caller.
  /// </summary>
  static public async Task<Version> GetVersion(int laneNumber)
  {
    try
    {
      byte[] respond = await RelayBoard.SendCommand(laneNumber, RelayBoardCommands.CMD_GET_VERSION, null);
      if (respond == null || respond.Length != 8 || (respond[0] != 0x55 || respond[1] != 0xAA || respond[2] != 0x01 || respond[3] != 0x03))
      {
        return null;
      }
      return new Version(respond[4], respond[5], respond[6]);
    }
    catch (Exception e)
    {
      throw e;
    }
  }

  /// <summary>
  /// Both update calls send data as the packet payload and return the raw reply for the caller to
  /// interpret.
  /// </summary>
  static public async Task<byte[]> StartUpdate(int laneNumber, byte[] data)
  {
    return await RelayBoard.SendCommand(laneNumber, RelayBoardCommands.CMD_UPDATE_START, data);
  }

  static public async Task<byte[]> UpdateNext(int laneNumber, byte[] data)
  {
    return await RelayBoard.SendCommand(laneNumber, RelayBoardCommands.CMD_UPDATE_NEXT, data);
  }

  /// <summary>
  /// Sends CMD_RESET with no data and returns whatever one read produced.
  /// </summary>
  static public async Task<byte[]> Restart(int laneNumber)
  {
    try
    {
      return await RelayBoard.SendCommand(laneNumber, RelayBoardCommands.CMD_RESET, null);
    }
    catch (Exception e)
    {
      throw e;
    }
  }

  /// <summary>
  /// Uses four data bytes in the same layout as RelayBoard's two-sided on-then-off form. An even
  /// laneNumber fills the first relay and delay bytes and an odd one the second; the default of 500
  /// gives a delay byte of 10.
  /// </summary>
  static public async Task<bool> RelayBoardSetRelayOnThenOff(int laneNumber, RelayBoardOutputRelays relay, int onTime = 500)
  {
    byte[] data;
    if (laneNumber % 2 == 0)
    {
      data = new byte[] {(byte)relay,
                         0x00,
                        (byte)(onTime / 50),
                        0x00 };
    }
    else
    {
      data = new byte[] {0x00,
                        (byte)relay,
                        0x00,
                        (byte)(onTime / 50) };
    }
    try
    {
      byte[] respond = await RelayBoard.SendCommand(laneNumber, RelayBoardCommands.CMD_TURN_ON_RELAY, data);
      return IsItAck(RelayBoardCommands.CMD_TURN_ON_RELAY, respond);
    }
    catch (Exception e)
    {
      throw e;
    }
  }

  /// <summary>
  /// These wrappers only choose the relay and on or off; RelayBoardSetRelay builds the data and
  /// checks the ack.
  /// </summary>
  static public async Task<bool> TurnOn(int laneNumber)
  {
    return await RelayBoardSetRelay(laneNumber, RelayBoardOutputRelays.POWER, RelayStatus.ON);
  }

  static public async Task<bool> TurnOff(int laneNumber)
  {
    return await RelayBoardSetRelay(laneNumber, RelayBoardOutputRelays.POWER, RelayStatus.OFF);
  }

  static public async Task<bool> BumperUp(int laneNumber)
  {
    return await RelayBoardSetRelay(laneNumber, RelayBoardOutputRelays.BUMPER, RelayStatus.ON);
  }

  static public async Task<bool> BumperDown(int laneNumber)
  {
    return await RelayBoardSetRelay(laneNumber, RelayBoardOutputRelays.BUMPER, RelayStatus.OFF);
  }

  static public async Task<bool> LightOn(int laneNumber)
  {
    return await RelayBoardSetRelay(laneNumber, RelayBoardOutputRelays.LIGHT, RelayStatus.ON);
  }

  static public async Task<bool> LightOff(int laneNumber)
  {
    return await RelayBoardSetRelay(laneNumber, RelayBoardOutputRelays.LIGHT, RelayStatus.OFF);
  }

  static public async Task<bool> MonitorOn(int laneNumber)
  {
    return await RelayBoardSetRelay(laneNumber, RelayBoardOutputRelays.MONITOR, RelayStatus.ON);
  }

  static public async Task<bool> MonitorOff(int laneNumber)
  {
    return await RelayBoardSetRelay(laneNumber, RelayBoardOutputRelays.MONITOR, RelayStatus.OFF);
  }


  /// <summary>
  /// PS3 shares the PK2 reset; any other unlisted id returns false without contacting the box.
  /// </summary>
  static public async Task<bool> Reset1st(int laneNumber, PinsetterId pinsetter)
  {
    switch (pinsetter)
    {
      case PinsetterId.PS3:
      case PinsetterId.BALL_BOWLER_PK2:
        return await PinSetters.BallBowler.PK2.Reset1st(laneNumber);
      case PinsetterId.BRUNSWICK_GS98:
        return await PinSetters.Brunswick.Gs98.Reset1st(laneNumber);
      case PinsetterId.BRUNSWICK_A2:
        return await PinSetters.Brunswick.A2.Reset1st(laneNumber);
      case PinsetterId.AMF_8270_MP:
        return await PinSetters.AMF.AMF8270MP.Reset1st(laneNumber);
    }
    return false;
  }
  

  /// <summary>
  /// Only PK2, GS98 and A2 have a second-ball reset; every other id, PS3 included, returns false.
  /// </summary>
  static public async Task<bool> Reset2nd(int laneNumber, PinsetterId pinsetter)
  {
    switch (pinsetter)
    {
      case PinsetterId.BALL_BOWLER_PK2:
        return await PinSetters.BallBowler.PK2.Reset2nd(laneNumber);
      case PinsetterId.BRUNSWICK_GS98:
        return await PinSetters.Brunswick.Gs98.Reset2nd(laneNumber);
      case PinsetterId.BRUNSWICK_A2:
        return await PinSetters.Brunswick.A2.Reset2nd(laneNumber);
    }
    return false;
  }

  /// <summary>
  /// Uses two data bytes as in RelayBoard.SetOnOutputRelay: the relay goes in the first byte for an
  /// even laneNumber and in the second for an odd one. ON maps to CMD_TURN_ON_RELAY and any other
  /// status to CMD_TURN_OFF_RELAY.
  /// </summary>
  private static async Task<bool> RelayBoardSetRelay(int laneNumber, RelayBoardOutputRelays relay, RelayStatus status)
  {
    byte[] data;
    if (laneNumber % 2 == 0)
    {
      data = new byte[] {(byte)relay, 0x00 };
    }
    else
    {
      data = new byte[] { 0x00, (byte)relay };
    }
    try
    {
      RelayBoardCommands cmd = (status == RelayStatus.ON) ? RelayBoardCommands.CMD_TURN_ON_RELAY : RelayBoardCommands.CMD_TURN_OFF_RELAY;
      byte[] respond = await RelayBoard.SendCommand(laneNumber, cmd, data);
      return IsItAck(cmd, respond);
    }
    catch (Exception e)
    {
      throw e;
    }
  }

  /// <summary>
  /// A reply counts as an ack when it is at least five bytes long, starts 55 AA, and either has
  /// 0x02 in the command slot or echoes cmd with length 0. A 0x03 in that slot, a different command
  /// or a nonzero length gives false.
  /// </summary>
  protected static bool IsItAck(RelayBoardCommands cmd, byte[] response)
  {
    if (response.Length < 5 ||
        response[0] != 0x55 || response[1] != 0xAA)
    {
      return false;
    }
    if (response[2] == 0x02)//ACK
    {
      return true;
    }
    else if (response[2] == 0x03) //Cmd Error
    {
      return false;
    }
    else
    if (response[2] != (byte)cmd || //Target Command
        response[3] != 0x00) //Packet Length
    {
      return false;
    }
    return true;
  }

}
