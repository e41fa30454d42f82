/*
 * Pinsetter configuration with interface kind, nested I/O board settings, pinsetter id, camera
 * flag and PinsetterDebugMagic, and no logic.
 */
namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public class LegacyPinsetterSettings
    {
        public LegacyPinsetterCom Interface { get; set; }

        public LegacyIoBoardSettings IoBoardSettings { get; set; }

        public LegacyPinsetterId PinsetterId { get; set; }

        public bool IsNeedCamera { get; set; }

        public string PinsetterDebugMagic { get; set; }
    }
}
