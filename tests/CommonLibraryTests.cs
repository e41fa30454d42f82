using System.IO;
using System.Reflection;
using CommonLibrary;
using Newtonsoft.Json;
using Xunit;

// The settings tests rebuild the settings singletons from files beside the test assembly; the
// previous singletons come back afterwards.
[Collection("Settings files")]
public class CommonLibraryTests : IDisposable
{
    /// <summary>
    /// Files[2] sits one folder above the test output, where the lane settings look for
    /// BasicSettings.txt.
    /// </summary>
    private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
    private static readonly string[] Files = [Dir + "/settings.json", Dir + "/OperatorSettings.json", Dir + "/../BasicSettings.txt"];
    /// <summary>
    /// Taken before any test body runs, so Dispose can put back the singletons the program had.
    /// </summary>
    private readonly object _lane = Singleton<SettingManager>().GetValue(null), _operator = Singleton<OperatorSettingsManager>().GetValue(null);

    /// <summary>
    /// Starting with Dispose removes files an earlier test or run left behind. File.Delete does not
    /// throw when a file is absent.
    /// </summary>
    public CommonLibraryTests() => Dispose();

    public void Dispose()
    {
        foreach (var f in Files) File.Delete(f);
        Singleton<SettingManager>().SetValue(null, _lane);
        Singleton<OperatorSettingsManager>().SetValue(null, _operator);
    }

    /// <summary>
    /// This depends on the private static field keeping the name _instance. If it is renamed,
    /// GetField gives null and every test fails on SetValue.
    /// </summary>
    private static FieldInfo Singleton<T>() => typeof(T).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);

    private static T Fresh<T>()
    {
        // Clearing the field makes the next Instance read build a new manager from the files now
        // on disk.
        Singleton<T>().SetValue(null, null);
        return (T)typeof(T).GetProperty("Instance").GetValue(null);
    }

    /// <summary>
    /// Only the tenth frame (index 9) is built as the last frame.
    /// </summary>
    private static List<IPoint> Frames(Func<PointType, IPoint> make) =>
        Enumerable.Range(0, 10).Select(i => make(i == 9 ? PointType.Last : PointType.Normal)).ToList();

    // Feeds machine readings (pins down on the rack so far) as the pinsetter does; -1 is a foul.
    private static string Roll(IPoint p, params int[] readings)
    {
        foreach (var r in readings)
        {
            if (r < 0) p.SetFoul();
            // A reading is the running count of pins down on this rack. The string has a 0 for
            // each fallen pin, then a 1 for each standing pin: 7 gives "0000000111". A foul counts
            // as 0 with every pin standing.
            p.SetPins(Math.Max(r, 0), new string('0', Math.Max(r, 0)) + new string('1', 10 - Math.Max(r, 0)), false);
        }
        return p.ViewP1 + p.ViewP2 + p.ViewP3;
    }

    [Fact]
    public void A_tenpin_game_is_scored_ball_by_ball()
    {
        var f = Frames(t => new BowlingPoint(StrikeMode.Normal, t));

        Assert.Equal(" X ", Roll(f[0], 10));
        // The readings 7 then 10 mean the second ball took the last 3 pins, which is a spare.
        Assert.Equal("7/ ", Roll(f[1], 7, 10));
        Assert.Equal("F6 ", Roll(f[2], -1, 6));
        // The first ball is set by hand so the pin string can leave the 7th and 10th positions
        // standing. The next reading of 8 adds no pins.
        f[3].SetPins(8, "0000001001", false);
        Assert.True(f[3].IsSplit());
        Assert.Equal("8- ", Roll(f[3], 8));
        Assert.Equal("9F ", Roll(f[4], 9, -1));
        Assert.Equal("XXX", Roll(f[9], 10, 10, 10));
        // Frames never rolled keep P1 at -1 and are skipped.
        Assert.All(f.Where(p => p.P1 != -1), p => Assert.True(p.IsCompleted));
        Assert.True(f[0].IsStrike && f[1].IsSpare && !f[2].IsSpare);

        // Raising the first ball to 9 cuts the second ball to 1, so the frame is still a spare of
        // 10.
        Assert.True(f[1].SetEditPin(9, 0, "0000000001"));
        Assert.Equal((9, 1), (f[1].P1, f[1].P2));
        f[0].EditDeletePoint(1);
        Assert.Equal((-1, false), (f[0].P1, f[0].IsCompleted));
    }

    [Fact]
    public void A_duckpin_game_is_scored_ball_by_ball()
    {
        var f = Frames(t => new DuckpinPoint(StrikeMode.Normal, t));

        Assert.Equal("X  ", Roll(f[0], 10));
        Assert.Equal("6/ ", Roll(f[1], 6, 10));
        Assert.Equal("324", Roll(f[2], 3, 5, 9));
        Assert.Equal("F-5", Roll(f[3], -1, 0, 5));
        Assert.Equal("XX9", Roll(f[9], 10, 10, 9));
        // The P values count the pins of each ball, not the running reading: 6+4, then 9-5=4, then
        // 5.
        Assert.Equal((10, 4, 5), (f[1].P1 + f[1].P2, f[2].P3, f[3].P3));
        Assert.All(f.Where(p => p.P1 != -1), p => Assert.True(p.IsCompleted));

        Assert.True(f[2].SetEditPin(8, 2, "0000000000"));
        Assert.Equal(5, f[2].P3);
        // False here does not undo the edit. The frame now has a first ball of 7 and waits for
        // more, which the two readings of 9 give as 2 and then 0.
        Assert.False(f[0].SetEditPin(7, 0, "0000000111"));
        Assert.Equal("72-", Roll(f[0], 9, 9));
    }

    [Fact]
    public void A_games_points_are_kept_as_text_and_read_back()
    {
        var duck = Frames(t => new DuckpinPoint(StrikeMode.NoTap9, t));
        Roll(duck[0], 9);
        Roll(duck[9], 4, 10, 10);
        var player = new PlayerModel { PreviousGames = [new PreviousGameModel(GameType.Duckpins) { Points = duck }] };

        // The round trip must bring the points back as DuckpinPoint, chosen by the game type, not
        // as the base type.
        var back = JsonConvert.DeserializeObject<PlayerModel>(JsonConvert.SerializeObject(player)).PreviousGames[0].Points;

        Assert.All(back, p => Assert.IsType<DuckpinPoint>(p));
        Assert.Equal(JsonConvert.SerializeObject(duck), JsonConvert.SerializeObject(back));
        var tenpin = new PreviousGameModel(GameType.Normal) { Points = Frames(t => new BowlingPoint(StrikeMode.Normal, t)) };
        Assert.All(tenpin.Points, p => Assert.IsType<BowlingPoint>(p));
        // An empty stored string gives an empty list, not an error.
        Assert.Empty(new PreviousGameModel(GameType.Normal) { CompresedPoints = "" }.Points);
        // Older games stored the standing pins as a bool array.
        Assert.Equal("011", Util.DeserializePoints("[{\"P1\":8,\"B1Pins\":[false,true,true]}]")[0].B1Pins);
    }

    [Fact]
    public void Lane_settings_are_built_from_the_basic_settings_saved_and_loaded()
    {
        File.WriteAllText(Files[2], "LaneNumber=4\nFrontDesk=Yes\nPinsetter=gs98\nCameraPerLane=yes\nShowAfterStart=2\n");

        var s = Fresh<SettingManager>().Settings;

        // Version 9 is what a fresh file is written at. Pinsetter=gs98 and ShowAfterStart=2 are
        // read into the enum values shown here.
        Assert.Equal((9, "192.168.0.13", PinsetterId.BRUNSWICK_GS98, false), (s.Version, s.LeftLaneIp, s.PinsetterSettings.PinsetterId, s.PinsetterSettings.IsNeedCamera));
        Assert.Equal(("192.168.0.74", eOnStartShow.WELCOME_PAGE), (s.PinDetectorSettings.CameraIp, s.BowlerInterfaceSettings.ShowOnStart));
        Assert.True(s.BowlerInterfaceSettings.IsFrontDeskAvailable);
        s.LaneNumber = 5;
        // Reading the value back through a fresh manager proves the change reached the file.
        SettingManager.Instance.Save();
        Assert.Equal(5, Fresh<SettingManager>().Settings.LaneNumber);
    }

    [Fact]
    public void A_version_1_lane_settings_file_goes_through_every_migration_step()
    {
        File.WriteAllText(Files[2], "BowlerConsole=yes\nCameraModel=2\n");
        File.WriteAllText(Files[0], "{'Version':1,'LaneNumber':3,'MiniBowling':false,'EnableFoulLine':true,'ShowBallSpeed':true," +
            "'BowlerInterfaceSettings':{},'PinDetectorSettings':{'CameraIp':'x','CameraVideoStreamUrl':'y','LeftPins':[{'X':1,'Y':2}],'RightPins':[{'X':3,'Y':4}]}}");

        var s = Fresh<SettingManager>().Settings;

        Assert.True(s.BowlerInterfaceSettings.IsShowWinnerForm && s.BowlerInterfaceSettings.IsBowlerConsoleAvailable);
        // LeftPins and RightPins are joined into Pins. The right pin's X of 3 comes out as 30; the
        // left pin is unchanged.
        Assert.Equal((1, 2, 30), (s.PinDetectorSettings.Pins[0].X, s.PinDetectorSettings.Pins[0].Y, s.PinDetectorSettings.Pins[1].X));
        // The migration overrides these file values: MiniBowling false becomes true, and
        // EnableFoulLine and ShowBallSpeed true become false.
        Assert.True(s.MiniBowling && s.MPH && !s.EnableFoulLine && !s.ShowBallSpeed);
        Assert.Equal(("192.168.0.72", eCameraModel.Shenzhen_HDV_38x38_3MP, ""), (s.PinDetectorSettings.CameraIp, s.PinDetectorSettings.CameraModel, s.PinDetectorSettings.CameraVideoStreamUrl));
        Assert.Equal(eOnStartShow.SCREEN_SAVER_VIDEOS, s.BowlerInterfaceSettings.ShowOnStart);
        // The space after the colon shows the migrated file is written back indented.
        Assert.Contains("\"Version\": 9", File.ReadAllText(Files[0]));
    }

    [Fact]
    public void Later_lane_settings_files_skip_the_steps_they_have_done()
    {
        File.WriteAllText(Files[0], "{'Version':2,'LaneNumber':2,'BowlerInterfaceSettings':{},'PinDetectorSettings':{'RightPins':[{'X':3,'Y':4}]}}");
        // A version 2 file keeps the right pin's X at 3, so the step that scaled it to 30 runs
        // only on version 1 files.
        Assert.Equal(3, Fresh<SettingManager>().Settings.PinDetectorSettings.Pins[0].X);

        File.WriteAllText(Files[0], "{'Version':6,'LaneNumber':2,'BowlerInterfaceSettings':{},'PinDetectorSettings':{'CameraIp':'10.1.1.1','Pins':[]}}");
        var s = Fresh<SettingManager>().Settings;
        // From version 6 the camera IP is kept, but the later step still sets ShowOnStart.
        Assert.Equal((9, "10.1.1.1", eOnStartShow.SCREEN_SAVER_VIDEOS), (s.Version, s.PinDetectorSettings.CameraIp, s.BowlerInterfaceSettings.ShowOnStart));
    }

    [Fact]
    public void Operator_settings_are_created_saved_and_loaded()
    {
        var s = Fresh<OperatorSettingsManager>().Settings;

        Assert.Equal((5, 2, PinsetterId.BALL_BOWLER_PK2, 9), (s.Version, s.Lanes.Count, s.PinsetterId, s.AutoExtend.Conditions.Count));
        Assert.True(s.UseSsh && s.EnableAnnouncement);
        s.ReceiptPrint = new ReceiptPrint { CenterName = "Lanes" };
        OperatorSettingsManager.Instance.SaveSettings();
        Assert.Equal("Lanes", Fresh<OperatorSettingsManager>().Settings.ReceiptPrint.CenterName);
    }

    [Fact]
    public void Operator_settings_files_migrate_step_by_step()
    {
        File.WriteAllText(Files[1], "{'Version':2,'Lanes':[{'IP':'10.0.0.5'}],'PinsetterId':10}");
        var s = Fresh<OperatorSettingsManager>().Settings;
        // The one lane in the file is kept. PinsetterId 10 reads as BRUNSWICK_A2, and the nine
        // auto-extend conditions are added.
        Assert.Equal((5, "10.0.0.5", PinsetterId.BRUNSWICK_A2, 9), (s.Version, s.Lanes.Single().IP, s.PinsetterId, s.AutoExtend.Conditions.Count));
        Assert.True(s.EnableAnnouncement && s.UseSsh);
        Assert.Contains("\"Version\": 5", File.ReadAllText(Files[1]));

        File.WriteAllText(Files[1], "{'Version':4,'Lanes':[],'AutoExtend':{'IsEnable':true,'Conditions':[]}}");
        s = Fresh<OperatorSettingsManager>().Settings;
        // From version 4 only the last step runs. UseSsh is set, while EnableAnnouncement and the
        // file's AutoExtend stay as they were.
        Assert.True(s.AutoExtend.IsEnable && s.UseSsh && !s.EnableAnnouncement);

        // A file from a newer version is replaced by the defaults.
        File.WriteAllText(Files[1], "{'Version':6,'Lanes':[]}");
        Assert.Equal(2, Fresh<OperatorSettingsManager>().Settings.Lanes.Count);
    }

    [Fact]
    public void Tenth_frame_balls_share_or_reset_the_rack()
    {
        var p = new BowlingPoint(StrikeMode.Normal, PointType.Last);
        // After the strike the rack is reset, so the readings 6 then 10 make ball three a spare.
        Assert.Equal("X6/", Roll(p, 10, 6, 10));
        Assert.True(p.IsP3Spare && p.IsLastFrameCurrentBallSpare);

        p = new BowlingPoint(StrikeMode.Normal, PointType.Last);
        Assert.Equal("32 ", Roll(p, 3, 5));
        Assert.True(p.IsCompleted);

        p = new BowlingPoint(StrikeMode.Normal, PointType.Last);
        // A foul after a strike still leaves the third ball to bowl.
        Roll(p, 10, -1);
        Assert.False(p.IsCompleted);
        Assert.Equal("XF4", Roll(p, 4));

        // The cases are a strike rack ending in 0, a spare followed by a fresh rack, and a strike
        // followed by a miss; none ends on a spare.
        foreach (var rolls in new[] { new[] { 10, 10, 0 }, [4, 10, 6], [10, 0] })
        {
            p = new BowlingPoint(StrikeMode.Normal, PointType.Last);
            Roll(p, rolls);
            Assert.False(p.IsLastFrameCurrentBallSpare);
        }

        p = new BowlingPoint(StrikeMode.Normal, PointType.Last);
        // Ten pins taken by two balls on a fresh rack make a spare, not a strike.
        Assert.Equal("X-/", Roll(p, 10, 0, 10));
        Assert.False(p.IsLastFrameCurrentBallStrike);
        p = new BowlingPoint(StrikeMode.Normal, PointType.Last);
        Roll(p, 0, 10);
        Assert.False(p.IsLastFrameCurrentBallStrike);
    }

    [Fact]
    public void Duckpin_tenth_frame_balls_share_or_reset_the_rack()
    {
        var p = new DuckpinPoint(StrikeMode.Normal, PointType.Last);
        // With no strike or spare, all three duckpin balls share one rack: 3, 2, 3.
        Assert.Equal("323", Roll(p, 3, 5, 8));

        p = new DuckpinPoint(StrikeMode.Normal, PointType.Last);
        Roll(p, 10, 0);
        Assert.False(p.IsF10CurrentBallSpare);
        Assert.Equal("X-/", Roll(p, 10));
        Assert.True(p.IsF10CurrentBallSpare && !p.IsF10CurrentBallStrike && !p.IsLastFrameCurrentBallStrike);

        p = new DuckpinPoint(StrikeMode.Normal, PointType.Last);
        // Ball two clearing the rack after a 0 is a spare. Ball three then starts a fresh rack, so
        // a 0 there is no spare.
        Roll(p, 0, 10);
        Assert.False(p.IsF10CurrentBallStrike);
        Roll(p, 0);
        Assert.False(p.IsF10CurrentBallSpare);

        // Editing ball two to a spare, or to nothing after a strike, still leaves the bonus ball.
        p = new DuckpinPoint(StrikeMode.Normal, PointType.Last);
        Roll(p, 10);
        Assert.False(p.SetEditPin(0, 1, "1111111111"));
        Assert.Equal("X-/", Roll(p, 10));
        p = new DuckpinPoint(StrikeMode.Normal, PointType.Last);
        Roll(p, 4);
        Assert.False(p.SetEditPin(6, 1, "0000000000"));
        Assert.Equal("4/X", Roll(p, 10));
    }

    [Fact]
    public void No_tap_counts_a_fresh_rack_the_same_live_and_edited()
    {
        var live = new BowlingPoint(StrikeMode.NoTap9, PointType.Last);
        // Under NoTap9, a reading of 9 on a fresh rack is shown as a strike.
        Assert.Equal("4/X", Roll(live, 4, 10, 9));
        var edited = new BowlingPoint(StrikeMode.NoTap9, PointType.Last);
        // Empty pin strings are passed so that only the counted values decide P3.
        edited.SetEditPin(4, 0, ""); edited.SetEditPin(6, 1, ""); edited.SetEditPin(9, 2, "");
        Assert.Equal(live.P3, edited.P3);

        var frame = new BowlingPoint(StrikeMode.NoTap9);
        Assert.Equal(" X ", Roll(frame, 9));
        frame = new BowlingPoint(StrikeMode.Normal);
        // A reading lower than the one before adds no pins.
        Assert.Equal("6- ", Roll(frame, 6, 4));
    }

    [Fact]
    public void Splits_are_found_only_on_the_first_ball_with_the_head_pin_down()
    {
        var p = new BowlingPoint(StrikeMode.Normal);
        p.SetPins(8, "0000001001");
        Assert.True(p.IsSplit());
        p = new BowlingPoint(StrikeMode.Normal);
        // A leading 1 means the head pin is standing, so the frame is not a split.
        p.SetPins(8, "1000001000");
        Assert.False(p.IsSplit());
        p = new BowlingPoint(StrikeMode.Normal, PointType.Last);
        p.SetPins(8, "0000001001");
        // The same pattern on the tenth frame's second ball is not a split.
        p.SetPins(8, "0000001001");
        Assert.False(p.IsSplit());
    }
}
