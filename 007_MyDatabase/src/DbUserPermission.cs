/*
 * Named set of permission flags that DbSystemUser.Permission refers to. Every flag defaults to
 * false, so a new row grants nothing until a flag is set.
 */
using System.ComponentModel.DataAnnotations;

namespace MyDatabase
{
    public class DbUserPermission
    {
        [Key]
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsAdmin { get; set; } = false;
        public bool CanAddTeam { get; set; } = false;
        public bool CanSell { get; set; } = false;
        public bool CanRefund { get; set; } = false;
        public bool CanChangeSettings { get; set; } = false;
        public bool CanOpenPractice { get; set; } = false;
        public bool CanChangeLanePrice { get; set; } = false;
    }
}
