/*
 * Entity for an operator account, holding identity, contact details and a password hash.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MyDatabase
{
    public class DbSystemUser
    {
        [Key]
        public int Id { get; set; }
        public string UID { get; set; }
        public string Hash { get; set; }
        public DateTime RegisterDate { get; set; }
        public string Name { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Username { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string PasswordHash { get; set; }
        /// <summary>
        /// Points to a shared DbUserPermission row whose flags say what this account may do.
        /// </summary>
        public DbUserPermission Permission { get; set; }
    }
}
