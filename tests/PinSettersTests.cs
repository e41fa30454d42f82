// Tests of 009 PinSetters: the front desk's relay-box calls and the lane PC's persistent link, against the
// relay-box stand-in on 127.0.0.1.
using System.IO;
using System.Threading;
using CommonLibrary;
using GpioBoard;
using PinSetters;
using PinSetters.AMF;
using PinSetters.BallBowler;
using PinSetters.Brunswick;
using RelayBox;
using Xunit;

[Collection("Settings files")]
public class PinSettersTests
{
    /// <summary>
    /// Static, so one relay box server serves every test in the class; Commands queues each frame
    /// it receives.
    /// </summary>
    static readonly RelayBoxServer Box = new(50001, 50003);
    // The first pinsetter object starts RelayBoard.Instance, which connects lane 1 to its box on port 50001.
    static readonly Lazy<bool> LaneUp = new(() =>
    {
        // A Lazy runs this once for the whole class: it sets lane 1, and reading Gs98.Instance
        // creates the first pinsetter object.
        SettingManager.Instance.Settings.LaneNumber = 1;
        _ = Gs98.Instance;
        // Value is true only if the box receives this frame within 3 seconds.
        return Received(0x50, 0x01, 0x00);
    });

    public PinSettersTests()
    {
        // Each test points RelayBoard at the local box and empties the queue, so frames from
        // earlier tests cannot satisfy Received.
        RelayBoard.BoxAddress = "127.0.0.1";
        while (Box.Commands.TryDequeue(out _)) { }
    }

    /// <summary>
    /// Waits up to 3 seconds for any received frame equal to the given one byte for byte.
    /// </summary>
    static bool Received(params byte[] frame) =>
        SpinWait.SpinUntil(() => Box.Commands.Any(c => c.SequenceEqual(frame)), 3000);

    [Fact]
    public async Task ResetsFirstAndSecondBallForEachKind()
    {
        // Each case gives the kind, first or second ball, the lane, and the exact frame the box
        // must receive.
        var cases = new (PinsetterId id, bool first, int lane, byte[] frame)[]
        {
            (PinsetterId.BALL_BOWLER_PK2, true, 0, new byte[] { 0x10, 0x02, 0, 10, 0 }),
            (PinsetterId.BALL_BOWLER_PK2, false, 0, new byte[] { 0x10, 0x01, 0, 10, 0 }),
            (PinsetterId.BRUNSWICK_A2, true, 1, new byte[] { 0x10, 0, 0x02, 0, 10 }),
            (PinsetterId.BRUNSWICK_A2, false, 1, new byte[] { 0x10, 0, 0x01, 0, 20 }),
            (PinsetterId.BRUNSWICK_GS98, true, 1, new byte[] { 0x51, 1, 1 }),
            (PinsetterId.BRUNSWICK_GS98, false, 0, new byte[] { 0x51, 0, 2 }),
            (PinsetterId.AMF_8270_MP, true, 0, new byte[] { 0x10, 0x02, 0, 10, 0 }),
        };
        foreach (var (id, first, lane, frame) in cases)
        {
            // Emptied for each case, because PK2 and AMF_8270_MP expect the same frame on the
            // first ball.
            while (Box.Commands.TryDequeue(out _)) { }
            Assert.True(await (first ? PinsetterBase.Reset1st(lane, id) : PinsetterBase.Reset2nd(lane, id)), $"{id} {first}");
            Assert.True(Received(frame), $"{id} {first}");
        }
        // An unknown kind returns false.
        Assert.False(await PinsetterBase.Reset1st(0, PinsetterId.UNKNOWN));
    }

    [Fact]
    public async Task SwitchesPowerLightAndMonitor()
    {
        // With &&, a false result skips the calls after it and fails the assert.
        Assert.True(await PinsetterBase.TurnOn(0) && await PinsetterBase.LightOn(1) && await PinsetterBase.MonitorOn(1));
        // Only bits 0x38 of each relay byte are compared: 0x08 and 0x30 after the on calls, and 0
        // for both after the off calls.
        Assert.Equal(new byte[] { 0x08, 0x30 }, Box.Relays.Select(r => (byte)(r & 0x38)));
        Assert.True(await PinsetterBase.TurnOff(0) && await PinsetterBase.LightOff(1) && await PinsetterBase.MonitorOff(1));
        Assert.Equal(new byte[] { 0, 0 }, Box.Relays.Select(r => (byte)(r & 0x38)));
    }

    // The calls ControlBoxSettingsPanel makes, in its order.
    [Fact]
    public async Task ReadsVersionFlashesFirmwareAndRestarts()
    {
        Assert.Equal(new Version(2, 3, 1), await PinsetterBase.GetVersion(1));
        // 150 bytes with values 0 to 149, whose sum is 11175; the header carries the length 150
        // and the sum as a high byte of 43 and a low byte of 167.
        var image = Enumerable.Range(0, 150).Select(i => (byte)i).ToArray();
        int sum = image.Sum(b => b);
        var reply = await PinsetterBase.StartUpdate(1, new byte[] { 0, 0, 0, 150, 0, 0, (byte)(sum >> 8), (byte)sum });
        // The box's reply gives the chunk size in bytes 6 and 7, and the loop sends one chunk of
        // that size for each reply that has 0xE1 at index 2.
        int size = reply[6] << 8 | reply[7];
        for (int i = 0; reply[2] == 0xE1; i += size)
        {
            reply = await PinsetterBase.UpdateNext(1, image.Skip(i).Take(size).ToArray());
        }
        // The upload ends on the first reply without 0xE1 at index 2, and that reply must have
        // 0xE2 there.
        Assert.Equal(0xE2, reply[2]);
        await PinsetterBase.Restart(1);
        Assert.Equal(image, Box.Firmware);
        Assert.Equal(1, Box.Restarts);
    }

    [Fact]
    public async Task SilentBoxFailsInsteadOfHanging()
    {
        // Box is shared, so finally turns Silent off again even if the checks fail.
        Box.Silent = true;
        try
        {
            var call = PinsetterBase.GetVersion(0);
            // The call must finish within 5 seconds, and it must finish with an IOException rather
            // than a result.
            Assert.Same(call, await Task.WhenAny(call, Task.Delay(5000)));
            await Assert.ThrowsAsync<IOException>(() => call);
        }
        finally
        {
            Box.Silent = false;
        }
    }

    [Fact]
    public void LanePcLinkSetsUpGs98AndRaisesItsEvents()
    {
        // The first test to read Value waits for the link, and the tests after it reuse it.
        Assert.True(LaneUp.Value);
        PinSetterNewPointEventArgs point = null;
        RelayBoardEvent input = null;
        Gs98.Instance.OnNewScore += (s, e) => point = e;
        Gs98.Instance.OnInputChange += (s, e) => input = e;
        Box.Send(0x56, 1, 1, 0xF0, 0x03);
        Box.Send(0x21, 0xFE);
        Assert.True(SpinWait.SpinUntil(() => point != null && input != null, 3000));
        // The score event reports the pin string "0000111111", 4 fallen pins, and not the left
        // side.
        Assert.Equal(("0000111111", 4, false), (point.Pins, point.NumberOfFallenPins, point.IsLeft));
        Assert.Equal(new byte[] { 0x01 }, input.Data);
        // The reset makes Gs98 send the frame checked next.
        Gs98.Instance.Reset(false, true);
        Assert.True(Received(0x51, 1, 1));
    }

    [Fact]
    public void LanePcLinkGoesOnAfterABadPacket()
    {
        Assert.True(LaneUp.Value);
        PinSetterNewPointEventArgs point = null;
        Gs98.Instance.OnNewScore += (s, e) => point = e;
        Box.Send(0x01, 0x02); // a version reply too short to read
        // After the short packet, the score frame is sent again every 100 ms, up to 50 times,
        // until OnNewScore fires.
        for (int i = 0; i < 50 && point == null; i++, Thread.Sleep(100))
        {
            Box.Send(0x56, 0, 2, 0xFF, 0x03);
        }
        Assert.NotNull(point);
    }

    [Fact]
    public void LanePcResetsEachRelayKind()
    {
        Assert.True(LaneUp.Value);
        PK2.Instance.Reset(true, false);
        Assert.True(Received(0x10, 0x01, 0, 10, 0));
        A2.Instance.Reset(false, false);
        // A2's reset sends two frames.
        Assert.True(Received(0x10, 0, 0x01, 0, 20) && Received(0x10, 0, 0x02, 0, 20));
        var amf = AMF8270MP.GetInstance(true);
        bool inputSeen = false;
        amf.OnInputChange += (s, e) => inputSeen = true;
        amf.Reset(true, false); // second ball without the error input: no cycle
        Box.Send(0x21, 0x20, 0x00);
        Assert.True(SpinWait.SpinUntil(() => inputSeen, 3000));
        // Once the input change has arrived, the same reset sends one frame; Single proves the
        // earlier reset sent none.
        amf.Reset(true, false);
        Assert.True(Received(0x10, 0x02, 0, 20, 0));
        Assert.Single(Box.Commands, c => c.SequenceEqual(new byte[] { 0x10, 0x02, 0, 20, 0 }));
    }

    [Fact]
    public void Amf8270MpRightSideReadsItsOwnInput()
    {
        Assert.True(LaneUp.Value);
        AMF8270MP.GetInstance(true);
        // The left instance exists first, and the right one must react to input for its own side.
        var right = AMF8270MP.GetInstance(false);
        bool inputSeen = false;
        right.OnInputChange += (s, e) => inputSeen = true;
        Box.Send(0x21, 0x00, 0x20); // error input on the right side only
        Assert.True(SpinWait.SpinUntil(() => inputSeen, 3000));
        right.Reset(false, false);
        // The right side's reset goes out in its own frame.
        Assert.True(Received(0x10, 0, 0x02, 0, 20));
    }

    [Fact]
    public void OnFramePulsesFromTheScoredPoint()
    {
        Assert.True(LaneUp.Value);
        var frame = new BowlingPoint(StrikeMode.Normal);
        // SetPins takes the count of fallen pins and the pin string.
        frame.SetPins(3, "0001111111");
        PK2.Instance.OnFrame(false, frame);
        Assert.True(Received(0x10, 0, 0x02, 0, 10)); // pins standing: cycle
        var tenth = new BowlingPoint(StrikeMode.Normal, PointType.Last);
        tenth.SetPins(10, "0000000000");
        PK2.Instance.OnFrame(true, tenth);
        Assert.True(Received(0x10, 0x01, 0, 10, 0)); // tenth-frame strike: new rack
    }
}
