/*
 * Builds an order report on the A4 landscape base, headed by the chosen status, the payment method
 * and the period.
 */
using System;

namespace FrontDesk.Reports
{
    /// <summary>
    /// Order rows (OrderReportModel) for the period, one line each.
    /// </summary>
    public class OrdersReport : A4LandscapeReportBase
    {
        public OrdersReport(DateTime from, DateTime to, string orderStatus, string paidBy)
        {
            // Both dates print in the culture's short date and time; empty filters are trimmed
            // from the end of the title.
            SetHeader($"Orders {orderStatus} {paidBy}".Trim(), $"{from:g} - {to:g}");
            // The second item of each tuple must match an OrderReportModel property name. The
            // widths add up to 950.
            AddColumns(("Id", "Id", 60F), ("Created", "CreateTime", 160F), ("Status", "OrderStatus", 100F),
                ("Paid by", "PaidBy", 100F), ("Items", "OrderedItems", 70F), ("Before tax", "TotalPriceBeforeTax", 120F),
                ("Tax", "SumTaxAmount", 100F), ("After tax", "TotalPriceAfterTax", 120F), ("Payable", "TotalRoundedPayableAmount", 120F));
        }
    }
}
