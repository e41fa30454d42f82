/*
 * Loads, creates, upgrades and saves one shared application settings object kept as indented JSON
 * in settings.json beside the executable. The first read of Instance builds the object and runs
 * Initial, which deserializes the file or, when it is missing, unreadable or null, builds defaults
 * from BasicSettingsFileModel and writes them out at once. A file whose Version differs from
 * LastVersion runs through Migrate, where each step raises the version by one, changes some fields
 * and saves, so any older file steps forward to the current version. Other code reads Settings,
 * replaces it with UpdateSettings and persists it with Save.
 */
using System;
using System.IO;
using CommonLibrary.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CommonLibrary
{
    public class SettingManager
    {
        /// <summary>
        /// Built only by the Instance getter, which also runs Initial, so every instance reached
        /// from outside already has setFile set.
        /// </summary>
        private static SettingManager _instance = null;

        private string setFile;

        /// <summary>
        /// Backing field for Settings. Reads and writes of the property lock on _lock, but fields
        /// changed inside the object by the migration steps are not covered by that lock.
        /// </summary>
        private Settings _settings;
        public Settings Settings
        {
            get { lock (_lock) { return _settings; } }
            private set { lock (_lock) { _settings = value; } }
        }

        /// <summary>
        /// The version that new defaults are stamped with and that Migrate brings older files up
        /// to. Raising it needs a matching MigrateToVn step in Migrate.
        /// </summary>
        private readonly int LastVersion = 9;


        private SettingManager(){}
        private object _lock = new object();
        public static SettingManager Instance { 
            get
            {
                if (_instance == null)
                { 
                    _instance = new SettingManager();

                    _instance.Initial();
                }

                return _instance; 
            }
        }

        /// <summary>
        /// Only clears the in-memory object. A later Save then serializes null, and the next
        /// Initial loads that null and replaces it with defaults.
        /// </summary>
        public void Dispose() { 
            this.Settings = null;
        }

        public void Save()
        {
            SaveSettings(setFile);

        }

        /// <summary>
        /// Replaces the object in memory only. The file changes only when Save is called.
        /// </summary>
        public void UpdateSettings(Settings newSet)
        {
            this.Settings = newSet;

        }

        private void Initial()
        {
            // The path is fixed here once, and Save and every migration step write back to it.
            setFile = AppDomain.CurrentDomain.BaseDirectory + "/settings.json";
            var basicSettingsFileModel = new BasicSettingsFileModel();
            basicSettingsFileModel.Load();

            if (File.Exists(setFile))
            {
                try
                {
                    this.Settings = LoadSettings(setFile);
                    // A file holding the JSON literal null deserializes to null. The defaults
                    // written then carry LastVersion, so the migration check below finds nothing
                    // to do.
                    if(this.Settings == null)
                    {
                        Logger.Instance.AddError("SettingManager", "LoadSettings returns null", "Initial", 241);
                        LoadBasicSettingsAndSave(basicSettingsFileModel);
                    }

                    // Any mismatch calls Migrate, but its steps only run for lower versions, so a
                    // file with a version above LastVersion is left unchanged.
                    if (this.Settings.Version != LastVersion)
                    {
                        Migrate(basicSettingsFileModel);
                    }
                    Logger.Instance.AddDebug("SettingManager", "LoadSettings: " + JsonConvert.SerializeObject(Settings, Formatting.None), "Initial", 252);
                }
                catch (Exception ex)
                {
                    Logger.Instance.AddError("SettingManager", "Catch on LoadSettings:" + ex.Message, "Initial", 256);
                    LoadBasicSettingsAndSave(basicSettingsFileModel);
                }
            }
            else
            {
                Logger.Instance.AddError("SettingManager", "Load Basic settings", "Initial", 263);
                LoadBasicSettingsAndSave(basicSettingsFileModel);
                Logger.Instance.AddDebug("SettingManager", "LoadSettings: " + JsonConvert.SerializeObject(Settings, Formatting.None), "Initial", 267);
            }


            

        }

        private void LoadBasicSettingsAndSave(BasicSettingsFileModel basicSettings)
        {
            SetBasicSettings(basicSettings);
            SaveSettings(setFile);
        }
        /// <summary>
        /// Reads the whole file as text and lets Json.NET map it onto Settings. Properties missing
        /// from older files keep their default values, which the migration steps then fill in.
        /// </summary>
        private Settings LoadSettings(string setFile)
        {
            using (StreamReader reader = new StreamReader(setFile))
            {
                string fileText = reader.ReadToEnd();

                reader.Close();
                reader.Dispose();

                return JsonConvert.DeserializeObject<Settings>(fileText);
            }
        }


        private void SetBasicSettings(BasicSettingsFileModel basicSettings)
        {

            string ip = basicSettings.LaneNumber % 2 == 0 ? $"192.168.0.{basicSettings.LaneNumber - 1 + 10}" : "127.0.0.1";
            int camNum;
            // With a shared camera, two neighbouring lanes map to the same number through integer
            // division: lanes 1 and 2 give 71, and lanes 3 and 4 give 72. With one camera per
            // lane, lane 3 gives 73. The same formula is repeated in MigrateToV6.
            if (!basicSettings.IsSeperateCameraPerLane)
            {
                camNum = 71 + (basicSettings.LaneNumber - 1) / 2;
            }
            else
            {
                camNum = 71 + (basicSettings.LaneNumber - 1);
            }
            // Replaces the whole object through the locked setter. Only the lane number,
            // pinsetter, camera model, front desk, bowler console and start screen choices come
            // from the basic settings file, and every other value is fixed.
            this.Settings = new Settings
            {
                Version = LastVersion,
                LaneNumber = basicSettings.LaneNumber,
                LeftLaneIp = ip,
                SeperateApp = true, //one app is responsible for all 16 lanes
                SingleLane = false, //this app is responsible for one lane only
                OnPrimaryScreen = true,//on all 16 lane mode this must be false to load app on secondary monitor
                MiniBowling = true,
                MPH = true,
                EnableFoulLine = false,
                ShowBallSpeed = false,
                BowlerInterfaceSettings = new BowlerInterfaceSettings()
                {
                    ShowVideo = true, //on non-mchine lane it can be false
                    AllowDoubleLaneOnAMonitor = false, //Not supported
                    AutoSave = false,
                    LogLevel = eLogLevel.INFO,
                    ShowNewGameInfo = !basicSettings.IsFrontDeskAvailable,
                    AddNumberOfPlayers = false,
                    AddListOfPlayers = true,
                    ShowMaxPossiblePoint = false,
                    ShowHandicap = true,
                    MaxNumberOfPlayer = 9,
                    MaxHandicap = 300,
                    IsFrontDeskAvailable = basicSettings.IsFrontDeskAvailable,
                    IsBowlerConsoleAvailable = basicSettings.IsBowlerConsole,
                    IsShowWinnerForm = true,
                    WelcomePageUrl = "",
                    ShowOnStart = basicSettings.OnStartShow
                },
                Ads = new Ads()
                {
                    ShowAd = false,//not fully supported
                    ShowAdOnPindication = true//not supported
                },
                PinsetterSettings = new PinsetterSettings()
                {
                    IsNeedCamera = IsNeedCamera(basicSettings.Pinsetter),
                    Interface = PinsetterCom.IO,
                    PinsetterId = basicSettings.Pinsetter,
                    IoBoardSettings = new IoBoardSettings()
                    {
                        IsOverIp = true,//except Japan lanes IoBoard is connected over network, TCPIP
                        ComPortName = "COM1",
                        DelayAfterTrigToResetInPracticeMode = 5000
                    }
                },
                AppearanceSettings = new AppearanceSettings()
                {

                },

                PinDetectorSettings = new PinDetectorSettings()
                {
                    UsbWebcam = false,
                    UsbWebCamIndex = 0,
                    CameraIp = $"192.168.0.{camNum}",
                    CameraModel = basicSettings.CameraModel,
                    SeperateCameraPerLane = basicSettings.IsSeperateCameraPerLane, //Every lane has its own camera
                    CameraVideoStreamUrl = string.Empty,
                    TrigDelay = 0,
                    BlurFactor = 9,
                    ThresholdFactor = 125,
                    DilationFactor = 2,
                    ErosionFactor = 2,
                    PinAreaX = 0, //these should be zero for xyPlane
                    PinAreaY = 0,
                    PinAreaHeight = 0,
                    PinAreaWidth = 0,
                    PinHeight = 10,
                    PinWidth = 10,
                    Pins = new Pin[]
                    {
                        new Pin{X = 10, Y =10},
                        new Pin{X = 30, Y =10},
                        new Pin{X = 50, Y =10},
                        new Pin{X = 70, Y =10},
                        new Pin{X = 90, Y =10},
                        new Pin{X = 110, Y =10},
                        new Pin{X = 130, Y =10},
                        new Pin{X = 150, Y =10},
                        new Pin{X = 170, Y =10},
                        new Pin{X = 190, Y =10}
                    }
                },
                PassMan = new PassMan()
                {
                    Admin = "ADMIN_PASSWORD_HASH_PLACEHOLDER"
                }
            };
        }

        /// <summary>
        /// Serializes whatever Settings currently holds, null included, and overwrites the file
        /// completely.
        /// </summary>
        private void SaveSettings(string setFile)
        {
            string serializeObject = JsonConvert.SerializeObject(Settings, Formatting.Indented);
            using (StreamWriter writer = new StreamWriter(setFile))
            {
                writer.Write(serializeObject);
                writer.Flush();
                writer.Close();
            }


        }

        private void Migrate(BasicSettingsFileModel basicSettings)
        {
            // Read before the first step saves, because the saved file drops the old pin lists.
            string oldFileText = File.ReadAllText(setFile);
            // The checks are independent and run in rising order. Each step sets Version one
            // higher before the next check, so a version 5 file runs steps 6 through 9 in turn.
            if (Settings.Version < 2)
            {
                MigrateToV2(basicSettings);
            }
            if (Settings.Version < 3)
            {
                MigrateToV3(oldFileText);
            }
            if (Settings.Version < 4)
            {
                MigrateToV4();
            }
            if (Settings.Version < 5)
            {
                MigrateToV5();
            }
            if (Settings.Version < 6)
            {
                MigrateToV6(basicSettings);
            }
            if(Settings.Version < 7)
            {
                MigrateToV7();
            }
            if (Settings.Version < 8)
            {
                MigrateToV8();
            }
            if (Settings.Version < 9)
            {
                MigrateToV9();
            }

        }

        /// <summary>
        /// Like every step, it sets the new version number first and then saves, so the file
        /// records each finished step.
        /// </summary>
        private void MigrateToV2(BasicSettingsFileModel basicSettings)
        {
            Settings.Version = 2;
            Settings.BowlerInterfaceSettings.IsShowWinnerForm = true;
            Settings.BowlerInterfaceSettings.IsBowlerConsoleAvailable = basicSettings.IsBowlerConsole;
            Save();

        }
        private void MigrateToV3(string oldFileText)
        {
            // Acts only when the typed object has no Pins array and the file exists. Otherwise
            // Version stays below 3, which does not stop the later steps, because MigrateToV4 sets
            // it to 4 anyway.
            if(Settings.PinDetectorSettings.Pins == null && File.Exists(setFile))
            {
                // Reads the file as it was loaded, as untyped JSON, to reach LeftPins and RightPins
                // under PinDetectorSettings.
                dynamic deserializedValues = JsonConvert.DeserializeObject(oldFileText);


                Settings.PinDetectorSettings.Pins = new Pin[]
                {
                    new Pin{X = 10, Y =10},
                    new Pin{X = 30, Y =10},
                    new Pin{X = 50, Y =10},
                    new Pin{X = 70, Y =10},
                    new Pin{X = 90, Y =10},
                    new Pin{X = 110, Y =10},
                    new Pin{X = 130, Y =10},
                    new Pin{X = 150, Y =10},
                    new Pin{X = 170, Y =10},
                    new Pin{X = 190, Y =10}
                };

                // Old entries are copied in file order over the ten defaults, starting at index 0.
                // Any defaults past the copied count stay in place.
                int numberOfPins = 0;
                // Odd lanes take the old LeftPins list and even lanes take RightPins. For example,
                // lane 7 reads LeftPins and lane 8 reads RightPins.
                if (Settings.LaneNumber % 2 == 1 && deserializedValues.PinDetectorSettings.LeftPins != null)
                {
                    foreach(var settingsLeftPin in deserializedValues.PinDetectorSettings.LeftPins)
                    {
                        // Each untyped JSON element is converted to a Pin through JObject, so
                        // elements must be JSON objects.
                        Settings.PinDetectorSettings.Pins[numberOfPins++] = ((JObject)settingsLeftPin).ToObject<Pin>();
                    }
                }
                else if (Settings.LaneNumber % 2 == 0 && deserializedValues.PinDetectorSettings.RightPins != null)
                {
                    foreach (var settingsRightPin in deserializedValues.PinDetectorSettings.RightPins)
                    {
                        Settings.PinDetectorSettings.Pins[numberOfPins++] = ((JObject)settingsRightPin).ToObject<Pin>();
                    }
                }

                Settings.Version = 3;
                Save();
            }

        }
        private void MigrateToV4()
        {
            Settings.Version = 4;
            Settings.MiniBowling = true;
            Settings.MPH = true;
            Save();

        }
        /// <summary>
        /// Only stamps version 5 and saves. No field changes here.
        /// </summary>
        private void MigrateToV5()
        {
            Settings.Version = 5;
            Save();

        }
        /// <summary>
        /// Recomputes the camera address with the same lane formula as SetBasicSettings. The
        /// camera-per-lane flag comes from the basic settings file, but the lane number comes from
        /// the loaded settings.
        /// </summary>
        private void MigrateToV6(BasicSettingsFileModel basicSettings)
        {
            Settings.Version = 6;

            int camNum;
            if (!basicSettings.IsSeperateCameraPerLane)
            {
                camNum = 71 + (Settings.LaneNumber - 1) / 2;
            }
            else
            {
                camNum = 71 + (Settings.LaneNumber - 1);
            }


            Settings.PinDetectorSettings.CameraIp = $"192.168.0.{camNum}";
            Settings.PinDetectorSettings.CameraModel = basicSettings.CameraModel;
            Settings.PinDetectorSettings.CameraVideoStreamUrl = "";

            Save();
        }

        /// <summary>
        /// Sets the start screen to screen saver videos even when the basic settings file names a
        /// different ShowOnStart choice.
        /// </summary>
        private void MigrateToV7()
        {
            Settings.Version = 7;

            Settings.BowlerInterfaceSettings.ShowOnStart = eOnStartShow.SCREEN_SAVER_VIDEOS;
            Save();
        }

        private void MigrateToV8()
        {
            Settings.Version = 8;

            Settings.EnableFoulLine = false;
            Save();
        }

        private void MigrateToV9()
        {
            Settings.Version = 9;

            Settings.ShowBallSpeed = false;
            Save();
        }
        /// <summary>
        /// Returns true only for the three listed pinsetter ids. All other ids, including any added
        /// to the enum later, report that no camera is needed.
        /// </summary>
        private bool IsNeedCamera(PinsetterId pinsetter)
        {
            switch (pinsetter)
            {
                case PinsetterId.BALL_BOWLER_PK2:
                case PinsetterId.AMF_8270_MP:
                case PinsetterId.AMF_8290_XL:
                    return true;
                default:
                    return false;
            }
        }
    }
}
