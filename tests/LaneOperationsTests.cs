// Tests of the lane operations started from the lane tiles, below their windows: what Lane sends to
// the lane PC stand-in on 127.0.0.1:50010, and the game history a restore reads.
using System.IO;
using System.Threading;
using FrontDesk;
using FrontDesk.Models;
using LanePc;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using Newtonsoft.Json;
using Xunit;

// With the start tests, as both start the stand-in on the one port Lane calls.
[Collection("Settings files")]
public class LaneOperationsTests : IDisposable
{
    private readonly LanePcServer _pc = new();
    private readonly Lane _lane = new(new CommonLibrary.LaneSettings { IP = "127.0.0.1" }) { Status = new LaneStatus(), History = new LaneHistory(98) };

    /// <summary>
    /// Polling is stopped at once, so the only posts recorded come from the operation each test
    /// calls; the print test builds its own lane because it needs polling to fill GameInfo.
    /// </summary>
    public LaneOperationsTests() => _lane.StopPolling();

    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts its own server and disposes
    /// it before the next one starts on the same port.
    /// </summary>
    public void Dispose() => _pc.Dispose();

    /// <summary>
    /// Takes the last post on the route with the "frontdesk/" prefix and parses its JSON body as T;
    /// Last throws when nothing was posted there, which fails the test.
    /// </summary>
    private T Sent<T>(string route) => JsonConvert.DeserializeObject<T>(_pc.Posts.Last(p => p.Route == "frontdesk/" + route).Body);

    [Fact]
    public async Task Open_and_extend_send_the_game_with_its_limit()
    {
        // One team of two players with a limit of 60 and 3 games; the second player's name shows
        // that the roster reaches the lane in order.
        var game = new NetworkOpenGame { GameMode = GameMode.Open, NumberOfFrames = 10, NumberOfGames = 3, LimitValue = 60, Teams = [new() { Players = [new() { FirstName = "1" }, new() { FirstName = "2" }] }] };
        Assert.True(await _lane.Open(game));
        var sent = Sent<NetworkOpenGame>("openLane");
        Assert.Equal((60, 3, "2"), (sent.LimitValue, sent.NumberOfGames, sent.Teams[0].Players[1].FirstName));

        // The same game object is reused as an extension with IsLimitedByFrame false and a limit
        // of 45; Extend must post it to "extendGame", not to "openLane".
        game.IsExtend = true;
        game.IsLimitedByFrame = false;
        game.LimitValue = 45;
        Assert.True(await _lane.Extend(game));
        sent = Sent<NetworkOpenGame>("extendGame");
        Assert.Equal((true, false, 45), (sent.IsExtend, sent.IsLimitedByFrame, sent.LimitValue));
    }

    [Fact]
    public async Task A_cross_lane_league_game_is_sent_as_a_league()
    {
        // A cross-lane game goes through StartLeague and must arrive on "openLeague" with its
        // mode, id 4 and cross-lane flag unchanged.
        Assert.True(await _lane.StartLeague(new NetworkOpenGame { GameMode = GameMode.CrossLane, GameId = 4, LeagueOptions = new() { IsCrossLane = true } }));
        var sent = Sent<NetworkOpenGame>("openLeague");
        Assert.Equal((GameMode.CrossLane, 4, true), (sent.GameMode, sent.GameId, sent.LeagueOptions.IsCrossLane));
    }

    [Fact]
    public async Task Closing_sends_what_the_lane_shows_after_it()
    {
        // The after-closing choice is read from application settings, so it is set before Close
        // and set back to 0 before the assert, so a failed check does not leave it set for other
        // tests.
        FrontDesk.Properties.Settings.Default.AfterClosingLaneShow = (int)NetworkAfterClosingGameShow.ScoreSheet;
        Assert.True(await _lane.Close());
        FrontDesk.Properties.Settings.Default.AfterClosingLaneShow = 0;
        Assert.Equal(NetworkAfterClosingGameShow.ScoreSheet, Sent<NetworkCloseGame>("closeLane").AfterClosingGameShow);
    }

    [Fact]
    public async Task A_game_kept_in_the_history_is_restored_to_the_lane()
    {
        // Removes saved history from an earlier run, so the only ids found below are the twelve
        // written here.
        if (Directory.Exists("./History/99"))
            Directory.Delete("./History/99", true);
        var history = new LaneHistory(98);
        // Ids 5 to 16 make twelve games, each with TotalPlayedFrames equal to its id and one
        // player whose name and points string are checked after the restore.
        for (var id = 5; id <= 16; id++)
        {
            var played = new NetworkGameInfo { TotalPlayedFrames = id, NetworkOpenGame = new() { GameId = id }, CurrentGamePlayers = [new() { Name = "A", SerializedPoints = "x" }] };
            history.Update(played, JsonConvert.SerializeObject(played));
        }
        // Each game of the session keeps its own entry.
        Assert.Equal(Enumerable.Range(5, 12), history.History.Select(h => h.GameInfo.NetworkOpenGame.GameId));

        // After a restart the two oldest games go and the last game is the latest id.
        var kept = new LaneHistory(98);
        // A new LaneHistory on the same number reads the saved games back: of the ids 5 to 16, the
        // ten ids 7 to 16 remain.
        Assert.Equal(Enumerable.Range(7, 10), kept.History.Select(h => h.GameInfo.NetworkOpenGame.GameId));
        // LastGame is id 16 here, and RestoreGame posts its game info to "loadGame".
        Assert.True(await _lane.RestoreGame(kept.LastGame.GameInfo));
        var sent = Sent<NetworkGameInfo>("loadGame");
        Assert.Equal((16, "A", "x"), (sent.NetworkOpenGame.GameId, sent.CurrentGamePlayers[0].Name, sent.CurrentGamePlayers[0].SerializedPoints));
    }

    [Fact]
    public async Task Game_options_restart_the_game_and_add_a_bowler()
    {
        // RestartTheGame is only checked for posting to its route; its body is not read.
        Assert.True(await _lane.RestartTheGame(new NetworkRestartTheGameParams()));
        Assert.Contains(_pc.Posts, p => p.Route == "frontdesk/restartTheGame");
        Assert.True(await _lane.AddNewBowler(new NetworkAddNewBowlerParams { FirstName = "3", TeamNumber = 2 }));
        var bowler = Sent<NetworkAddNewBowlerParams>("addNewBowler");
        Assert.Equal(("3", 2), (bowler.FirstName, bowler.TeamNumber));
    }

    [Fact]
    public void Print_scores_lists_each_bowler_with_the_frames_of_the_lane()
    {
        // A separate lane whose polling keeps running, unlike _lane, so its GameInfo fills from
        // the server's answers.
        var lane = new Lane(new CommonLibrary.LaneSettings { IP = "127.0.0.1" }) { Status = new LaneStatus(), History = new LaneHistory(98) };
        // Ten completed frames of 7 and 2, each shown with a sum of "9"; SerializeFrames turns
        // them into the points string a player carries.
        var points = FrameSerializer.SerializeFrames(new() { Frames = [.. Enumerable.Range(0, 10).Select(_ => new MELBEREN.Bowling.ScoringFrontDesk.Share.Models.ShareFrameModel { P1 = 7, P2 = 2, ViewB1 = "7", ViewB2 = "2", ViewSum = "9", IsCompleted = true })] });
        _pc.Answers["frontdesk/apiVersion"] = "\"1.2\"";
        _pc.Answers["frontdesk/gameInfoV1"] = JsonConvert.SerializeObject(new NetworkGameInfo { CurrentGamePlayers = [new() { Name = "A", ScratchTotal = 9, SerializedPoints = points }] });
        // Waits up to 8 seconds for polling to fill GameInfo, then stops polling so the game info
        // stays the same while the print rows are built.
        Assert.True(SpinWait.SpinUntil(() => lane.GameInfo != null, 8000));
        lane.StopPolling();
        var row = new FrontDesk.Helpers.ScoresPrint(lane).AllGamersPoints.Single();
        // The total reads "9", matching ScratchTotal 9 rather than the 90 that ten frames of 9
        // would add up to; Single has already checked that there is one row for the one player.
        Assert.Equal(("A", "9", "7", "2", "9"), (row.PlayerName, row.TotalScore, row.Frame1.ViewP1, row.Frame1.ViewP2, row.Frame1.ViewSum));
        // The tenth frame's cell keeps room for its third ball.
        Assert.Equal(("7", true), (row.Frame10.ViewP1, row.Frame10.HasB3));
    }
}
