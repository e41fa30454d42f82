/*
 * Entity for a registered bowler, holding contact details, averages, soft-delete fields and the
 * teams the bowler belongs to. DbTeam.Bowlers lists the same link from the team side.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace MyDatabase
{
    public class DbBowler
    {
        #region Fields
        [Key]
        public int Id { get; set; }
        public string UID { get; set; }
        public string Hash { get; set; }
        public DateTime RegisterTime { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// FullName has only a getter, so Entity Framework does not map it to a column. MiddleName
        /// is left out, and a null part becomes empty: FirstName "Ann" with a null LastName gives
        /// "Ann ".
        /// </summary>
        public string FullName { get { return FirstName + " " + LastName; } }
        public string PhoneNumber { get; set; }
        public string EmailAddress { get; set; }
        public int InitialAverage { get; set; } = 0;
        public int Average { get; set; } = 0;
        public string PictureUrl { get; set; }
        /// <summary>
        /// DbHelper queries skip rows where this is true unless a caller asks for deleted rows.
        /// </summary>
        public bool IsDeleted { get; set; }
        public DateTime? DeleteTime { get; set; }
        public DateTime ? BirthDay { get; set; } = null;
        public Sex Sex { get; set; }
        public List<DbTeam> Teams { get; set; }


        #endregion
    }
}
