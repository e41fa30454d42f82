/*
 * Team summary holding name, number, ids, average and handicap, with its bowlers as SimpleBowler
 * entries.
 */
using System.Collections.Generic;

namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public class Team
    {
        public string TeamName { get; set; }

        public int TeamNumber { get; set; }

        public int ID { get; set; }

        public string UID { get; set; }

        public int Average { get; set; }

        public int Handicap { get; set; }

        /// <summary>
        /// Starts as an empty list, so a new instance never has null here.
        /// </summary>
        public List<SimpleBowler> SimpleBowlers { get; set; } = new List<SimpleBowler>();
    }
}
