/*
 * Seeds the database with an admin account, four daily price time slots and a lane price table,
 * through Entity Framework's migration configuration. Seed first upserts the admin and the time
 * slots and saves them, then reads a user back so each lane price can reference it. The loop then
 * walks every time slot under each of the five day types, adding four prices per slot, and saves
 * again. Rows are matched on Id, so a later run updates them instead of duplicating them.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;

namespace MyDatabase.Migrations {

    /// <summary>
    /// Bound to BssDb, so Entity Framework uses this configuration when migrating that context.
    /// </summary>
    internal sealed class Configuration : DbMigrationsConfiguration<BssDb> {

        public Configuration() {
            // Lets schema changes be applied without hand-written migration classes.
            AutomaticMigrationsEnabled = true;
        }

        /// <summary>
        /// Lets code in this assembly run the protected Seed directly.
        /// </summary>
        internal void SeedOnce(BssDb context) => Seed(context);

        protected override void Seed(BssDb context) {

            base.Seed(context);
            // Keyed on Id, so the admin is inserted when Id 1 is missing and overwritten,
            // RegisterDate included, on each later run.
            context.SystemUsers.AddOrUpdate(
              x => x.Id,
              new DbSystemUser() {
                  Id = 1,
                  Username = "admin",
                  // The hash comes from the program's settings (App.config), so each install sets its own.
                  PasswordHash = System.Configuration.ConfigurationManager.AppSettings["AdminPasswordHash"],
                  Permission = new DbUserPermission() {
                      Id = 1,
                      IsAdmin = true,
                      Name = "admin",
                      CanAddTeam = true,
                      CanChangeSettings = true,
                      CanOpenPractice = true,
                      CanRefund = true,
                      CanSell = true,
                      CanChangeLanePrice = true
                  },
                  RegisterDate = DateTime.Now
              }
            );

            // Array position equals Row, which lets the loop pick a slot with ph[row]; the last
            // slot runs past midnight.
            DbPriceHour[] ph = new List<DbPriceHour>{
                new DbPriceHour() {Id = 1, StartTime = "07:00 AM", EndTime = "11:00 AM", Row = 0 },
                new DbPriceHour() {Id = 2, StartTime = "11:01 AM", EndTime = "02:00 PM", Row = 1 },
                new DbPriceHour() {Id = 3, StartTime = "02:01 PM", EndTime = "06:00 PM", Row = 2 },
                new DbPriceHour() {Id = 4, StartTime = "06:01 PM", EndTime = "01:00 AM", Row = 3 },
            }.ToArray();

            context.PriceHours.AddOrUpdate(x => x.Id, ph[0]);
            context.PriceHours.AddOrUpdate(x => x.Id, ph[1]);
            context.PriceHours.AddOrUpdate(x => x.Id, ph[2]);
            context.PriceHours.AddOrUpdate(x => x.Id, ph[3]);

            // Must come before the query below, because FirstOrDefault reads from the database and
            // would not see an admin still pending.
            context.SaveChanges();

            var user = context.SystemUsers.FirstOrDefault();

            // row cycles 0 to 3 through the slots; after the fourth it resets and dt moves to the
            // next day type, so 20 passes cover 5 day types by 4 slots. For example i = 5 gives
            // row 1, Weekend and Ids 21 to 24, and the last pass ends at Id 80.
            int row = 0;
            int id = 1;
            var dt = PriceDayType.Weekday;
            for (int i = 0; i < 20; i++) {

                // One price per PricePer member for the current slot and day type, each taking the
                // next Id.
                context.LanePrices.AddOrUpdate(x => x.Id, new DbLanePrice {
                    AddOrModify = DateTime.Now,
                    IsEnable = true,
                    User = user,
                    Id = id++,
                    Row = row,
                    DayType = dt,
                    Per = PricePer.Game,
                    PriceHour = ph[row],
                    Price = 5.0m
                });

                context.LanePrices.AddOrUpdate(x => x.Id, new DbLanePrice {
                    AddOrModify = DateTime.Now,
                    IsEnable = true,
                    User = user,
                    Id = id++,
                    Row = row,
                    DayType = dt,
                    Per = PricePer.Time,
                    PriceHour = ph[row],
                    Price = 1.0m
                });

                context.LanePrices.AddOrUpdate(x => x.Id, new DbLanePrice {
                    AddOrModify = DateTime.Now,
                    IsEnable = true,
                    User = user,
                    Id = id++,
                    Row = row,
                    DayType = dt,
                    Per = PricePer.HalfSession,
                    PriceHour = ph[row],
                    Price = 2.5m
                });

                context.LanePrices.AddOrUpdate(x => x.Id, new DbLanePrice {
                    AddOrModify = DateTime.Now,
                    IsEnable = true,
                    User = user,
                    Id = id++,
                    Row = row,
                    DayType = dt,
                    Per = PricePer.FullSession,
                    PriceHour = ph[row],
                    Price = 10.0m
                });


                row++;
                // Relies on PriceDayType's declared order, since dt++ steps to the next member.
                if (row >= 4) {
                    row = 0;
                    dt++;
                }

            }

            context.SaveChanges();
        }
    }
}
