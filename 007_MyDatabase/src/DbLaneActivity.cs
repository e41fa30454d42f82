/*
 * Entity logging one event on a lane, with the game settings attached to it: league or open play,
 * member link, practice and strike settings, frame and bowler counts, and the limit type. Most
 * game fields are nullable or default to zero, so an event that does not set them leaves null or
 * 0. DbHelper.GetLastLaneActivityId reads the highest Id here.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MyDatabase
{
    public class DbLaneActivity
    {
        #region Fields
        [Key]
        public int Id { get; set; }
        public DateTime Time { get; set; }
        public int Lane { get; set; }
        public int? LaneDes { get; set; }
        public bool? IsLeague { get; set; }
        public int? OpenGame { get; set; }      //تعداد قبض های فروخته شده
        public int? OpenTime { get; set; } //Minutes    //زمان فروخته شده
        public bool? IsMember { get; set; }
        /// <summary>
        /// This is a plain nullable int rather than a navigation property, so no relationship is
        /// declared for it.
        /// </summary>
        public int? MemberId { get; set; }  //در صورت اتصال به جدول عضو
        public string Description { get; set; }
        public RecordStatus Status { get; set; }
        public LaneEvent Event { get; set; }

        public int PracticeTime { get; set; } = 0;  //in seconds
        public int StrikeMode { get; set; } = 0;
        public int? GameId { get; set; } = null;    //شماره قبض
        public int? LeagueGameSession { get; set; } = null;
        public DbLimitType LimitType { get; set; }
        public int NumberOfFrames { get; set; } = 0;
        public int NumberOfBowler { get; set; } = 0;

        #endregion

    }
}
