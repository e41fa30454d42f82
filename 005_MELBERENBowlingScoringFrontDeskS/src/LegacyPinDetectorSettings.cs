/*
 * Camera and image-processing settings for pin detection, plus the pin area and per-pin
 * coordinates. The one method maps a camera model to a stream URL template.
 */
namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public class LegacyPin
    {
        public int X { get; set; }

        public int Y { get; set; }
    }

    public class LegacyPinDetectorSettings
    {
        public bool UsbWebcam { get; set; }

        public int UsbWebCamIndex { get; set; }

        public string CameraIp { get; set; }

        public LegacyeCameraModel CameraModel { get; set; }

        public bool SeperateCameraPerLane { get; set; }

        public string CameraVideoStreamUrl { get; set; }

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
        /// Not initialised, so it stays null until assigned.
        /// </summary>
        public LegacyPin[] Pins { get; set; }

        /// <summary>
        /// Returns a URL template containing the placeholder ^IP^ for each of two camera models,
        /// and an empty string for any other model. Callers substitute the address and must handle
        /// the empty result.
        /// </summary>
        public static string GetCameraUrl(LegacyeCameraModel cameraModel)
        {
            if (cameraModel == LegacyeCameraModel.DLINK_DLC930L)
            {
                return "http://^IP^/video.cgi";
            }
            else if (cameraModel == LegacyeCameraModel.Shenzhen_HDV_38x38_3MP)
            {
                return "rtsp://admin:@^IP^:554/channel=1&stream=1.sdp?";
            }

            return string.Empty;
        }
    }
}
