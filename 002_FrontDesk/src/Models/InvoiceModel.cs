using System.Collections.Generic;
using System.Linq;

namespace FrontDesk.Models
{
    /// <summary>
    /// The invoice InvoiceReceiptControl shows.
    /// </summary>
    public class InvoiceModel
    {
        public List<InvoiceRowModel> Rows { get; set; } = new List<InvoiceRowModel>();
        public decimal Total => Rows.Sum(r => r.Total);
    }

    public class InvoiceRowModel
    {
        public string Description { get; set; }
        public int Qty { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal Total => Qty * UnitPrice;
    }

    /// <summary>
    /// One line of PricingReceiptControl; a removed line keeps its slot with Qty 0.
    /// </summary>
    public class PricingReceiptRowModel
    {
        public int N { get; set; }
        public string Description { get; set; }
        public int Qty { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal Total => Qty * UnitPrice;
    }
}
