using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MyDatabase
{
    /// <summary>
    /// An hour band of the price table; times are stored as strings.
    /// </summary>
    public class DbPriceHour
    {
        [Key]
        public int Id { get; set; }
        public string StartTime { get; set; }    //Based on Hour
        public string EndTime { get; set; }    //Based on Hour
        /// <summary>
        /// Count of hours.
        /// </summary>
        public int Row { get; set; }            //ted saatha
    }
}
