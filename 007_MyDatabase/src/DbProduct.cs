/*
 * A product with a unit and a type that belongs to one category. It shares tax rates with other
 * products through collections on both sides, and it owns its price roles.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;

namespace MyDatabase
{
    public class DbProduct : DbBaseEntity
    {
        public string? Code { get; set; }
        public string Name { get; set; }
        public string? Description { get; set; }
        public bool IsAvailable { get; set; }
        public ProductUnitEnum Unit { get; set; }
        public ProductTypeEnum ProductType { get; set; }


        public long DbCategoryId { get; set; }
        [ForeignKey(nameof(DbCategoryId))] public virtual DbCategory Category { get; set; }

        public virtual ICollection<DbTaxRates> TaxRates { get; set; } = new List<DbTaxRates>();


        public virtual ICollection<DbPriceRole> PriceRoles { get; set; } = new List<DbPriceRole>();
    }

    /// <summary>
    /// Members are numbered implicitly from zero (PerGame 0, PerHour 1, Pcs 2), so inserting a
    /// member shifts the values after it.
    /// </summary>
    public enum ProductUnitEnum
    {
        PerGame = 0,
        PerHour,
        Pcs
    }
    /// <summary>
    /// Numbering is implicit again, so Shoes is 4, and adding a member anywhere except the end
    /// changes what stored numbers mean.
    /// </summary>
    public enum ProductTypeEnum
    {
        Others = 0,
        GameBowling,
        TimeBowling,
        Socks,
        Shoes,
    }
}
