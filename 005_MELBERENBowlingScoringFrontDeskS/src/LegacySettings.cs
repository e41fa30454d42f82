/*
 * Root of the legacy settings tree: lane and display flags plus references to nested
 * bowler-interface, pinsetter, appearance, pin-detector, PassMan and ads objects.
 */
using System;

namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public class PassMan
    {
        public string Admin { get; set; }
    }

    public class LegacySettings
    {
        public int Version { get; set; }

        public int LaneNumber { get; set; }

        public bool SeperateApp { get; set; }

        public string LeftLaneIp { get; set; }

        public bool SingleLane { get; set; }

        public bool OnPrimaryScreen { get; set; }

        public bool MiniBowling { get; set; }

        public bool MPH { get; set; }

        public bool EnableFoulLine { get; set; }

        /// <summary>
        /// None of the nested settings objects is created here, so each stays null until assigned.
        /// </summary>
        public LegacyBowlerInterfaceSettings BowlerInterfaceSettings { get; set; }

        public LegacyPinsetterSettings PinsetterSettings { get; set; }

        public LegacyAppearanceSettings AppearanceSettings { get; set; }

        public LegacyPinDetectorSettings PinDetectorSettings { get; set; }

        public PassMan PassMan { get; set; }

        public LegacyAds Ads { get; set; }
    }
}
