/*
 * Reads a key=value text file from the parent of the application base directory and fills the
 * lane, front-desk, bowler-console, pinsetter, camera and start-screen settings. Each property
 * keeps its initial value when its line is absent or not recognised. Load returns false without
 * changing anything when the file does not exist, and true otherwise, even if no line matched.
 */
using System;
using System.IO;

namespace CommonLibrary
{
    public class BasicSettingsFileModel
    {

        public bool IsFrontDeskAvailable { get; set; }
        public bool IsBowlerConsole { get; set; }
        public int LaneNumber { get; set; } = 1;
        public PinsetterId Pinsetter { get; set; } = PinsetterId.BALL_BOWLER_PK2;
        public eCameraModel CameraModel { get; set; } = eCameraModel.DLINK_DLC930L;
        public bool IsSeperateCameraPerLane { get; set; } = false;
        public eOnStartShow OnStartShow { get; set; } = eOnStartShow.SCREEN_SAVER_VIDEOS;

        public bool Load()
        {
            // The path is the base directory plus "/../", so the file sits one folder up; it is
            // opened only when File.Exists finds it.
            string file = AppDomain.CurrentDomain.BaseDirectory + @"/../BasicSettings.txt";

            if (File.Exists(file))
            {
                using (StreamReader sr = new StreamReader(file))
                {
                    while (!sr.EndOfStream)
                    {
                        // Only the first two parts of the split are used, so in "a=b=c" the value
                        // is "b" and "c" is dropped.
                        string[] split = sr.ReadLine().Split('=');

                        if (split.Length >= 2)
                        {
                            // Lines without "=", or with an empty key or empty value, are skipped
                            // without any error.
                            if (!string.IsNullOrEmpty(split[0]) && !string.IsNullOrEmpty(split[1]))
                            {
                                // Keys are lower-cased, trimmed and matched with Contains in the
                                // order below, so "LaneNumber" and "mylanenumber" both take the
                                // first branch, and a key holding two of the names takes the
                                // earlier one.
                                string key = split[0].ToLower().Trim();

                                if (key.Contains("lanenumber"))
                                {
                                    int id = 1;

                                    // int.TryParse accepts surrounding spaces, so "LaneNumber = 5"
                                    // gives 5; an unparsable value leaves LaneNumber as it was.
                                    if (int.TryParse(split[1], out id))
                                    {
                                        LaneNumber = id;
                                    }
                                }
                                else if (key.Contains("frontdesk"))
                                {
                                    // Like the other yes/no keys, the value is compared in lower
                                    // case. Any other value explicitly sets it to false.
                                    string isFrontDesk = split[1].ToLower();
                                    // The value is not trimmed, so "FrontDesk = yes" compares "
                                    // yes" and sets false.
                                    if (isFrontDesk == "1" || isFrontDesk == "y" || isFrontDesk == "yes" || isFrontDesk == "true")
                                    {
                                        IsFrontDeskAvailable = true;
                                    }
                                    else
                                    {
                                        IsFrontDeskAvailable = false;
                                    }
                                }
                                else if (key.Contains("pinsetter"))
                                {
                                    string pinsetterValue = split[1].ToLower();
                                    // A number is accepted only if it is a defined PinsetterId;
                                    // otherwise the text is matched by substring, and text
                                    // matching no branch leaves Pinsetter unchanged.
                                    if (int.TryParse(pinsetterValue, out int temp_id) && Enum.IsDefined(typeof(PinsetterId), temp_id))
                                    {
                                        Pinsetter = (PinsetterId)temp_id;
                                    }
                                    else
                                    {
                                        // Branches are tried in order, so text containing both
                                        // "pk2" and "8270" selects BALL_BOWLER_PK2.
                                        if (pinsetterValue.Contains("ball bowler") || pinsetterValue.Contains("ballbowler") || pinsetterValue.Contains("pk2"))
                                        {
                                            Pinsetter = PinsetterId.BALL_BOWLER_PK2;
                                        }
                                        else if (pinsetterValue == "brunswick.a2" || pinsetterValue == "brunswick a2" || pinsetterValue == "a2")
                                        {
                                            Pinsetter = PinsetterId.BRUNSWICK_A2;
                                        }
                                        else if (pinsetterValue.Contains("8270") || pinsetterValue.Contains("82-70"))
                                        {
                                            // Text naming 8270 without "mp" or "up" leaves
                                            // Pinsetter unchanged.
                                            if (pinsetterValue.Contains("mp") || pinsetterValue.Contains("up"))
                                            {
                                                Pinsetter = PinsetterId.AMF_8270_MP;
                                            }
                                        }
                                        else if (pinsetterValue.Contains("8292") || pinsetterValue.Contains("82-92"))
                                        {
                                            Pinsetter = PinsetterId.AMF_8290_XL;
                                        }
                                        else if (pinsetterValue.Contains("gs98") || pinsetterValue.Contains("gs 98") || pinsetterValue.Contains("gs-98"))
                                        {
                                            Pinsetter = PinsetterId.BRUNSWICK_GS98;
                                        }
                                        else if (pinsetterValue.Contains("gsx"))
                                        {
                                            Pinsetter = PinsetterId.BRUNSWICK_GSX;
                                        }
                                    }
                                }
                                else if (key.Contains("bowlerconsole"))
                                {
                                    String isBowlerConsole = split[1].ToLower();

                                    // Unlike the front-desk key, only "yes", "true" or "y" are
                                    // recognised ("1" is not), and any other value leaves
                                    // IsBowlerConsole as it was instead of setting it false.
                                    if (isBowlerConsole == "yes" || isBowlerConsole == "true" || isBowlerConsole == "y")
                                    {
                                        IsBowlerConsole = true;
                                    }
                                }
                                else if (key.Contains("cameramodel"))
                                {
                                    // Same scheme as the pinsetter: a defined numeric id first,
                                    // then a substring match, otherwise the model is left
                                    // unchanged.
                                    if (int.TryParse(split[1], out int temp_id) && Enum.IsDefined(typeof(eCameraModel), temp_id))
                                    {
                                        CameraModel = (eCameraModel)temp_id;
                                    }
                                    else
                                    {
                                        string temp_model = split[1].ToLower();
                                        if (temp_model.Contains("930l")) { CameraModel = eCameraModel.DLINK_DLC930L; }
                                        else if (temp_model.Contains("38x38 3mp")) { CameraModel = eCameraModel.Shenzhen_HDV_38x38_3MP; }
                                    }
                                }
                                else if (key.Contains("cameraperlane"))
                                {
                                    String seperateCamPerLane = split[1].ToLower();

                                    // Follows the bowler-console rule: a recognised yes sets true,
                                    // and anything else leaves the flag unchanged.
                                    if (seperateCamPerLane == "yes" || seperateCamPerLane == "true" || seperateCamPerLane == "y")
                                    {
                                        IsSeperateCameraPerLane = true;
                                    }
                                }
                                else if (key.Contains("showafterstart"))
                                {
                                    // Only a number that is a defined eOnStartShow member is
                                    // applied; names are not recognised.
                                    if (int.TryParse(split[1], out int temp_id))
                                    {
                                        if (Enum.IsDefined(typeof(eOnStartShow), temp_id)) { OnStartShow = (eOnStartShow)temp_id; }
                                    }
                                }
                            }
                        }
                    }
                }

                // True means only that the file existed and was read through.
                return true;
            }

            return false;
        }
    }
}
