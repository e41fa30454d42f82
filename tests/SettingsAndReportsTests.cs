// Tests of the settings and reports tabs below their pages: the report rows and printouts, the activation
// e-mail check, and a lane software update through Lane against the lane PC stand-in (stubs/LanePcSsh).
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using CommonLibrary;
using FrontDesk;
using FrontDesk.Extensions;
using FrontDesk.Models.Reports;
using FrontDesk.Models.Results;
using FrontDesk.Reports;
using MyDatabase;
using Xunit;

[Collection("Settings files")]
public class SettingsAndReportsTests
{
    [Fact]
    public void LaneActivityRowsShowLimitAndCountsOnlyForOpenedLanes()
    {
        var game = new LaneActivityReportModel { Event = LaneEvent.Open, OpenGame = 30, NumberOfFrames = 10, NumberOfBowler = 4 };
        Assert.Equal(("3 Games", "4", "10"), (game.LimitView, game.NumberOfBowlerView, game.NumberOfFrameView));
        Assert.Equal("1 Game", new LaneActivityReportModel { Event = LaneEvent.OpenLeague, OpenGame = 10 }.LimitView);
        Assert.Equal("2:5", new LaneActivityReportModel { Event = LaneEvent.Tournament, OpenTime = 125 }.LimitView);
        Assert.Equal("UKN", new LaneActivityReportModel { Event = LaneEvent.Open }.LimitView);
        var close = new LaneActivityReportModel { Event = LaneEvent.CloseLane, OpenGame = 30, NumberOfBowler = 4 };
        Assert.Equal((" ", "", ""), (close.LimitView, close.NumberOfBowlerView, close.NumberOfFrameView));
    }

    [Fact]
    public void EachReportPrintsFieldsOfItsRowsUnderTheCentreName()
    {
        var saved = OperatorSettingsManager.Instance.Settings.ReceiptPrint;
        OperatorSettingsManager.Instance.Settings.ReceiptPrint = new ReceiptPrint { CenterName = "Strike Bowl" };
        try
        {
            var recap = new GameRecapReport(new BowlerEventAllGamesResultModel());
            var reports = new (A4LandscapeReportBase Report, Type Row)[]
            {
                (new LaneActivitiesReport(DateTime.Today, DateTime.Now, "", ""), typeof(LaneActivityReportModel)),
                (new OrdersReport(DateTime.Today, DateTime.Now, "Paid", "Cash"), typeof(OrderReportModel)),
                (new RevenueReport(DateTime.Today, DateTime.Now, "All", "All", "Paid"), typeof(RevenueReportModel)),
                (recap, typeof(BowlerResultModel)),
            };
            foreach (var (report, row) in reports)
            {
                var fields = report.Detail.Controls.SelectMany(c => c.ExpressionBindings).Select(b => b.Expression.Trim('[', ']'));
                Assert.NotEmpty(fields);
                Assert.All(fields, f => Assert.NotNull(row.GetProperty(f)));
                Assert.Equal("Strike Bowl", report.lblCenterName.Text);
            }
            // The A5 recap keeps every header, footer and column inside its 777-wide printable area.
            Assert.All(recap.Bands.SelectMany(b => b.Controls), c => Assert.True(c.LocationFloat.X + c.SizeF.Width <= 777F));
        }
        finally
        {
            OperatorSettingsManager.Instance.Settings.ReceiptPrint = saved;
        }
    }

    [Fact]
    public void ActivationRequestNeedsAnEmailAddress()
    {
        Assert.True("owner@bowl.example".IsValidEmail());
        Assert.All(new[] { null, "", "owner@bowl", "owner bowl@x.example", "@bowl.example" }, e => Assert.False(e.IsValidEmail()));
    }
}

// Uses the lane PC stand-in that LaneSshTests set up and read, so it runs in their collection, never beside them.
[Collection("Lane PC")]
public class LaneSoftwareUpdateTests
{
    [Fact]
    public async Task UpdateShGetsTheUploadedFileNameNotTheLocalPath()
    {
        using (var setup = Process.Start(new ProcessStartInfo("bash", $"\"{Path.GetDirectoryName(Source())}/../stubs/LanePcSsh/setup.sh\"") { UseShellExecute = false }))
        {
            setup.WaitForExit();
        }
        var local = Path.Combine(Path.GetTempPath(), "2.5.0.zip");
        File.WriteAllText(local, "update");
        var lane = new Lane(new LaneSettings { IP = "127.0.0.2" });
        lane.StopPolling();
        Assert.True(await lane.UploadFile(local, "/home/pi/2.5.0.zip", _ => { }));
        Assert.True(await lane.UnzipUpdateFileAndRestart(local));
        Assert.EndsWith("update.sh [2.5.0.zip]\n", File.ReadAllText("/home/pi/commands.log"));
    }

    static string Source([CallerFilePath] string path = "") => path;
}
