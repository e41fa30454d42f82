/*
 * Records an order with its price totals, payment details and status. It owns the DbOrderedItem
 * lines, which point back to it through OrderId.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;

namespace MyDatabase
{
    public class DbOrder : DbBaseEntity
    {
        public OrderStatusEnum OrderStatus { get; set; }

        public decimal TotalPriceBeforeTax { get; set; }
        public decimal SumTaxAmount { get; set; }
        public decimal TotalPriceAfterTax { get; set; }
        public decimal AdditionalCost { get; set; }
        public decimal TotalPayablePrice { get; set; }
        public decimal RoundedAmount { get; set; }
        public decimal TotalRoundedPayableAmount { get; set; }
        public DateTime SettleDateTime { get; set; }

        /// <summary>
        /// The cash fields and the card or transaction fields are nullable, so an order paid one
        /// way can leave the other way's fields empty.
        /// </summary>
        public PaidByEnum PaidBy { get; set; }
        public decimal? ReceivedCash { get; set; }
        public decimal? ChangeCash { get; set; }
        public string? TransactionNumber { get; set; }
        public string? CardNumber { get; set; }
        public string? TransactionDataJson { get; set; }
        /// <summary>
        /// This is stored as a string, even though a SessionConfigurationModel class with Lanes and
        /// FramesCount exists in this namespace.
        /// </summary>
        public string? SessionConfigurationModel { get; set; }

        public virtual ICollection<DbOrderedItem> OrderedItems { get; set; } = new List<DbOrderedItem>();
    }
    /// <summary>
    /// Explicit numbers fix each member's value, so stored orders keep their meaning if the members
    /// are reordered.
    /// </summary>
    public enum OrderStatusEnum
    {
        WaitToPay = 0,
        Paid = 1,
        Cancelled = 2,
        Refunded = 3,

    }
    public enum PaidByEnum
    {
        Cash = 0,
        BankCard = 1,
        PrePaid = 2
    }
}
