/*
 * Enumerations used by the network models; several use ASCII character codes as their values, so
 * each of those members maps to a one-letter code.
 */
using System;

namespace Network
{
    /// <summary>
    /// Members take implicit values 0 through 4 in declaration order, so reordering them changes
    /// their numbers.
    /// </summary>
    public enum ErrorCode : int
    {
        CAMERA_DISCONNECT,
        OTHER_LANE_DISCONNECT,
        RELAY_BOX_DISCONNECT,
        SETTING_FILE_ERROR,
        PINSETTER_ERROR,
    }
}

namespace Network.Models
{
    public enum NetworkAfterClosingGameShow : int
    {
        ScreenSaver,
        ShowWebPage,
        ShowAdSlideshow,
        ShowAdVideos,
        ScoreSheet
    }

    public enum NetworkBowlerHand
    {
        /// <summary>
        /// Each value is the character's code, e.g. Right is 'R' = 82.
        /// </summary>
        Right = 'R',
        Left = 'L',
        Mechanical = 'M',
        Both = 'B',
        Unknown = ' ' //SPACE
    }

    public enum NetworkBowlerStatus : int
    {
        Vacant = 'V',
        Absentee = 'A',
        Pacer = 'P',
        Substitute = 'S',
        /// <summary>
        /// Normal is the space code 32, the same number as NetworkBowlerHand.Unknown.
        /// </summary>
        Normal = (byte)' '
    }

    public enum NetworkLimitType : int
    {
        NormalLimited,
        EndOfCurrentGame,
        EndOfCurrentSession,
        EndOfCurrentPlayer,
        Unlimited
    }

    public enum NetworkTeamStatus
    {
        //BYE, FORFEIT OR NORMAL
        Forfeit = 'F',
        Bye = 'B',
        Normal = (byte)' '
    }

    [Flags]
    public enum ShowAnimations : ushort
    {
        Miss = 1,
        Strike = 2,
        Spare = 4,
        All = ushort.MaxValue
    }

    public enum NetworkMouseButton
    {
        /// <summary>
        /// Apart from MOUSEEVENTF_NO, the values match the Win32 mouse_event flags of the same
        /// names.
        /// </summary>
        MOUSEEVENTF_NO = 0x0000,
        MOUSEEVENTF_LEFTDOWN = 0x0002,
        MOUSEEVENTF_LEFTUP = 0x0004,
        MOUSEEVENTF_RIGHTDOWN = 0x0008,
        MOUSEEVENTF_RIGHTUP = 0x0010,
    }
}
