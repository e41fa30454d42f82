/*
 * Firmware update progress: a finished flag plus Progress counted against Max.
 */
using System;

namespace GpioBoard;

public class RelayBoardFirmwareUpdateEventArgs
{
    public bool IsFinished { get; set; }
    public int Max { get; set; }
    public int Progress { get; set; }
}
