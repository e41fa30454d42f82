/*
 * Round-trips bowling game data through the share library and checks what comes back. Frame
 * strings go through FrameSerializer, which still reads older formats and gives null for unknown
 * ones. Lane messages go through Json.NET with their enums written as numbers.
 */
using MELBEREN.Bowling.ScoringFrontDesk.Share;
using MELBEREN.Bowling.ScoringFrontDesk.Share.Models;
using Newtonsoft.Json;
using Xunit;

public class ShareTests
{
    /// <summary>
    /// Builds a frame whose third ball is blank with an all-ones pin string, and the second ball's
    /// pins default to that same string.
    /// </summary>
    private static ShareFrameModel Frame(string sum, int p1, int p2, string v1, string v2, string pins1, string pins2 = "1111111111") =>
        new ShareFrameModel { ViewSum = sum, P1 = p1, P2 = p2, ViewB1 = v1, ViewB2 = v2, ViewB3 = " ", B1Pins = pins1, B2Pins = pins2, B3Pins = "1111111111" };

    [Fact]
    public void A_games_frames_read_back_as_written()
    {
        var spare = Frame("30", 7, 3, "7", "/", "0000000111", "0000000000");
        spare.IsB1Edited = true;
        var game = new SerializedFrameModel
        {
            GameType = GameType.Duckpins, StrikeMode = StrikeMode.NoTap9, Handicap = 12, Total = 39, NumberOfFrames = 12,
            Frames = { Frame("20", 10, -1, " ", "X", "0000000000"), spare, Frame("39", 0, 9, "-", "9", "1111111111", "0000000001"), new ShareFrameModel() }
        };

        var back = FrameSerializer.DeserializeFrames(FrameSerializer.SerializeFrames(game));

        Assert.Equal((GameType.Duckpins, StrikeMode.NoTap9, 12, 39, 12), (back.GameType, back.StrikeMode, back.Handicap, back.Total, back.NumberOfFrames));
        // Comparing as JSON checks every frame field at once, and only the first three frames are
        // expected, so the blank fourth frame does not come back.
        Assert.Equal(JsonConvert.SerializeObject(game.Frames.Take(3)), JsonConvert.SerializeObject(back.Frames));
    }

    [Fact]
    public void Older_and_unknown_formats()
    {
        var v1 = FrameSerializer.DeserializeFrames("1:D:1>9,90,09,001:001|9,90,,-");

        Assert.Equal(GameType.Duckpins, v1.GameType);
        Assert.True(Assert.Single(v1.Frames).IsB1Edited && v1.Frames[0].IsB1Foul);
        Assert.Equal(("0000000001", "0000000001"), (v1.Frames[0].B1Pins, v1.Frames[0].B2Pins));
        // A string in an unknown format gives null instead of an exception.
        Assert.Null(FrameSerializer.DeserializeFrames("3:N:A>"));
    }

    [Fact]
    public void Lane_messages_read_back_with_enums_as_numbers()
    {
        var open = new NetworkOpenGame
        {
            LimitType = NetworkLimitType.Unlimited,
            LeagueOptions = new MatchOptionsShareModel { LaneMovementType = LaneMovementTypesShareEnum.PairsMoveLeft },
            Teams = { new NetworkOpenTeam { Players = new() { new NetworkInitialPlayer { FirstName = "Ann", Hand = NetworkBowlerHand.Left } } } }
        };

        var json = JsonConvert.SerializeObject(open);

        // Hand and LimitType must appear as numbers, not names.
        Assert.Contains("\"Hand\":76", json);
        Assert.Contains("\"LimitType\":4", json);
        // Serializing the parsed message again must give the same JSON, so nothing is lost or
        // reordered.
        Assert.Equal(json, JsonConvert.SerializeObject(JsonConvert.DeserializeObject<NetworkOpenGame>(json)));
    }
}
