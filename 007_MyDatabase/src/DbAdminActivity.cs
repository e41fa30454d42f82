/*
 * Row recording one administrative event on a lane, with its time and record status.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MyDatabase
{
    public class DbAdminActivity
    {
        [Key]
        public int Id { get; set; }
        public DateTime Time { get; set; }
        public AdminEvent Event { get; set; }
        public int Lane { get; set; }
        public RecordStatus Status { get; set; } 
    }
}
