/*
 * Abstract base that gives each derived entity a long key, the linked DbSystemUser, a creation
 * time and an optional update time.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MyDatabase
{
    public abstract class DbBaseEntity
    {
        [Key]
        public long Id { get; set; }
        public DbSystemUser User { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime? UpdateTime { get; set; }
    }
}
