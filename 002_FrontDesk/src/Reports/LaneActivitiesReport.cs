/*
 * Builds a lane activity report on the A4 landscape base. The header names the chosen action, the
 * lanes and the period, and each column shows one field of the row model.
 */
using System;

namespace FrontDesk.Reports
{
    /// <summary>
    /// Lane activity rows (LaneActivityReportModel) for the period, one line each.
    /// </summary>
    public class LaneActivitiesReport : A4LandscapeReportBase
    {
        public LaneActivitiesReport(DateTime from, DateTime to, string laneAction, string lanes)
        {
            // With an empty action and lanes, Trim leaves "Lane Activities"; with only the action
            // empty, a double space stays inside the title.
            SetHeader($"Lane Activities {laneAction} {lanes}".Trim(), $"{from:g} - {to:g}");
            // Each tuple gives a caption, the row field it shows and a width; the widths add up to
            // 1000.
            AddColumns(("Time", "CreateTime", 150F), ("Lane", "Lane", 50F), ("Event", "Event", 110F),
                ("League", "IsLeagueView", 60F), ("Limit", "LimitView", 90F), ("Bowlers", "NumberOfBowlerView", 70F),
                ("Frames", "NumberOfFrameView", 70F), ("Strike mode", "StrikeModeView", 90F), ("Description", "Description", 310F));
        }
    }
}
