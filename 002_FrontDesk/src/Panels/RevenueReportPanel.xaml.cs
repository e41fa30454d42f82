/*
 * Builds a revenue report of ordered items inside a chosen date and time window. The date preset
 * combo fills the two date pickers. The apply button reads those pickers, the optional time boxes
 * and three filter combos into fields, then queries `Db`. It groups the rows by price role and
 * product, fills the grid and shows the totals. The print button reuses the stored filter fields
 * and result list, so it prints whatever the last apply produced; before any apply, the dates are
 * `DateTime` defaults and the list is empty.
 */
using DevExpress.Xpf.Printing;
using FrontDesk.Helpers;
using FrontDesk.Models.Reports;
using FrontDesk.Reports;
using MyDatabase;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FrontDesk.Panels
{
    public partial class RevenueReportPanel : Page
    {
        /// <summary>
        /// Product filter id: 0 for "All", 1 to 4 for the named products. It is compared against
        /// each group's product id when a specific product is chosen.
        /// </summary>
        private long _productId;
        private ProductTypeEnum _productType;
        /// <summary>
        /// Payment method and order status are only applied to the query when their combo's
        /// selected index is above 0.
        /// </summary>
        private PaidByEnum _paymentMethod;
        private OrderStatusEnum _orderStatus;
        private DateTime _filterDateFrom;
        private DateTime _filterDateTo;
        /// <summary>
        /// Rows bound to the grid and handed to the print report. Each apply clears and refills
        /// this list.
        /// </summary>
        List<RevenueReportModel> _revenueReportView = new List<RevenueReportModel>();
        public RevenueReportPanel()
        {
            InitializeComponent();
        }

        private void cboDateFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Marks the routed event handled so the selection change does not bubble further up
            // the visual tree.
            e.Handled = true;

            // Ignores selection changes raised before the page finishes initializing, such as a
            // combo's initial selection while the XAML loads.
            if (!this.IsInitialized)
                return;

            System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
            // The selected value is lowercased and matched with `Contains`. Item text only has to
            // include a phrase such as "last month", and the branches are tried in the order
            // written.
            string selectedValue = (((e.Source as ComboBox).SelectedValue).ToString()).ToLower();
            // Manual mode lets the user pick dates and clears the time boxes. The labels show the
            // whole-day bounds that apply when the time boxes stay empty.
            if (selectedValue.Contains("manual"))
            {
                dateFrom.IsEnabled = true;
                dateTo.IsEnabled = true;
                txtTimeFrom.Text = string.Empty;
                txtTimeTo.Text = string.Empty;
                lblTimeFrom.Text = "00:00";
                lblTimeTo.Text = "23:59";
            }
            else
            {
                dateFrom.IsEnabled = false;
                dateTo.IsEnabled = false;
                // Every preset is computed from the local clock at the moment of selection.
                DateTime dt = DateTime.Now;
                if (selectedValue.Contains("today"))
                {
                    // Builds a "dd/MM/yyyy HH:mm" string and parses it back with the invariant
                    // culture, which gives the day at 00:00 and 23:59. For example, 5 March
                    // becomes "05/03/yyyy 00:00".
                    dateFrom.SelectedDate = DateTime.ParseExact($"{dt.Day.ToString("D2")}/{dt.Month.ToString("D2")}/{dt.Year} 00:00", "dd/MM/yyyy HH:mm", cultureInfo);
                    dateTo.SelectedDate = DateTime.ParseExact($"{dt.Day.ToString("D2")}/{dt.Month.ToString("D2")}/{dt.Year} 23:59", "dd/MM/yyyy HH:mm", cultureInfo);
                }
                else if (selectedValue.Contains("yesterday"))
                {
                    // Only the day, month and year of this value are used, so the time of day when
                    // the selection is made does not matter.
                    var yesterday = dt.AddDays(-1);
                    dateFrom.SelectedDate = DateTime.ParseExact($"{yesterday.Day.ToString("D2")}/{yesterday.Month.ToString("D2")}/{yesterday.Year} 00:00", "dd/MM/yyyy HH:mm", cultureInfo);
                    dateTo.SelectedDate = DateTime.ParseExact($"{yesterday.Day.ToString("D2")}/{yesterday.Month.ToString("D2")}/{yesterday.Year} 23:59", "dd/MM/yyyy HH:mm", cultureInfo);
                }
                else if (selectedValue.Contains("this month"))
                {
                    // `DaysInMonth` supplies the last day, e.g. 29 for February in a leap year, so
                    // the range ends on the month's final day at 23:59.
                    dateFrom.SelectedDate = DateTime.ParseExact($"01/{dt.Month.ToString("D2")}/{dt.Year} 00:00", "dd/MM/yyyy HH:mm", cultureInfo);
                    dateTo.SelectedDate = DateTime.ParseExact($"{DateTime.DaysInMonth(dt.Year, dt.Month)}/{dt.Month.ToString("D2")}/{dt.Year} 23:59", "dd/MM/yyyy HH:mm", cultureInfo);
                }
                else if (selectedValue.Contains("this year"))
                {
                    dateFrom.SelectedDate = DateTime.ParseExact($"01/01/{dt.Year} 00:00", "dd/MM/yyyy HH:mm", cultureInfo);
                    dateTo.SelectedDate = DateTime.ParseExact($"{DateTime.DaysInMonth(dt.Year, 12)}/12/{dt.Year} 23:59", "dd/MM/yyyy HH:mm", cultureInfo);
                }
                else if (selectedValue.Contains("last week"))
                {
                    DateTime dtLastWeekFrom;
                    DateTime dtLastWeekTo;
                    // Walks back from today to the most recent Monday; if today is Monday it stays
                    // today. From a Wednesday it moves back two days, then last week runs from
                    // seven days before that Monday to the Sunday just before it.
                    DayOfWeek firstDayOfWeek = DayOfWeek.Monday;
                    DateTime monday = DateTime.Today;
                    while (monday.DayOfWeek != firstDayOfWeek)
                        monday = monday.AddDays(-1);

                    dtLastWeekFrom = monday.AddDays(-7);
                    dtLastWeekTo = monday.AddDays(-1);

                    dateFrom.SelectedDate = DateTime.ParseExact($"{dtLastWeekFrom.Day.ToString("D2")}/{dtLastWeekFrom.Month.ToString("D2")}/{dtLastWeekFrom.Year} 00:00", "dd/MM/yyyy HH:mm", cultureInfo);
                    // The end date is set at 00:00 here. The apply handler stretches any end hour
                    // other than 23 to 23:59:59, so the Sunday is still covered in full.
                    dateTo.SelectedDate = DateTime.ParseExact($"{dtLastWeekTo.Day.ToString("D2")}/{dtLastWeekTo.Month.ToString("D2")}/{dtLastWeekTo.Year} 00:00", "dd/MM/yyyy HH:mm", cultureInfo);
                }
                else if (selectedValue.Contains("last month"))
                {
                    // Only the month and year of this value are used, so a day such as 31 March
                    // rolling back to February's last day causes no problem.
                    var lastMonth = dt.AddMonths(-1);

                    dateFrom.SelectedDate = DateTime.ParseExact($"01/{lastMonth.Month.ToString("D2")}/{lastMonth.Year} 00:00", "dd/MM/yyyy HH:mm", cultureInfo);
                    dateTo.SelectedDate = DateTime.ParseExact($"{DateTime.DaysInMonth(lastMonth.Year, lastMonth.Month)}/{lastMonth.Month.ToString("D2")}/{lastMonth.Year} 23:59", "dd/MM/yyyy HH:mm", cultureInfo);
                }
                else if (selectedValue.Contains("last year"))
                {
                    // Last year spans 1 January 00:00 to 31 December 23:59 of the previous
                    // calendar year.
                    var lastYear = dt.AddYears(-1);

                    dateFrom.SelectedDate = DateTime.ParseExact($"01/01/{lastYear.Year} 00:00", "dd/MM/yyyy HH:mm", cultureInfo);
                    dateTo.SelectedDate = DateTime.ParseExact($"{DateTime.DaysInMonth(lastYear.Year, 12)}/12/{lastYear.Year} 23:59", "dd/MM/yyyy HH:mm", cultureInfo);
                }
            }
        }

        /// <summary>
        /// Validates the dates, resolves the final time window and filters into fields, then runs
        /// the grouped query. It fills `_revenueReportView`, the grid, the gross total and the
        /// transaction count.
        /// </summary>
        private void btnApplyFilter_Click(object sender, RoutedEventArgs e)
        {
            decimal sum = 0;
            decimal tx = 0;
            string txtMsg = string.Empty;

            //reset UI
            txtSum.Text = "0";
            txtTx.Text = "0";

            // An empty picker shows an error on that control and stops before anything is queried
            // or cleared.
            if (!dateFrom.SelectedDate.HasValue)
            {
                txtMsg = "Date from is not selected";
                StoryBoards.ShowErrorStoryBoard(txtMsg, lblErrorMsg, dateFrom, true);
                return;
            }

            if (!dateTo.SelectedDate.HasValue)
            {
                txtMsg = "Date to is not selected";
                StoryBoards.ShowErrorStoryBoard(txtMsg, lblErrorMsg, dateTo, true);
                return;
            }

            // The grid is detached before the shared list is cleared and refilled, and it is
            // rebound after the loop.
            grdFinancialTransactions.ItemsSource = null;
            _revenueReportView.Clear();

            DateTime dtFrom = (DateTime)dateFrom.SelectedDate;
            DateTime dtTo = (DateTime)dateTo.SelectedDate;
            // An end time whose hour is not 23 becomes 23:59:59 of the same day, so a manually
            // picked date at 00:00 covers the whole day. Preset ends at 23:59 keep their zero
            // seconds.
            if (dtTo.Hour != 23)
            {
                dtTo = dtTo.Date + new TimeSpan(23, 59, 59);
            }

            // These two fields are what the query and the print report use. The time boxes below
            // may still change them.
            _filterDateFrom = dtFrom;
            _filterDateTo = dtTo;

            DateTime dtTimeFrom;
            DateTime dtTimeTo;

            int tsHour;
            int tsMin;
            int tsTimeHour;
            int tsTimeMin;
            // A non-empty time box overrides the time of day and is parsed with the current
            // culture. Only hour and minute are kept, so "14:30" gives the start date at 14:30:00.
            if (txtTimeFrom.Text.Length > 0)
            {
                dtTimeFrom = DateTime.Now;

                // `TryParse` overwrites the placeholder value. On failure the error is shown and
                // the handler returns with the grid already cleared.
                if (!DateTime.TryParse(txtTimeFrom.Text, out dtTimeFrom))
                {
                    txtMsg = "Please enter valid Time From";
                    StoryBoards.ShowErrorStoryBoard(txtMsg, lblErrorMsg, txtTimeFrom, true);
                    return;
                }

                tsHour = dtTimeFrom.Hour;
                tsMin = dtTimeFrom.Minute;
                _filterDateFrom = _filterDateFrom.Date + new TimeSpan(tsHour, tsMin, 0);
            }

            if (txtTimeTo.Text.Length > 0)
            {
                dtTimeTo = DateTime.Now;

                if (!DateTime.TryParse(txtTimeTo.Text, out dtTimeTo))
                {
                    txtMsg = "Please enter valid Time To";
                    StoryBoards.ShowErrorStoryBoard(txtMsg, lblErrorMsg, txtTimeTo, true);
                    return;
                }

                tsTimeHour = dtTimeTo.Hour;
                tsTimeMin = dtTimeTo.Minute;
                // The end gets 59 seconds, so "18:15" becomes 18:15:59 on the end date and rows
                // created during that minute are included.
                _filterDateTo = _filterDateTo.Date + new TimeSpan(tsTimeHour, tsTimeMin, 59);
            }

            // Maps the combo text to a product id. Text matching no case leaves the previous
            // values in place. Whether the product filter applies is decided by the selected index
            // further down, not by this id.
            switch (cboPriceRateProductFilter.Text)
            {
                case "All":
                    _productId = 0;
                    break;
                case "Game Bowling":
                    _productType = ProductTypeEnum.GameBowling;
                    _productId = 1;
                    break;
                case "Time Bowling":
                    _productType = ProductTypeEnum.TimeBowling;
                    _productId = 2;
                    break;
                case "Shoes":
                    _productType = ProductTypeEnum.Shoes;
                    _productId = 3;
                    break;
                case "Socks":
                    _productType = ProductTypeEnum.Socks;
                    _productId = 4;
                    break;
            }

            // Payment text that matches no case keeps the earlier `_paymentMethod`, though the
            // filter is only used when the combo index is above 0.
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

            //because we are using anonymousClass instead of POCO, we need to use "using" message in order the connection is disposed
            using (Db db = new Db())
            {
                // Both ends of the `CreateTime` range are inclusive. The `Include` calls
                // eager-load `Order` and `PriceRole.Product`, so the in-memory loops can read
                // `item.PriceRole.ProductId`.
                var query = db.OrderedItems
                .Include(x => x.Order)
                .Include(x => x.PriceRole)
                .Include(x => x.PriceRole.Product)
                .Where(x => x.CreateTime >= _filterDateFrom && x.CreateTime <= _filterDateTo);

                // Both enum sides are cast to int so the comparison can be translated into the
                // database query.
                if (cboOrderStatusFilter.SelectedIndex > 0)
                    query = query.Where(x => (int)x.Order.OrderStatus == (int)_orderStatus);

                if (cboSourceOfIncome.SelectedIndex > 0)
                    query = query.Where(x => (int)x.Order.PaidBy == (int)_paymentMethod);

                // Groups the filtered rows by price role and product names, ids and price. Per
                // group it sums the item `Count`, the before-tax total and the tax; `ToList` runs
                // the query.
                var result = query
                .GroupBy(i => new { pr = i.PriceRole.Name, pn = i.PriceRole.Product.Name, prId = i.PriceRoleId, pnId = i.PriceRole.Product.Id, pri = i.PriceRole.Price },
                (key, rows) => new
                {
                    priceRoleName = key.pr,
                    productName = key.pn,
                    priceRoleId = key.prId,
                    productId = key.pnId,
                    price = key.pri,
                    countQty = rows.Sum(x => x.Count),
                    sumBeforeTax = rows.Sum(x => x.TotalPriceBeforeTax),
                    tax = rows.Sum(x => x.TaxAmount),
                }).ToList();

                if (result == null)
                {
                    txtSum.Text = "0";
                    return;
                }

                // Index 0 of the product combo keeps every group. Any other choice keeps only
                // groups whose product id equals `_productId`.
                if (cboPriceRateProductFilter.SelectedIndex == 0)
                {
                    foreach (var res in result)
                    {
                        // Re-executes the filtered query for this group and counts matching rows
                        // in memory. `TransactionQty` is the row count while `CountQty` is the
                        // summed `Count`, so rows with counts 3 and 2 give 2 and 5.
                        int count = 0;
                        var items = query.ToList();
                        foreach (DbOrderedItem item in items)
                        {
                            if (item.PriceRoleId == res.priceRoleId && item.PriceRole.ProductId == res.productId)
                            {
                                count++;
                            }
                        }
                        _revenueReportView.Add(new RevenueReportModel
                        {
                            ProductId = res.productId,
                            ProductName = res.productName,
                            PriceRoleName = res.priceRoleName,
                            Price = res.price,
                            TransactionQty = count,
                            CountQty = res.countQty ,
                            SumValueBeforeTax = res.sumBeforeTax,
                            Tax = res.tax,
                        });

                        // The total is gross: before-tax value plus tax. The transaction total
                        // adds up the row counts.
                        sum += res.sumBeforeTax + res.tax;
                        tx += count;
                    }
                }
                else
                {
                    foreach (var res in result)
                    {
                        // Same per-group work as the unfiltered branch, limited to the product
                        // selected in the combo.
                        if (res.productId == _productId)
                        {
                            int count = 0;
                            var items = query.ToList();
                            foreach (DbOrderedItem item in items)
                            {
                                if (item.PriceRoleId == res.priceRoleId && item.PriceRole.ProductId == res.productId)
                                {
                                    count++;
                                }
                            }

                            _revenueReportView.Add(new RevenueReportModel
                            {
                                ProductId = res.productId,
                                ProductName = res.productName,
                                PriceRoleName = res.priceRoleName,
                                Price = res.price,
                                TransactionQty = count,
                                CountQty = res.countQty,
                                SumValueBeforeTax = res.sumBeforeTax,
                                Tax = res.tax,
                            });

                            sum += res.sumBeforeTax + res.tax;
                            tx += count;
                        }
                    }
                }

                // Totals are shown with `ToString` in the current culture.
                grdFinancialTransactions.ItemsSource = _revenueReportView;
                txtSum.Text = sum.ToString();
                txtTx.Text = tx.ToString();
            }
        }

        private void cboPriceRateProductFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void txtTimeFrom_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // The report takes the last applied date window but the combos' current text, which
            // may have changed since the last apply.
            RevenueReport report = new RevenueReport(_filterDateFrom, _filterDateTo, cboPriceRateProductFilter.Text, cboSourceOfIncome.Text, cboOrderStatusFilter.Text);
            // The sorted copy replaces the field, so the next apply clears and refills this copy
            // while the grid keeps showing the earlier list until it is rebound.
            _revenueReportView = _revenueReportView.OrderBy(c => c.ProductId).ToList();
            report.DataSource = _revenueReportView;

            PrintHelper.ShowPrintPreview(this, report);
        }
    }
}
