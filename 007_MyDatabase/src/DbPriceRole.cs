/*
 * A price rule for one product: a price with optional date, time, weekday and holiday limits, a
 * priority, and flags for cashier adjustment, activity, default and deletion. Ordered items record
 * which rule priced them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;

namespace MyDatabase
{
    public class DbPriceRole : DbBaseEntity
    {
        [Required] public string Name { get; set; }
        public string? Description { get; set; }
        /// <summary>
        /// Dates and times are separate nullable pairs, so either range can be left open.
        /// </summary>
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public DateTime? TimeFrom { get; set; }
        public DateTime? TimeTo { get; set; }
        public int Priority { get; set; }
        [Required] public decimal Price { get; set; }
        [Required] public bool CanCashierAdjustThePrice { get; set; }
        [Required] public bool IsActive { get; set; }
        public bool IsDefault { get; set; }
        /// <summary>
        /// Weekdays and extra conditions are held as JSON text rather than as typed columns.
        /// </summary>
        public string? DaysOfTheWeekJson { get; set; }
        public bool IsExcludeIfPublicHolidays { get; set; }
        public string? ConditionJson { get; set; }


        public long ProductId { get; set; }
        [ForeignKey(nameof(ProductId))]
        public virtual DbProduct Product { get; set; }



        /// <summary>
        /// This is separate from IsActive, so a rule can be inactive without being marked deleted.
        /// </summary>
        public bool IsDeleted { get; set; }

        public virtual ICollection<DbOrderedItem> OrderedItems { get; set; } = new List<DbOrderedItem>();
    }
}
