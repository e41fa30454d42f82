/*
 * Holds one price rule in display form: price, date and time already as text, its flags, and the
 * weekdays it applies on.
 */
namespace FrontDesk.Models
{
    /// <summary>
    /// One price rule as the pricing list shows it.
    /// </summary>
    public class PriceRateViewSettings
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Product { get; set; }
        /// <summary>
        /// Text, not a number, so it cannot be summed or compared without parsing.
        /// </summary>
        public string Price { get; set; }
        public string Date { get; set; }
        public string Time { get; set; }
        public bool IsActive { get; set; }
        public bool IsDefault { get; set; }
        public bool IsExcludedIfPublicHoliday { get; set; }
        /// <summary>
        /// A single object with one flag per weekday, not a collection.
        /// </summary>
        public DaysOfTheWeek DaysOfTheWeekList { get; set; }
    }

    public class DaysOfTheWeek
    {
        public bool Mon { get; set; }
        public bool Tue { get; set; }
        public bool Wed { get; set; }
        public bool Thu { get; set; }
        public bool Fri { get; set; }
        public bool Sat { get; set; }
        public bool Sun { get; set; }
    }
}
