/*
 * Entity Framework context for the "express" connection name, with one DbSet for each entity class
 * of the program.
 */
using System.Data.Entity;

namespace MyDatabase
{
    public class BssDb : DbContext
    {
        public BssDb() : base("express")
        {
            // Registers the migrations initializer, so the first use in a process creates or
            // upgrades the database to the latest migration in Migrations.Configuration. Later
            // constructions set the same initializer again.
            Database.SetInitializer<BssDb>(new MigrateDatabaseToLatestVersion<BssDb, Migrations.Configuration>());
        }
        public DbSet<DbLaneActivity> LaneActivities { get; set; }
        public DbSet<DbAdminActivity> AdminActivities { get; set; }
        public DbSet<DbBowler> Bowlers { get; set; }
        public DbSet<DbTeam> Teams { get; set; }
        public DbSet<DbSystemUser> SystemUsers { get; set; }
        public DbSet<DbLanePrice> LanePrices { get; set; }
        public DbSet<DbLanePriceCalendarDay> CalendarDays { get; set; }
        public DbSet<DbUserPermission> UserPermissions { get; set; }
        public DbSet<DbPriceHour> PriceHours { get; set; }
        public DbSet<DbFinancialTransaction> FinancialTransactions { get; set; }
        public DbSet<DbSoldItems> SoldItems { get; set; }
    }
}
