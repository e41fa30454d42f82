/*
 * Lets the user pick a date range and a payment source, then lists the matching financial
 * transactions with their sum and count. The combo handler fills the two date pickers from a
 * preset and makes them editable only for a manual choice. The apply handler reads those pickers,
 * queries Db for transactions from the start date up to the end of the end date, filters them by
 * the source text, and fills the grid and totals. The pickers are the only state the two handlers
 * share.
 */
using FrontDesk.Helpers;
using MyDatabase;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace FrontDesk.Panels
{
    /// <summary>
    /// Interaction logic for FinancialReportPanel.xaml
    /// </summary>
    public partial class FinancialReportPanel : Page
    {
        public FinancialReportPanel()
        {
            InitializeComponent();
        }

        private void cboDateFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Marks the routed SelectionChanged event as handled so that parent elements do not
            // react to it as well.
            e.Handled = true;
            // The selection can change while the XAML is still loading, before the pickers and the
            // rest of the page are ready.
            if (!this.IsInitialized)
                return;

            var ci = CultureInfo.InvariantCulture;
            // Presets are chosen by lower-cased substring matches on the selected value, so the
            // item texts must contain these phrases.
            var selectedItem = ((e.Source as ComboBox).SelectedValue).ToString().ToLower();

            // The manual choice matches none of the presets below, so the pickers keep their
            // current dates.
            if (selectedItem.Contains("manual"))
            {
                this.dateFrom.IsEnabled = true;
                this.dateTo.IsEnabled = true;
            }
            else
            {
                this.dateFrom.IsEnabled = false;
                this.dateTo.IsEnabled = false;
            }

            var todayDT = DateTime.Now;
            if (selectedItem.Contains("today"))
            {
                // Each preset builds text in "dd/MM/yyyy HH:mm" and parses it with the invariant
                // culture, which gives midnight of the chosen day.
                var today = $"{todayDT.Day.ToString("D2")}/{todayDT.Month.ToString("D2")}/{todayDT.Year} 00:00";
                this.dateFrom.SelectedDate = DateTime.ParseExact(today, "dd/MM/yyyy HH:mm", ci);
                var todayEnd = $"{todayDT.Day.ToString("D2")}/{todayDT.Month.ToString("D2")}/{todayDT.Year} 23:59";
                this.dateTo.SelectedDate = DateTime.ParseExact(todayEnd, "dd/MM/yyyy HH:mm", ci);
            }
            else if (selectedItem.Contains("yesterday"))
            {
                var yesterday = todayDT.AddDays(-1d);
                var yesterdayFrom = $"{yesterday.Day.ToString("D2")}/{yesterday.Month.ToString("D2")}/{yesterday.Year} 00:00";
                this.dateFrom.SelectedDate = DateTime.ParseExact(yesterdayFrom, "dd/MM/yyyy HH:mm", ci);
                var yesterdayTo = $"{yesterday.Day.ToString("D2")}/{yesterday.Month.ToString("D2")}/{yesterday.Year} 23:59";
                this.dateTo.SelectedDate = DateTime.ParseExact(yesterdayTo, "dd/MM/yyyy HH:mm", ci);
            }
            else if (selectedItem.Contains("this month"))
            {
                var thisMonthFrom = $"01/{todayDT.Month.ToString("D2")}/{todayDT.Year} 00:00";
                this.dateFrom.SelectedDate = DateTime.ParseExact(thisMonthFrom, "dd/MM/yyyy HH:mm", ci);
                // DaysInMonth returns 28 to 31, so the end falls on the real last day of the
                // month.
                var lastDay = DateTime.DaysInMonth(todayDT.Year, todayDT.Month);
                var thisMonthTo = $"{lastDay}/{todayDT.Month.ToString("D2")}/{todayDT.Year} 23:59";
                this.dateTo.SelectedDate = DateTime.ParseExact(thisMonthTo, "dd/MM/yyyy HH:mm", ci);
            }
            else if (selectedItem.Contains("this year"))
            {
                var thisYearFrom = $"01/01/{todayDT.Year} 00:00";
                this.dateFrom.SelectedDate = DateTime.ParseExact(thisYearFrom, "dd/MM/yyyy HH:mm", ci);
                var lastDay = DateTime.DaysInMonth(todayDT.Year, 12);
                var thisYearTo = $"{lastDay}/12/{todayDT.Year} 23:59";
                this.dateTo.SelectedDate = DateTime.ParseExact(thisYearTo, "dd/MM/yyyy HH:mm", ci);
            }
            else if (selectedItem.Contains("last week"))
            {
                var weekStart = DayOfWeek.Monday;
                // DateTime.Today carries no time of day. The loop steps back at most six days, and
                // a Monday stays where it is.
                var thisMonday = DateTime.Today;
                while (thisMonday.DayOfWeek != weekStart)
                    thisMonday = thisMonday.AddDays(-1);

                // Last week runs from the Monday before this one to the Sunday just gone. For
                // example, on a Wednesday the loop steps back two days, and the range is that
                // Monday minus 7 to minus 1.
                var lastWeekStart = thisMonday.AddDays(-7);
                var lastWeekEnd = thisMonday.AddDays(-1);
                var lastWeekFrom = $"{lastWeekStart.Day.ToString("D2")}/{lastWeekStart.Month.ToString("D2")}/{lastWeekStart.Year} 00:00";
                this.dateFrom.SelectedDate = DateTime.ParseExact(lastWeekFrom, "dd/MM/yyyy HH:mm", ci);
                // The end is set to 00:00, not 23:59; btnApplyFilter_Click widens every end to the
                // whole of its day.
                var lastWeekTo = $"{lastWeekEnd.Day.ToString("D2")}/{lastWeekEnd.Month.ToString("D2")}/{lastWeekEnd.Year} 00:00";
                this.dateTo.SelectedDate = DateTime.ParseExact(lastWeekTo, "dd/MM/yyyy HH:mm", ci);
            }
            else if (selectedItem.Contains("last month"))
            {
                // Only the month and year are used, so the day clamping done by AddMonths does not
                // matter. In January this gives December of the year before.
                var lastMonth = todayDT.AddMonths(-1);
                var lastMonthFrom = $"01/{lastMonth.Month.ToString("D2")}/{lastMonth.Year} 00:00";
                this.dateFrom.SelectedDate = DateTime.ParseExact(lastMonthFrom, "dd/MM/yyyy HH:mm", ci);

                var lastDay = DateTime.DaysInMonth(lastMonth.Year, lastMonth.Month);
                var lastMonthTo = $"{lastDay}/{lastMonth.Month.ToString("D2")}/{lastMonth.Year} 23:59";
                this.dateTo.SelectedDate = DateTime.ParseExact(lastMonthTo, "dd/MM/yyyy HH:mm", ci);
            }
            else if (selectedItem.Contains("last year"))
            {
                DateTime now = DateTime.Now;
                var fromLastYear = now.AddYears(-1);
                var lastYearFrom = $"01/01/{fromLastYear.Year} 00:00";
                this.dateFrom.SelectedDate = DateTime.ParseExact(lastYearFrom, "dd/MM/yyyy HH:mm", ci);
                var lastDay = DateTime.DaysInMonth(fromLastYear.Year, 12);
                var lastYearTo = $"{lastDay}/12/{fromLastYear.Year} 23:59";
                this.dateTo.SelectedDate = DateTime.ParseExact(lastYearTo, "dd/MM/yyyy HH:mm", ci);
            }
        }

        private void btnApplyFilter_Click(object sender, RoutedEventArgs e)
        {
            // The sum shows 0 during checking and stays 0 when no rows match.
            this.txtSum.Text = "0";
            if (this.dateFrom.SelectedDate.HasValue == false)
            {
                StoryBoards.ShowErrorStoryBoard("Date from is not selected", lblMsg, dateFrom, true);
                return;
            }
            if (this.dateTo.SelectedDate.HasValue == false)
            {
                StoryBoards.ShowErrorStoryBoard("Date to is not selected", lblMsg, dateTo, true);
                return;
            }

            // The grid is cleared first, so any early return below leaves it empty.
            grdFinantialTransactions.ItemsSource = null;

            DateTime from, to;
            from = this.dateFrom.SelectedDate.Value;
            // Every end, from a preset at 23:59 or a hand-picked date at midnight, is moved to the
            // start of the next day, so the whole day counts.
            to = this.dateTo.SelectedDate.Value.Date.AddDays(1);

            // The list stays null when the source text matches none of the four choices.
            List<DbFinancialTransaction> list = null;
            // ToList runs each query before the using block disposes the context.
            using (var db = new Db())
            {
                if (cboSourceOfIncome.Text == "All")
                    list = db.FinancialTransactions.Where(ft => ft.Date >= from && ft.Date < to).ToList();
                else if (cboSourceOfIncome.Text == "Bank card")
                    list = db.FinancialTransactions.Where(ft => ft.Date >= from && ft.Date < to && ft.SourceOfIncome == PaidBy.BankCard).ToList();
                else if (cboSourceOfIncome.Text == "Cash")
                    list = db.FinancialTransactions.Where(ft => ft.Date >= from && ft.Date < to && ft.SourceOfIncome == PaidBy.Cash).ToList();
                else if (cboSourceOfIncome.Text == "Prepaid")
                    list = db.FinancialTransactions.Where(ft => ft.Date >= from && ft.Date < to && ft.SourceOfIncome == PaidBy.PrePaid).ToList();
            }
            if (list == null)
                return;
            // For an empty result, the grid stays empty and the sum stays 0, but the count box
            // keeps its earlier value.
            if (list.Count == 0)
                return;

            var sum = list.Sum(df => df.Value);
            this.txtSum.Text = sum.ToString();
            this.txtTx.Text = list.Count.ToString();

            grdFinantialTransactions.ItemsSource = list;
        }
    }
}
