/*
 * Defines the operator settings saved as JSON next to the executable, and a singleton manager that
 * owns them. The first read of Instance builds the manager and runs Initial. Initial loads the
 * file, or rebuilds defaults when the file is missing, unreadable or parses to null, and runs
 * Migration when the stored Version differs from LastVersion. Migration and the default path both
 * write the file back through SaveSettings, which callers can also use after they change Settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace CommonLibrary;

public class LaneSettings
{
    public string IP { get; set; }
    public int Port { get; set; }
    public bool ForceUseApi { get; set; }
}

/// <summary>
/// One rule row pairing a bowler count with a frames-left value. The default table maps 1 to 9
/// bowlers to values from 1 to 4.
/// </summary>
public class AutoExtendModel
{
    public int Bowlers { get; set; }
    public int FramesLeft { get; set; }
}

public class AutoExtend
{
    public bool IsEnable { get; set; }
    public int MinutesBeforeTimeFinished { get; set; }
    public List<AutoExtendModel> Conditions { get; set; }
}

public class OperatorSettings
{
    public int Version { get; set; }
    public List<LaneSettings> Lanes { get; set; }
    public string AdminPass { get; set; }
    public PinsetterId PinsetterId { get; set; }
    public bool EnableAnnouncement { get; set; }
    public AutoExtend AutoExtend { get; set; }
    public bool UseSsh { get; set; }
    public ReceiptPrint ReceiptPrint { get; set; }
}

public class OperatorSettingsManager
{
    /// <summary>
    /// Replaced with a new object whenever defaults are rebuilt, so a reference taken earlier stops
    /// matching what is saved.
    /// </summary>
    public OperatorSettings Settings { get; private set; }

    /// <summary>
    /// The version that SetBasicSettings writes and that Migration moves older files up to.
    /// </summary>
    private readonly int LastVersion = 5;
    /// <summary>
    /// The settings file sits in the application base directory.
    /// </summary>
    private readonly string _setFileName = AppDomain.CurrentDomain.BaseDirectory + "/OperatorSettings.json";

    private static OperatorSettingsManager _instance;

    private OperatorSettingsManager()
    {
    }

    /// <summary>
    /// Builds the manager and loads settings on the first access; later reads return the same
    /// object.
    /// </summary>
    public static OperatorSettingsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new OperatorSettingsManager();
                _instance.Initial();
            }

            return _instance;
        }
    }

    private void Migration()
    {
        // Each step upgrades one version and saves, and the loaded values are kept. For example, a
        // version 3 file runs only the version 4 and 5 steps.
        if (Settings.Version < 3)
        {
            Settings.Version = 3;
            Settings.EnableAnnouncement = true;
            SaveSettings();
        }

        if (Settings.Version < 4)
        {
            Settings.Version = 4;

            // Uses the same default table as SetBasicSettings.
            Settings.AutoExtend = new AutoExtend()
            {
                IsEnable = false,
                MinutesBeforeTimeFinished = 3,
                Conditions = new List<AutoExtendModel>()
                {
                    new() { Bowlers = 1, FramesLeft = 1 },
                    new() { Bowlers = 2, FramesLeft = 1 },
                    new() { Bowlers = 3, FramesLeft = 2 },
                    new() { Bowlers = 4, FramesLeft = 2 },
                    new() { Bowlers = 5, FramesLeft = 3 },
                    new() { Bowlers = 6, FramesLeft = 3 },
                    new() { Bowlers = 7, FramesLeft = 3 },
                    new() { Bowlers = 8, FramesLeft = 4 },
                    new() { Bowlers = 9, FramesLeft = 4 }
                }
            };

            SaveSettings();
        }

        if (Settings.Version < 5)
        {
            Settings.Version = 5;
            Settings.UseSsh = true;
            SaveSettings();
        }

        // A version above LastVersion passes every step unchanged, so it is replaced here by
        // defaults.
        if (Settings.Version != LastVersion)
        {
            SetBasicSettings();
            SaveSettings();
        }
    }

    private void Initial()
    {
        if (File.Exists(_setFileName))
        {
            try
            {
                Settings = LoadSettings(_setFileName);
                // A file that parses to null is replaced by defaults. Because SetBasicSettings
                // writes LastVersion, the migration check below then does nothing.
                if (Settings == null)
                {
                    Logger.Instance.AddError(nameof(OperatorSettingsManager), "LoadSettings returns null", nameof(Initial), 130);
                    System.Windows.Forms.MessageBox.Show("ERR01: Error while parsing the settings file",
                        "Settings file error",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    SetBasicSettings();
                    SaveSettings();
                }

                if (Settings.Version != LastVersion)
                {
                    Migration();
                }


                // Logs the whole settings object as one line of JSON.
                Logger.Instance.AddInfo(nameof(OperatorSettingsManager), $"LoadSettings: {JsonConvert.SerializeObject(Settings, Formatting.None)}", nameof(Initial), 143);
            }
            catch (Exception ex)
            {
                // Any exception during loading, parsing or migration shows an error and overwrites
                // the file with defaults.
                Logger.Instance.AddError(nameof(OperatorSettings), $"Catch on LoadSettings:{ex.Message}", nameof(Initial), 147);
                System.Windows.Forms.MessageBox.Show("ERR02: Error while parsing the settings file",
                    "Settings file error",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                SetBasicSettings();
                SaveSettings();
            }
        }
        else
        {
            // No file exists yet, so one is created with defaults.
            Logger.Instance.AddError(nameof(OperatorSettings), $"Load Basic settings", nameof(Initial), 156);
            SetBasicSettings();
            SaveSettings();
        }
    }

    /// <summary>
    /// Builds a fresh settings object at LastVersion, with two sample lanes and the default
    /// auto-extend table. It does not save.
    /// </summary>
    private void SetBasicSettings()
    {
        Settings = new OperatorSettings();
        Settings.Version = LastVersion;
        Settings.Lanes = new List<LaneSettings>();
        Settings.AdminPass = "<ADMIN_PASSWORD_HASH>";
        Settings.PinsetterId = PinsetterId.BALL_BOWLER_PK2;
        Settings.EnableAnnouncement = true;
        Settings.AutoExtend = new AutoExtend()
        {
            IsEnable = false,
            MinutesBeforeTimeFinished = 3,
            Conditions = new List<AutoExtendModel>()
            {
                new() { Bowlers = 1, FramesLeft = 1 },
                new() { Bowlers = 2, FramesLeft = 1 },
                new() { Bowlers = 3, FramesLeft = 2 },
                new() { Bowlers = 4, FramesLeft = 2 },
                new() { Bowlers = 5, FramesLeft = 3 },
                new() { Bowlers = 6, FramesLeft = 3 },
                new() { Bowlers = 7, FramesLeft = 3 },
                new() { Bowlers = 8, FramesLeft = 4 },
                new() { Bowlers = 9, FramesLeft = 4 }
            }
        };
        Settings.UseSsh = true;
        Settings.Lanes.Add(new LaneSettings() { IP = "192.168.0.11", Port = 50000 });
        Settings.Lanes.Add(new LaneSettings() { IP = "192.168.0.12", Port = 50001 });
    }

    /// <summary>
    /// Reads the whole file and deserializes it. Initial handles a null result.
    /// </summary>
    private OperatorSettings LoadSettings(string setFile)
    {
        var str = "";
        using (var sr = new StreamReader(setFile))
        {
            str = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }

        return JsonConvert.DeserializeObject<OperatorSettings>(str);
    }

    /// <summary>
    /// Overwrites the settings file with the current Settings as indented JSON.
    /// </summary>
    public void SaveSettings()
    {
        var str = JsonConvert.SerializeObject(Settings, Formatting.Indented);
        using (var sw = new StreamWriter(_setFileName))
        {
            sw.Write(str);
            sw.Flush();
            sw.Close();
        }
    }
}
