/*
 * A WPF page that builds a lane activity report. A combo box of date presets either fills and
 * locks the From and To pickers or unlocks them for manual entry. Apply checks both dates,
 * stretches the To end to the last second, turns the action text into a LaneEvent, reads the
 * matching DbLaneActivity rows within the time and lane ranges, and copies them into report models
 * shown in the grid. The range and the model list are kept in fields so Print can hand the same
 * rows and dates to the report preview; Print before any Apply passes an empty list and default
 * dates.
 */
using DevExpress.Xpf.Printing;
using FrontDesk.Helpers;
using FrontDesk.Models.Reports;
using FrontDesk.Reports;
using MyDatabase;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace FrontDesk.Panels
{
    /// <summary>
    /// Interaction logic for LaneActivityReportPanel.xaml
    /// </summary>
    public partial class LaneActivityReportPanel : Page
    {
        /// <summary>
        /// One list instance reused by every Apply, cleared and refilled in place; the grid and the
        /// printed report both read this same instance.
        /// </summary>
        List<LaneActivityReportModel> _laneActivityViews = new List<LaneActivityReportModel>();
        /// <summary>
        /// Set only by a successful Apply, after the To end has been widened, so Print reports the
        /// range that was actually queried.
        /// </summary>
        DateTime _filterDateFrom;
        DateTime _filterDateTo;
        public LaneActivityReportPanel()
        {
            InitializeComponent();
        }

        private void cboDateFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;

            // SelectionChanged can fire while the XAML is still being loaded, before the pickers
            // are ready, so nothing is touched until initialization ends.
            if (!IsInitialized)
                return;

            CultureInfo en = CultureInfo.InvariantCulture;
            // Presets are told apart by lower-cased substring checks in the order below; text
            // matching none of them leaves both pickers disabled with their old dates.
            var selValue = (e.Source as ComboBox).SelectedValue.ToString().ToLower();

            // Manual
            if (selValue.Contains("manual"))
            {
                // Manual keeps whatever dates the pickers already hold and only lets the user edit
                // them.
                dateFrom.IsEnabled = true;
                dateTo.IsEnabled = true;
                return;
            }

            dateFrom.IsEnabled = false;
            dateTo.IsEnabled = false;

            // Today
            var now = DateTime.Now;
            if (selValue.Contains("today"))
            {
                // Day and month are padded to two digits to fit the exact pattern, parsed with the
                // invariant culture; day 7 of month 3 gives "07/03/<year> 00:00".
                dateFrom.SelectedDate = DateTime.ParseExact(
                    $"{now.Day.ToString("D2")}/{now.Month.ToString("D2")}/{now.Year} 00:00",
                    "dd/MM/yyyy HH:mm",
                    en);
                dateTo.SelectedDate = DateTime.ParseExact(
                    $"{now.Day.ToString("D2")}/{now.Month.ToString("D2")}/{now.Year} 23:59",
                    "dd/MM/yyyy HH:mm",
                    en);
                return;
            }

            // Yesterday
            if (selValue.Contains("yesterday"))
            {
                var yesterday = now.AddDays(-1);
                dateFrom.SelectedDate = DateTime.ParseExact(
                    $"{yesterday.Day.ToString("D2")}/{yesterday.Month.ToString("D2")}/{yesterday.Year} 00:00",
                    "dd/MM/yyyy HH:mm",
                    en);
                dateTo.SelectedDate = DateTime.ParseExact(
                    $"{yesterday.Day.ToString("D2")}/{yesterday.Month.ToString("D2")}/{yesterday.Year} 23:59",
                    "dd/MM/yyyy HH:mm",
                    en);
                return;
            }

            // This Month
            if (selValue.Contains("this month"))
            {
                dateFrom.SelectedDate = DateTime.ParseExact(
                    $"01/{now.Month.ToString("D2")}/{now.Year} 00:00",
                    "dd/MM/yyyy HH:mm",
                    en);
                // DaysInMonth supplies the last day, so month 2 of a leap year ends on the 29th at
                // 23:59.
                dateTo.SelectedDate = DateTime.ParseExact(
                    $"{DateTime.DaysInMonth(now.Year, now.Month)}/{now.Month.ToString("D2")}/{now.Year} 23:59",
                    "dd/MM/yyyy HH:mm",
                    en);
                return;
            }

            // This Year
            if (selValue.Contains("this year"))
            {
                dateFrom.SelectedDate = DateTime.ParseExact(
                    $"01/01/{now.Year} 00:00",
                    "dd/MM/yyyy HH:mm",
                    en);
                dateTo.SelectedDate = DateTime.ParseExact(
                    $"{DateTime.DaysInMonth(now.Year, 12)}/12/{now.Year} 23:59",
                    "dd/MM/yyyy HH:mm",
                    en);
                return;
            }

            // Last Week
            if (selValue.Contains("last week"))
            {
                // Steps back one day at a time from today to the latest Monday, which is today
                // itself when today is a Monday.
                DayOfWeek monday = DayOfWeek.Monday;
                var lastMonday = DateTime.Today;
                while (lastMonday.DayOfWeek != monday)
                {
                    lastMonday = lastMonday.AddDays(-1);
                }
                // The previous week runs from seven days before that Monday to the Sunday just
                // before it; if today is a Wednesday, lastMonday is two days back and the range
                // covers the whole week before.
                var lastFrom = lastMonday.AddDays(-7);
                var lastTo = lastMonday.AddDays(-1);
                dateFrom.SelectedDate = DateTime.ParseExact(
                    $"{lastFrom.Day.ToString("D2")}/{lastFrom.Month.ToString("D2")}/{lastFrom.Year} 00:00",
                    "dd/MM/yyyy HH:mm",
                    en);
                // This To value is 00:00 rather than 23:59; Apply later moves it to 23:59:59
                // because its hour is not 23.
                dateTo.SelectedDate = DateTime.ParseExact(
                    $"{lastTo.Day.ToString("D2")}/{lastTo.Month.ToString("D2")}/{lastTo.Year} 00:00",
                    "dd/MM/yyyy HH:mm",
                    en);
                return;
            }

            // Last Month
            if (selValue.Contains("last month"))
            {
                // AddMonths(-1) in January lands in December of the previous year, so the year is
                // taken from lastMonth rather than now.
                var lastMonth = now.AddMonths(-1);
                dateFrom.SelectedDate = DateTime.ParseExact(
                    $"01/{lastMonth.Month.ToString("D2")}/{lastMonth.Year} 00:00",
                    "dd/MM/yyyy HH:mm",
                    en);
                dateTo.SelectedDate = DateTime.ParseExact(
                    $"{DateTime.DaysInMonth(lastMonth.Year, lastMonth.Month)}/{lastMonth.Month.ToString("D2")}/{lastMonth.Year} 23:59",
                    "dd/MM/yyyy HH:mm",
                    en);
                return;
            }


            // Last Year
            if (selValue.Contains("last year"))
            {
                var lastYear = now.AddYears(-1);
                dateFrom.SelectedDate = DateTime.ParseExact(
                    $"01/01/{lastYear.Year} 00:00",
                    "dd/MM/yyyy HH:mm",
                    en);
                dateTo.SelectedDate = DateTime.ParseExact(
                    $"{DateTime.DaysInMonth(lastYear.Year, 12)}/12/{lastYear.Year} 23:59",
                    "dd/MM/yyyy HH:mm",
                    en);
                return;
            }

        }

        private void btnApplyFilter_Click(object sender, RoutedEventArgs e)
        {
            DateTime from, to;

            // Check Date From
            if (dateFrom.SelectedDate == null)
            {
                // Shows the message on lblMsg and highlights the empty picker; no query runs.
                StoryBoards.ShowErrorStoryBoard(
                    "Date from is not selected",
                    lblMsg,
                    dateFrom,
                    true);
                return;
            }
            else if (dateTo.SelectedDate == null)
            {
                StoryBoards.ShowErrorStoryBoard(
                    "Date to is not selected",
                    lblMsg,
                    dateTo,
                    true);
                return;
            }

            // The grid is unbound before the shared list is cleared and refilled; binding it again
            // afterwards makes it show the new contents of the same list.
            grdActivities.ItemsSource = null;

            from = (DateTime)dateFrom.SelectedDate;
            var t = (DateTime)dateTo.SelectedDate;
            // A picker date picked by hand has time 00:00; widening it to 23:59:59 makes the To
            // day inclusive. Preset ends at 23:59 take the seconds of that last minute too.
            if (t.Hour != 23)
            {
                // Date drops any time part, so a hand-picked day at 00:00 or 10:30 both become
                // 23:59:59 of that day.
                to = t.Date.Add(new TimeSpan(23, 59, 59));
            }
            else
            {
                to = t.AddSeconds(59);
            }
            _filterDateFrom = from;
            _filterDateTo = to;

            List<DbLaneActivity> ret = null;
            // The lane combos hold the strings "1" to the lane count; if From is above To, no row
            // can satisfy both bounds and the result is empty.
            var laneFrom = int.Parse(cboLaneFrom.Text);
            var laneTo = int.Parse(cboLaneTo.Text);
            // NONE stands for "All"; any action text not listed below also falls through to no
            // event filter.
            var laneEvent = LaneEvent.NONE;
            switch (cboLaneAction.Text)
            {
                case "Open Lane":
                    laneEvent = LaneEvent.Open;
                    break;
                case "Close Lane":
                    laneEvent = LaneEvent.CloseLane;
                    break;
                case "Open League":
                    laneEvent = LaneEvent.OpenLeague;
                    break;
                case "Close League":
                    laneEvent = LaneEvent.CloseLeague;
                    break;
                case "Transfer":
                    laneEvent = LaneEvent.Transfer;
                    break;
                case "Remote":
                    laneEvent = LaneEvent.Remote;
                    break;
                case "Extend":
                    laneEvent = LaneEvent.Extend;
                    break;
                case "Restore":
                    laneEvent = LaneEvent.Restore;
                    break;
                case "Practice":
                    laneEvent = LaneEvent.OpenPractice;
                    break;
                default:
                    break;
            }

            using (Db db = new Db())
            {
                // Both queries share the time and lane bounds, which are inclusive at each end;
                // only a specific action adds a filter on the event, compared as integers.
                if (laneEvent ==  LaneEvent.NONE)
                {
                    ret = db.LaneActivities
                        .Where(a => a.Time >= from
                                    && a.Time <= to)
                        .Where(a => a.Lane >= laneFrom
                                    && a.Lane <= laneTo)
                        .ToList();
                }
                else
                {
                    ret = db.LaneActivities
                        .Where(a => a.Time >= from
                                    && a.Time <= to)
                        .Where(a => a.Lane >= laneFrom
                                    && a.Lane <= laneTo)
                        .Where(a => (int)a.Event == (int)laneEvent)
                        .ToList();
                }
            }

            if (ret == null)
                return;

            // Clearing here rather than creating a new list keeps the field instance that the grid
            // and Print refer to.
            _laneActivityViews.Clear();
            foreach (var at in ret)
            {
                // Each entity is copied field by field into a report model; the row's Time is
                // stored as CreateTime.
                _laneActivityViews.Add(new LaneActivityReportModel
                {
                    Id = at.Id,
                    CreateTime = at.Time,
                    Lane = at.Lane,
                    LaneDes = at.LaneDes,
                    IsLeague = at.IsLeague,
                    OpenGame = at.OpenGame,
                    OpenTime = at.OpenTime,
                    IsMember = at.IsMember,
                    MemberId = at.MemberId,
                    Description = at.Description,
                    Event = at.Event,
                    PracticeTime = at.PracticeTime,
                    StrikeMode = at.StrikeMode,
                    GameId = at.GameId,
                    LeagueGameSession = at.LeagueGameSession,
                    LimitType = at.LimitType,
                    NumberOfFrames = at.NumberOfFrames,
                    NumberOfBowler = at.NumberOfBowler,
                });
            }
            grdActivities.ItemsSource = _laneActivityViews;
            // Shows how many rows the query returned.
            txtTx.Text = ret?.Count.ToString();
        }

        private void Page_Initialized(object sender, EventArgs e)
        {
            // Lanes are numbered from 1 to NumberOfLanes; both combos start on lane 1, so the
            // default range covers only the first lane.
            var nol = LanesFactory.Instance.NumberOfLanes;
            for (int i = 0; i < nol; ++i)
            {
                cboLaneFrom.Items.Add((i+1).ToString());
                cboLaneTo.Items.Add((i + 1).ToString());
            }
            cboLaneFrom.SelectedIndex = 0;
            cboLaneTo.SelectedIndex = 0;
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // The report receives the stored range and two empty strings, with the rows from the
            // last Apply as its data source.
            LaneActivitiesReport report = new LaneActivitiesReport(_filterDateFrom, _filterDateTo, "", "");
            report.DataSource = _laneActivityViews;
            PrintHelper.ShowPrintPreview(this, report);
        }
    }
}
