/*
 * Entity tying a calendar date to a price day type, with a Priority.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MyDatabase
{
    public class DbLanePriceCalendarDay
    {
        /// <summary>
        /// Entity Framework takes Id as the key by naming convention, without a Key attribute.
        /// </summary>
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public PriceDayType DayType { get; set; }
        public int Priority { get; set; }
    }
}
