/*
 * Entity for a team, holding contact details, averages, soft-delete fields and its member bowlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MyDatabase
{
    public class DbTeam
    {
        #region Fields
        [Key]
        public int Id { get; set; }
        public string UID { get; set; }
        public string Hash { get; set; }
        public DateTime RegisterTime { get; set; }
        public string Name { get; set; }
        public int Average { get; set; } = 0;
        public int InitialAverage { get; set; } = 0;
        public string EmailAddress { get; set; }
        public string ContactNumber { get; set; }
        /// <summary>
        /// This is the team side of the link that DbBowler.Teams holds; DbHelper loads it only
        /// through Include.
        /// </summary>
        public List<DbBowler> Bowlers { get; set; }
        /// <summary>
        /// DbHelper filters on this flag rather than removing rows, and DeleteTime stays null for a
        /// team that is not deleted.
        /// </summary>
        public bool IsDeleted { get; set; }
        public DateTime? DeleteTime { get; set; }

        #endregion
    }
}
