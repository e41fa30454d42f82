/*
 * Holds one revenue line for a product at one price role, with transaction and count quantities
 * and summed values. SumValueAfterTax is not stored; each read adds Tax to SumValueBeforeTax.
 */
namespace FrontDesk.Models.Reports {
    public class RevenueReportModel {
        public long ProductId {
            get; set;
        }
        public string ProductName {
            get; set;
        }
        public string PriceRoleName {
            get; set;
        }
        public decimal Price {
            get; set;
        }
        public int TransactionQty {
            get;
            set;
        }
        public int CountQty {
            get;
            set;
        }
        public decimal SumValueBeforeTax {
            get; set;
        }
        public decimal Tax {
            get; set;
        }
        public decimal SumValueAfterTax => SumValueBeforeTax + Tax;
    }
}
