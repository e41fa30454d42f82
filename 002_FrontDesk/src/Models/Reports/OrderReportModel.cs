/*
 * Carries one order's totals for a report. The after-tax total is not stored: each read adds the
 * tax sum to the pre-tax total. The rounded payable amount is set separately and is not derived
 * from either.
 */
using MyDatabase;
using System;

namespace FrontDesk.Models.Reports {
    public class OrderReportModel {
        public long Id {
            get; 
            set; 
        }
        public DateTime CreateTime {
            get; 
            set; 
        }
        public OrderStatusEnum OrderStatus {
            get; 
            set; 
        }
        public PaidByEnum PaidBy {
            get; 
            set; 
        }
        public int OrderedItems {
            get; 
            set; 
        }
        public decimal TotalPriceBeforeTax {
            get; 
            set; 
        }
        public decimal SumTaxAmount { get; set; }
        public decimal TotalPriceAfterTax => TotalPriceBeforeTax + SumTaxAmount;
        public decimal TotalRoundedPayableAmount { get; set; }
    }
}
