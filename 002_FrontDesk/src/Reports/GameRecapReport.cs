using FrontDesk.Models.Results;

namespace FrontDesk.Reports
{
    /// <summary>
    /// One line per bowler (BowlerResultModel) of a session: the scratch score of each game and
    /// the totals.
    /// </summary>
    public class GameRecapReport : A5LandscapeReportBase
    {
        public GameRecapReport(BowlerEventAllGamesResultModel model)
        {
            SetHeader($"Games Recap {model.Event?.Name}".Trim(), model.Event?.Date.ToString("f") ?? "");
            AddColumns(("Bowler", "Name", 170F), ("Team", "TeamName", 130F), ("G1", "ScratchGame1", 50F),
                ("G2", "ScratchGame2", 50F), ("G3", "ScratchGame3", 50F), ("G4", "ScratchGame4", 50F),
                ("G5", "ScratchGame5", 50F), ("G6", "ScratchGame6", 50F), ("Scratch", "ScratchTotal", 60F),
                ("HDCP", "SumOfHandicapOfAllGames", 50F), ("Total", "HandicapTotal", 67F));
        }
    }
}
