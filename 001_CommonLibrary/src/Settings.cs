/*
 * Defines the settings tree for one lane, with Settings as the root holding one group object per
 * area: bowler screen, pinsetter, appearance, pin detector, PassMan and ads. The groups are plain
 * property bags. The one piece of logic, in PinDetectorSettings, maps a camera model to a stream
 * address template.
 */
using System;

namespace CommonLibrary
{
    public class BowlerInterfaceSettings
    {
        public bool ShowVideo { get; set; }
        public bool AllowDoubleLaneOnAMonitor { get; set; }
        public bool AutoSave { get; set; }
        public int LogLevel { get; set; }
        public bool AddNumberOfPlayers{ get; set; }
        public bool ShowNewGameInfo { get; set; }
        public bool AddListOfPlayers { get; set; }
        public bool ShowMaxPossiblePoint{ get; set; }
        public bool ShowHandicap { get; set; }
        public int MaxNumberOfPlayer { get; set; }
        public int MaxHandicap { get; set; }
        public bool IsFrontDeskAvailable { get; set; }
        public bool IsBowlerConsoleAvailable { get; set; }
        public bool IsShowWinnerForm { get; set; }
        public string WelcomePageUrl { get; set; }
        public string WebHostIpAddress { get; set; }

       
        public eOnStartShow ShowOnStart { get; set; }
    }

    public class Ads
    {
        public bool ShowAd { get; set; }
        public bool ShowAdOnPindication { get; set; }
    }

    public class IoBoardSettings
    {
        public bool IsOverIp { get; set; }
        public string ComPortName { get; set; }
        public int DelayAfterTrigToResetInPracticeMode { get; set; }
    }

    public class PinsetterSettings
    {
        public PinsetterCom Interface { get; set; }
        public IoBoardSettings IoBoardSettings { get; set; }
        public PinsetterId PinsetterId { get; set; }
        public bool IsNeedCamera { get; set; }
        public string PinsetterDebugMagic { get; set; }
    }

    /// <summary>
    /// Has no members, so it adds nothing but its own presence under Settings.
    /// </summary>
    public class AppearanceSettings
    {
    }

    /// <summary>
    /// A single integer coordinate pair, used as the element type of PinDetectorSettings.Pins.
    /// </summary>
    public  class Pin
    {
        public int X { get; set; }
        public int Y { get; set; }
    }

    public class PinDetectorSettings
    {
        public bool UsbWebcam { get; set; }
        public int UsbWebCamIndex { get; set; }
        public string CameraIp { get; set; }
        public eCameraModel CameraModel { get; set; }
        public bool SeperateCameraPerLane { get; set; }
        public string CameraVideoStreamUrl { get; set; }

        /// <summary>
        /// These image-processing and area values are plain integers with no range checks here, so
        /// any bounds must be enforced where they are read.
        /// </summary>
        public int TrigDelay { get; set; }
        public int BlurFactor { get; set; }
        public int ThresholdFactor { get; set; }
        public int ErosionFactor { get; set; }
        public int DilationFactor { get; set; }
        public int PinAreaX { get; set; }
        public int PinAreaY { get; set; }
        public int PinAreaWidth { get; set; }
        public int PinAreaHeight { get; set; }
        public int PinWidth { get; set; }
        public int PinHeight { get; set; }
        /// <summary>
        /// Nothing here initializes the array, so it is null until it is set or filled by
        /// deserialization.
        /// </summary>
        public Pin[] Pins { get; set; }

        /// <summary>
        /// Static, so it reads neither CameraIp nor CameraModel from an instance. The result still
        /// holds the ^IP^ marker, because no address substitution happens in this method.
        /// </summary>
        public static string GetCameraUrl(eCameraModel cameraModel)
        {
            if (cameraModel == eCameraModel.DLINK_DLC930L)
            {
                return "http://^IP^/video.cgi";
            }
            else if (cameraModel == eCameraModel.Shenzhen_HDV_38x38_3MP)
            {
                return "rtsp://admin:@^IP^:554/channel=1&stream=1.sdp?";
            }
            else
            {
                // Any model without a branch falls through to here, so an empty string means no
                // template is known for that model.
                return string.Empty;
            }
        }
    }

    public class PassMan
    {
        public string Admin { get; set; }
    }

    public class Settings
    {        
        public int Version { get; set; }
        public int LaneNumber { get; set; }
        public bool SeperateApp { get; set; }
        public string LeftLaneIp { get; set; }
     
        public bool SingleLane { get; set; }
        public bool OnPrimaryScreen { get; set; }
        public bool MiniBowling  { get; set; }
        public bool MPH { get; set; }
        public bool ShowBallSpeed { get; set; }
        public bool EnableFoulLine { get; set; }

        /// <summary>
        /// None of these group properties has an initializer, so each stays null unless it is
        /// assigned or present in the loaded data; readers should check before using them.
        /// </summary>
        public BowlerInterfaceSettings BowlerInterfaceSettings { get; set; }
        public PinsetterSettings PinsetterSettings { get; set; }
        public AppearanceSettings AppearanceSettings { get; set; }
        public PinDetectorSettings PinDetectorSettings { get; set; }
        public PassMan PassMan { get; set; }
        public Ads Ads { get; set; }
    }
}
