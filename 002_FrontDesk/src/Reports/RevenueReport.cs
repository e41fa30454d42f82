using System;

namespace FrontDesk.Reports
{
    /// <summary>
    /// Revenue rows (RevenueReportModel) per product and price rule for the period.
    /// </summary>
    public class RevenueReport : A4LandscapeReportBase
    {
        public RevenueReport(DateTime from, DateTime to, string product, string sourceOfIncome, string orderStatus)
        {
            SetHeader($"Revenue {product} {sourceOfIncome} {orderStatus}".Trim(), $"{from:g} - {to:g}");
            AddColumns(("Product", "ProductName", 170F), ("Price rule", "PriceRoleName", 200F), ("Price", "Price", 100F),
                ("Transactions", "TransactionQty", 100F), ("Quantity", "CountQty", 90F), ("Before tax", "SumValueBeforeTax", 120F),
                ("Tax", "Tax", 100F), ("After tax", "SumValueAfterTax", 120F));
        }
    }
}
