/*
 * Line item of a sale: what was sold, the quantity, unit price and total.
 */
using System.ComponentModel.DataAnnotations;

namespace MyDatabase
{
    public class DbSoldItems
    {
        /// <summary>
        /// Entity Framework picks Id as the key by naming convention.
        /// </summary>
        public int Id { get; set; }
        public OptionsToSell ToSell { get; set; }
        public int Qty { get; set; }
        public decimal Unit { get; set; }
        public decimal Total { get; set; }
    }
}
