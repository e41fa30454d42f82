/*
 * A required name for a group of products; each DbProduct points back here through its
 * DbCategoryId.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;

namespace MyDatabase
{
    public class DbCategory : DbBaseEntity
    {
        [Required] public string Name { get; set; }
        /// <summary>
        /// The type allows null, but the list starts empty, so a new category can take products at
        /// once.
        /// </summary>
        public ICollection<DbProduct>? Products { get; set; } = new List<DbProduct>();
    }
}
