/*
 * Holds one recorded game of a bowler. It has its own key rather than inheriting DbBaseEntity, and
 * it links to DbBowler through BowlerId.
 */
using Microsoft.VisualBasic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MyDatabase
{
    public class DbBowlerPlayedGame
    {
        [Key]
        public long Id { get; set; }
        /// <summary>
        /// SessionId is a bare number with no navigation property, so no relation is declared for
        /// it here.
        /// </summary>
        public long SessionId { get; set; }
        public DateAndTime Date { get; set; }
        public int GameNumber { get; set; }
        public int TotalScore { get; set; }
        public int Handicap { get; set; }
        public int TotalPinFallCount { get; set; }
        /// <summary>
        /// The scores are kept as a single string, and nothing in this class sets its format.
        /// </summary>
        public string SerializedScores { get; set; }
        public long BowlerId { get; set; }
        [ForeignKey(nameof(BowlerId))]
        public virtual DbBowler Bowler { get; set; }
    }
}
