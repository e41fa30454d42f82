using System;
using System.Data.Entity;
using System.Linq;

namespace MyDatabase
{
    /// <summary>
    /// The program's context: BssDb's sets plus the newer ones. Its database is created from the
    /// current model when missing and seeded once by Migrations.Configuration's seed.
    /// </summary>
    public class Db : BssDb
    {
        static Db() => Database.SetInitializer(new Initializer());
        // The user roles (named rights sets); EF maps one set per entity type, so this reads UserPermissions.
        public IQueryable<DbUserPermission> Roles => UserPermissions;
        public DbSet<DbHolidays> Holidays { get; set; }
        public DbSet<DbOrder> Orders { get; set; }
        public DbSet<DbOrderedItem> OrderedItems { get; set; }
        public DbSet<DbPriceRole> PriceRoles { get; set; }
        public DbSet<DbProduct> Products { get; set; }
        public DbSet<DbTournament> Tournaments { get; set; }
        public DbSet<DbTournamentEvent> TournamentEvents { get; set; }

        private class Initializer : CreateDatabaseIfNotExists<Db>
        {
            protected override void Seed(Db context)
            {
                new Migrations.Configuration().SeedOnce(context);
                // The price rules and the revenue report take products 1 to 4 in this order.
                var category = new DbCategory { Name = "Bowling", CreateTime = DateTime.Now };
                foreach (var (name, type, unit) in new[] {
                    ("Game Bowling", ProductTypeEnum.GameBowling, ProductUnitEnum.PerGame), ("Time Bowling", ProductTypeEnum.TimeBowling, ProductUnitEnum.PerHour),
                    ("Shoes", ProductTypeEnum.Shoes, ProductUnitEnum.Pcs), ("Socks", ProductTypeEnum.Socks, ProductUnitEnum.Pcs) })
                {
                    context.Products.Add(new DbProduct { Name = name, ProductType = type, Unit = unit, IsAvailable = true, Category = category, CreateTime = DateTime.Now });
                    context.SaveChanges();
                }
            }
        }
    }
}
