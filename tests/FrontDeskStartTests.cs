// Tests of the program's start below the windows: lane polling through LanesFactory, Lane and LaneStatus
// against the lane-PC stand-in on 127.0.0.1 (the lanes' IP setting points there).
using System.Threading;
using CommonLibrary;
using FrontDesk;
using FrontDesk.Models;
using LanePc;
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using Newtonsoft.Json;
using Xunit;

[Collection("Settings files")]
public class FrontDeskStartTests
{
    // Waits until no earlier game is shown, so each test sees only its own lane PC.
    static Lane FirstLane()
    {
        OperatorSettingsManager.Instance.Settings.Lanes.ForEach(l => l.IP = "127.0.0.1");
        var lane = LanesFactory.Instance.GetLane(0);
        Assert.True(Becomes(lane, LaneStatusEnum.Disconnected));
        return lane;
    }

    static LanePcServer LanePlaying(NetworkGameInfo gameInfo)
    {
        var pc = new LanePcServer();
        // The version is sent as a JSON string; the lane parses "1.2" into Version(1, 2).
        pc.Answers["frontdesk/apiVersion"] = "\"1.2\"";
        pc.Answers["frontdesk/gameInfoV1"] = JsonConvert.SerializeObject(gameInfo);
        return pc;
    }

    /// <summary>
    /// This waits at most 8 s and gives false on a timeout, which the callers assert.
    /// </summary>
    static bool Becomes(Lane lane, LaneStatusEnum status) => SpinWait.SpinUntil(() => lane.Status.Status == status, 8000);

    [Fact]
    public void AnsweringLaneShowsItsGameThenClosed()
    {
        var lane = FirstLane();
        using (var pc = LanePlaying(new NetworkGameInfo { HasStarted = true, NetworkOpenGame = new NetworkOpenGame { GameId = 7, LimitValue = 3 } }))
        {
            Assert.True(Becomes(lane, LaneStatusEnum.Open));
            Assert.Equal(new Version(1, 2), lane.ApiVersion);
            Assert.Equal(3, lane.Status.LimitValue);
            Assert.Equal("OpenGreen", lane.Status.StatusColorView);
            Assert.False(lane.Status.IsLeague);

            // A game info with no game in it reads as a closed lane.
            pc.Answers["frontdesk/gameInfoV1"] = JsonConvert.SerializeObject(new NetworkGameInfo());
            Assert.True(Becomes(lane, LaneStatusEnum.Close));
        }
    }

    [Fact]
    public void LaneThatStopsAnsweringIsDisconnected()
    {
        var lane = FirstLane();
        using (var pc = LanePlaying(new NetworkGameInfo { IsSessionFinished = true, NetworkOpenGame = new NetworkOpenGame() }))
        {
            Assert.True(Becomes(lane, LaneStatusEnum.Open));
            Assert.Equal("OpenRed", lane.Status.StatusColorView);
            pc.Answers.TryRemove("frontdesk/gameInfoV1", out _);
            Assert.True(Becomes(lane, LaneStatusEnum.Disconnected));
        }
        using (LanePlaying(new NetworkGameInfo { NetworkOpenGame = new NetworkOpenGame() }))
        {
            Assert.True(Becomes(lane, LaneStatusEnum.Open));
        }
        Assert.True(Becomes(lane, LaneStatusEnum.Disconnected));
    }

    [Fact]
    public void NewLaneErrorIsAnnouncedOnce()
    {
        var lane = FirstLane();
        var announced = new List<LaneError>();
        lane.Status.OnNewError += (s, e) => announced.Add(e);
        var error = new NetworkErrorReport { ErrorCode = ErrorCode.CAMERA_DISCONNECT, Message = "Camera lost" };
        using (var pc = LanePlaying(new NetworkGameInfo { NetworkOpenGame = new NetworkOpenGame(), Errors = [error] }))
        {
            Assert.True(SpinWait.SpinUntil(() => announced.Count > 0, 8000));
            // The title numbers the lane from 1, although it is index 0.
            Assert.Equal("Error On Lane 1", announced[0].Title);
            Assert.Equal("Camera lost", announced[0].Message);

            var second = new NetworkErrorReport { ErrorCode = ErrorCode.PINSETTER_ERROR, Message = "Pinsetter" };
            // The first error is sent again with the new one. Only the new one is announced, while
            // Errors holds both.
            pc.Answers["frontdesk/gameInfoV1"] = JsonConvert.SerializeObject(new NetworkGameInfo { NetworkOpenGame = new NetworkOpenGame(), Errors = [error, second] });
            Assert.True(SpinWait.SpinUntil(() => announced.Count > 1, 8000));
            Assert.Equal(ErrorCode.PINSETTER_ERROR, announced[1].ErrorCode);
            Assert.Equal(2, lane.Status.Errors.Count);
        }
    }
}
