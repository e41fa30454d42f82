using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MyDatabase
{
    /// <summary>
    /// Descripe in details of the prices in each hour of each day in lanes
    /// </summary>
    public class DbLanePrice
    {
        #region Fields
        /// <summary>
        /// One price for a given Row, hour band and day type, with the user who last set it and
        /// when.
        /// </summary>
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Count of persons.
        /// </summary>
        public int Row { get; set; }    //ted shakhs
        public DbSystemUser User { get; set; }
        public DateTime AddOrModify { get; set; }
        public DbPriceHour PriceHour { get; set; }
        public decimal Price { get; set; }
        public PricePer Per { get; set; }
        public PriceDayType DayType { get; set; }
        /// <summary>
        /// A disabled price row stays stored but is marked off.
        /// </summary>
        public bool IsEnable { get; set; }

        #endregion
    }
}
