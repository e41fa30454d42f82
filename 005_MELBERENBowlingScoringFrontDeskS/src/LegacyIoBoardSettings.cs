/*
 * Holds the I/O board connection choice, serial port name and a reset delay.
 */
namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public class LegacyIoBoardSettings
    {
        public bool IsOverIp { get; set; }

        public string ComPortName { get; set; }

        public int DelayAfterTrigToResetInPracticeMode { get; set; }
    }
}
