using MyDatabase;

namespace FrontDesk.Models
{
    /// <summary>
    /// The lane prices of one time band and day type, as Pricing.GetCurrentPrices returns them.
    /// </summary>
    public class PricingModel
    {
        public int Priority { get; set; }
        public decimal GamePrice { get; set; }
        /// <summary>
        /// Per minute.
        /// </summary>
        public decimal TimePrice { get; set; }
        public decimal HalfSession { get; set; }
        public decimal FullSession { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public PriceDayType DayType { get; set; }
    }
}
