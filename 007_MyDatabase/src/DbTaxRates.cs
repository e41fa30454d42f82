/*
 * A named tax rate given as a percentage. Its Products collection mirrors DbProduct.TaxRates,
 * which makes the link many-to-many.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;

namespace MyDatabase
{
    public class DbTaxRates : DbBaseEntity
    {
        [Required] public string Name { get; set; }
        [Required] public decimal RatePercentage { get; set; }
        public virtual ICollection<DbProduct> Products { get; set; } = new List<DbProduct>();
    }
}
