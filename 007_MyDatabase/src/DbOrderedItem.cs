/*
 * One line of an order, holding its count, price, tax and refund state. It is tied to its DbOrder
 * and to the DbPriceRole that priced it, and the product is reached through that role.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Text.Json.Serialization;

namespace MyDatabase
{
    public class DbOrderedItem : DbBaseEntity
    {
        public int Count { get; set; }
        public decimal Price { get; set; } // against the Price Role and Is Cashier Allowed to adjust Price
        /// <summary>
        /// For example, a Price of 12.50 and a Count of 4 give 50.00.
        /// </summary>
        public decimal TotalPriceBeforeTax { get; set; } // Single Item (Price * Count)
        public string TaxRatesJson { get; set; } // all taxRates with Value
        public decimal TaxAmount { get; set; }
        public decimal TotalPriceAfterTax { get; set; }
        /// <summary>
        /// RefundReason is nullable, so a line that has not been refunded can leave it empty.
        /// </summary>
        public bool IsRefunded { get; set; }
        public string? RefundReason { get; set; }


        public long OrderId { get; set; }
        [ForeignKey(nameof(OrderId))]
        public virtual DbOrder Order { get; set; }


        public long PriceRoleId { get; set; }
        [ForeignKey(nameof(PriceRoleId))]
        public virtual DbPriceRole PriceRole { get; set; }
    }
}
