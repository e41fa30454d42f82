/*
 * Builds an order report page: a preset or manual date range, optional times of day, an order
 * status and a payment method select orders from the database, which are shown in a grid and can
 * be printed. Choosing a preset in the date combo box fills and locks the two date pickers, while
 * the manual choice unlocks them. Applying the filter validates the inputs, stores the final range
 * and choices in fields, runs the query and refills a shared list. Printing reuses that list and
 * the stored range, so it reflects the last applied filter.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Printing;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using FrontDesk.Helpers;
using FrontDesk.Models.Reports;
using FrontDesk.Reports;
using MyDatabase;

namespace FrontDesk.Panels;

public partial class OrderReportPanel : Page
{
    /// <summary>
    /// Set from the payment combo box text on each apply, but used in the query only when a
    /// specific method is selected.
    /// </summary>
    private PaidByEnum _paymentMethod;

    /// <summary>
    /// Set from the status combo box text; when the text matches no case it keeps its earlier
    /// value, which starts as the enum's default.
    /// </summary>
    private OrderStatusEnum _orderStatus;

    /// <summary>
    /// Effective range bounds after the optional time-of-day overrides, kept for the print header.
    /// </summary>
    private DateTime _filterDateFrom;

    private DateTime _filterDateTo;
    
    /// <summary>
    /// The same list instance is bound to the grid and handed to the printed report, so it is
    /// cleared and refilled rather than replaced.
    /// </summary>
    private List<OrderReportModel> _ordersReport = new List<OrderReportModel>();

    public OrderReportPanel()
    {
        InitializeComponent();
    }
    
    private void cboDateFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        e.Handled = true;
        // SelectionChanged can fire while InitializeComponent is still running, before the other
        // controls exist.
        if (!IsInitialized)
            return;
        CultureInfo culture = CultureInfo.InvariantCulture;

        // Presets are matched by lowercase substring, so the combo box values must contain these
        // phrases.
        var item = ((ComboBox)e.Source).SelectedValue.ToString().ToLower();
        
        if (item.Contains("manual"))
        {
            // Manual mode clears the time boxes so no earlier times are applied, and the labels
            // show the default whole-day span.
            dateFrom.IsEnabled = true;
            dateTo.IsEnabled = true;
            txtTimeFrom.Text = String.Empty;
            txtTimeTo.Text = String.Empty;
            lblTimeFrom.Text = "00:00";
            lblTimeTo.Text = "23:59";
            return;
        }

        dateFrom.IsEnabled = false;
        dateTo.IsEnabled = false;
        
        DateTime now = DateTime.Now;
        
        if (item.Contains("today"))
        {
            // Dates are rebuilt as dd/MM/yyyy HH:mm text and parsed with the invariant culture, so
            // the fixed format never depends on regional settings.
            dateFrom.SelectedDate = DateTime.ParseExact($"{now.Day.ToString("D2")}/{now.Month.ToString("D2")}/{now.Year} 00:00", "dd/MM/yyyy HH:mm", culture);
            dateTo.SelectedDate = DateTime.ParseExact($"{now.Day.ToString("D2")}/{now.Month.ToString("D2")}/{now.Year} 23:59", "dd/MM/yyyy HH:mm", culture);
            return;
        }

        if (item.Contains("yesterday"))
        {
            DateTime yesterday = now.AddDays(-1);
            dateFrom.SelectedDate = DateTime.ParseExact($"{yesterday.Day.ToString("D2")}/{yesterday.Month.ToString("D2")}/{yesterday.Year} 00:00", "dd/MM/yyyy HH:mm", culture);
            dateTo.SelectedDate = DateTime.ParseExact($"{yesterday.Day.ToString("D2")}/{yesterday.Month.ToString("D2")}/{yesterday.Year} 23:59", "dd/MM/yyyy HH:mm", culture);
            return;
        }
        
        if (item.Contains("this month"))
        {
            dateFrom.SelectedDate = DateTime.ParseExact($"01/{now.Month.ToString("D2")}/{now.Year} 00:00", "dd/MM/yyyy HH:mm", culture);
            // DaysInMonth supplies the last day, for example 29 for February in a leap year.
            dateTo.SelectedDate = DateTime.ParseExact($"{DateTime.DaysInMonth(now.Year, now.Month)}/{now.Month.ToString("D2")}/{now.Year} 23:59", "dd/MM/yyyy HH:mm", culture);
            return;
        }
        
        if (item.Contains("this year"))
        {
            dateFrom.SelectedDate = DateTime.ParseExact($"01/01/{now.Year} 00:00", "dd/MM/yyyy HH:mm", culture);
            dateTo.SelectedDate = DateTime.ParseExact($"31/12/{now.Year} 23:59", "dd/MM/yyyy HH:mm", culture);
            return;
        }
        if (item.Contains("last week"))
        {
            DayOfWeek monday = DayOfWeek.Monday;

            // we take today date and go previous day until we find Monday
            DateTime lastMonday = DateTime.Today;
            // Walks back to the Monday of the current week; if today is a Monday, the loop does
            // not run.
            while (lastMonday.DayOfWeek != monday)
                lastMonday = lastMonday.AddDays(-1);

            // add -7 days for staring of week and -1 day for ending of week
            DateTime wStart = lastMonday.AddDays(-7);
            DateTime wEnd = lastMonday.AddDays(-1);
            dateFrom.SelectedDate = DateTime.ParseExact($"{wStart.Day.ToString("D2")}/{wStart.Month.ToString("D2")}/{wStart.Year} 00:00", "dd/MM/yyyy HH:mm", culture);
            // The end is set at 00:00, and the apply handler then widens any end whose hour is not
            // 23 to 23:59:59.
            dateTo.SelectedDate = DateTime.ParseExact($"{wEnd.Day.ToString("D2")}/{wEnd.Month.ToString("D2")}/{wEnd.Year} 00:00", "dd/MM/yyyy HH:mm", culture);
            return;
        }
        if (item.Contains("last month"))
        {
            // AddMonths clamps the day, so the 31st of March becomes the end of February; only the
            // month and year are used afterward.
            DateTime prevMonth = now.AddMonths(-1);
            dateFrom.SelectedDate = DateTime.ParseExact($"01/{prevMonth.Month.ToString("D2")}/{prevMonth.Year} 00:00", "dd/MM/yyyy HH:mm", culture);
            dateTo.SelectedDate = DateTime.ParseExact($"{DateTime.DaysInMonth(prevMonth.Year, prevMonth.Month)}/{prevMonth.Month.ToString("D2")}/{prevMonth.Year} 23:59", "dd/MM/yyyy HH:mm", culture);
            return;
        }
        
        if (item.Contains("last year"))
        {
            DateTime prevYear = now.AddYears(-1);
            dateFrom.SelectedDate = DateTime.ParseExact($"01/01/{prevYear.Year} 00:00", "dd/MM/yyyy HH:mm", culture);
            // December always has 31 days, so this is the last day of the previous year.
            dateTo.SelectedDate = DateTime.ParseExact($"{DateTime.DaysInMonth(prevYear.Year, 12)}/12/{prevYear.Year} 23:59", "dd/MM/yyyy HH:mm", culture);
        }
    }
    
    private void btnApplyFilter_Click(object sender, RoutedEventArgs e)
    {
        // The order count is reset before validation, so a failed apply shows zero.
        txtTx.Text = "0";
        
        if (dateFrom.SelectedDate == null)
        {
            StoryBoards.ShowErrorStoryBoard("Date from is not selected", lblErrorMsg, dateFrom, true);
            return;
        }
        if (dateTo.SelectedDate == null)
        {
            StoryBoards.ShowErrorStoryBoard("Date to is not selected", lblErrorMsg, dateTo, true);
            return;
        } 
        
        // The grid is unbound before the list is cleared and bound again afterward, because a
        // plain List gives the grid no change notifications.
        grdActivities.ItemsSource = null;
        
        _ordersReport.Clear();

        DateTime dateFromFilter = (DateTime)dateFrom.SelectedDate;
        // An end date whose hour is 23 comes from a preset and is kept as is; any other hour is
        // widened to 23:59:59 of that day.
        DateTime dateToFilter = ((DateTime)dateTo.SelectedDate).Hour != 23
            ? ((DateTime)dateTo.SelectedDate).Date + new TimeSpan(23, 59, 59)
            : (DateTime)dateTo.SelectedDate;

        _filterDateFrom = dateFromFilter;
        _filterDateTo = dateToFilter;
        
        int minutes, hours, minutesTo, hoursTo;
        
        // check if timespan is set properly
        DateTime checkTimeSpan = DateTime.Now;
        DateTime checkTimeSpan2 = DateTime.Now;
        if (txtTimeFrom.Text.Length > 0 )
        {
            // Only the hour and minute of the parsed text are used, and its date part is ignored.
            if (!DateTime.TryParse(txtTimeFrom.Text, out checkTimeSpan))
            {
                StoryBoards.ShowErrorStoryBoard("Please enter valid Time From", lblErrorMsg, txtTimeFrom, true);
                return;
            }

            hours = checkTimeSpan.Hour;
            minutes = checkTimeSpan.Minute;
            _filterDateFrom = _filterDateFrom.Date + new TimeSpan(hours, minutes, 0);
        }
        if (txtTimeTo.Text.Length > 0)
        {
            if (!DateTime.TryParse(txtTimeTo.Text, out checkTimeSpan2))
            {
                StoryBoards.ShowErrorStoryBoard("Please enter valid Time To", lblErrorMsg, txtTimeTo, true);
                return;
            }
            
            hoursTo = checkTimeSpan2.Hour;
            minutesTo = checkTimeSpan2.Minute;
            // Adding 59 seconds includes the whole end minute: 14:30 becomes 14:30:59 on the end
            // date.
            _filterDateTo = _filterDateTo.Date + new TimeSpan(hoursTo,minutesTo, 59);
            
        }
            
        
        switch (cboSourceOfIncome.Text)
        {
            case "Cash":
                _paymentMethod = PaidByEnum.Cash;
                break;
            case "Bank card":
                _paymentMethod = PaidByEnum.BankCard;
                break;
            case "Prepaid":
                _paymentMethod = PaidByEnum.PrePaid;
                break;
        }
        
        switch (cboOrderStatusFilter.Text)
        {
            case "WaitToPay":
                _orderStatus = OrderStatusEnum.WaitToPay;
                break;
            case "Paid":
                _orderStatus = OrderStatusEnum.Paid;
                break;
            case "Cancelled":
                _orderStatus = OrderStatusEnum.Cancelled;
                break;
            case "Refunded":
                _orderStatus = OrderStatusEnum.Refunded;
                break;
        }

        // The context is disposed when the handler returns, after ToList and the item counts have
        // run.
        using var ctx = new Db();

        // The status filter is always applied, and the included items let each order's count below
        // come from the loaded data.
        var result = ctx.Orders
            .Where(x => x.CreateTime >= _filterDateFrom && x.CreateTime <= _filterDateTo) 
            .Where(x => x.OrderStatus == _orderStatus) 
            .Include(x => x.OrderedItems); 
        
        // Index 0 of the payment combo box means every method, so no payment filter is added.
        if (cboSourceOfIncome.SelectedIndex > 0)
        {
            result = result.Where(x => x.PaidBy == _paymentMethod);
        }
        
        var orders = result.ToList();
        
        foreach (var order in orders)
        {
            _ordersReport.Add(new OrderReportModel()
            {
                Id = order.Id,
                CreateTime = order.CreateTime,
                OrderStatus = order.OrderStatus,
                PaidBy = order.PaidBy,
                OrderedItems = order.OrderedItems.Count(),
                TotalPriceBeforeTax = order.TotalPriceBeforeTax,
                SumTaxAmount = order.SumTaxAmount,
                TotalRoundedPayableAmount = order.TotalRoundedPayableAmount,
            });
        }
        
        grdActivities.ItemsSource = _ordersReport;
        txtTx.Text = _ordersReport.Count.ToString();
    }
    
    
    private void btnPrint_Click(object sender, RoutedEventArgs e)
    {
        // The dates come from the last applied filter, while the status and payment captions are
        // read from the combo boxes as they are at print time.
        var report = new OrdersReport(
            _filterDateFrom,
            _filterDateTo,
            cboOrderStatusFilter.Text,
            cboSourceOfIncome.Text
        );
        report.DataSource= _ordersReport;
       
        PrintHelper.ShowPrintPreview(this, report);
    }
}
