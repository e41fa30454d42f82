/*
 * Holds the small enums and delegates shared between the pinsetter classes and the GPIO board. The
 * board-side types give the numeric codes carried in packets: pinsetter model identifiers, command
 * codes, input indices, LED names and relay output bits.
 */
using CommonLibrary;
using GpioBoard;

namespace PinSetters
{
    public enum RelayStatus
    {
        OFF,
        ON,
    }
}

namespace GpioBoard
{
    /// <summary>
    /// Signature for port status reports; Gs98 sends its init packet when isError is false.
    /// </summary>
    public delegate void RelayBoardPortEvent(object sender, bool isError);

    public delegate void RelayBoardNewPacket(object sender, RelayBoardEvent e);

    /// <summary>
    /// Numeric model identifier passed to InitPinsetter; Gs98 sends BRUNSWICK_GS98.
    /// </summary>
    public enum PinsetterModel
    {
        RELAY_BASE = 0x00,
        BRUNSWICK_GS98 = 0x01,
        BRUNSWICK_GSX = 0x02,
    }

    /// <summary>
    /// Command codes carried in board packets. Gs98 sends CMD_PINSETTER_RESET and also passes it to
    /// IsItAck when checking a reply. CMD_PINSETTER_NEW_POINT marks incoming pin results.
    /// </summary>
    public enum RelayBoardCommands
    {
        CMD_RESET = 0x00,
        CMD_GET_VERSION = 0x01,
        CMD_ACK = 0x02,
        CMD_NACK = 0x03,

        // commandos de control de relay, no tiene CMD_ACK de respuesta
        CMD_TURN_ON_RELAY = 0x10,
        CMD_TURN_OFF_RELAY = 0x11,
        CMD_TURN_ON_LEFT_RELAY = 0x12,
        CMD_TURN_ON_RIGHT_RELAY = 0x13,

        // commandos de control  de IO, no tiene CMD_ACK de respuesta
        CMD_READ_INPUT = 0x20,
        CMD_READ_INPUT_CHANGED = 0x21,


        CMD_READ_485 = 0x30,
        CMD_SEND_485 = 0x31,

        // commandos de control  de IO, no tiene CMD_ACK de respuesta
        CMD_TURN_ON_LED = 0x40,
        CMD_TURN_OFF_LED = 0x41,
        CMD_BLINK_LED = 0x42,

        CMD_PINSETTER_INIT = 0x50,

        CMD_PINSETTER_RESET = 0x51,
        CMD_PINSETTER_GUTTER = 0x52,
        CMD_PINSETTER_TURN_ON = 0x53,
        CMD_PINSETTER_TURN_OFF = 0x54,
        CMD_PINSETTER_BALL_TRIG = 0x55,
        CMD_PINSETTER_NEW_POINT = 0x56,


        CMD_PINSETTER_BUMPER_UP = 0x57,
        CMD_PINSETTER_BUMPER_DOWN = 0x58,
        CMD_PINSETTER_BUMPER_EMERGENCY_UP = 0x59,
        CMD_PINSETTER_BUMPER_EMERGENCY_DOWN = 0x5A,

        CMD_PINSETTER_SET_SPECIFIC_PINS = 0x5B,
        CMD_PINSETTER_ERROR = 0x5C,

        CMD_GET_SETTINGS = 0x60,
        CMD_SET_SETTINGS = 0x61,
        CMD_GET_RND = 0x62,
        CMD_SET_KEY = 0x63,    
        CMD_UPDATE_START = 0xE0,
        CMD_UPDATE_NEXT = 0xE1,
        CMD_UPDATE_FINISH = 0xE2,

        CMD_DEBUG_RX_485 = 0xF0,
        CMD_DEBUG_TX_485 = 0xF1,

        CMD_UNKNOWN=0XFF
    }

    public enum RelayBoardInputs
    {
        TRIG = 0x00,
        ERR = 0x01,
    }

    public enum RelayBoardLeds
    {
        Video, Camera, LAN, Ball_Speed, Pinsetter, Stand
    }

    /// <summary>
    /// Each output is a distinct single bit, from 0x01 to 0x20, so values can be OR-ed into a mask
    /// without overlap; NONE is the empty mask.
    /// </summary>
    public enum RelayBoardOutputRelays
    {
        NONE = 0x00,
        STRIKE = 0x01,
        CYCLE = 0x02,
        BUMPER = 0x04,
        POWER = 0x08,
        LIGHT = 0x10,
        MONITOR = 0x20,
    }
}
