/*
 * Static read helpers for teams, bowlers, lane activities and financial transactions. Each method
 * opens its own Db in a using block, runs one query and returns the materialized entities after
 * the Db is disposed. A navigation list that the query did not Include or select stays unloaded.
 * Soft-deleted rows are skipped unless a method's isGetDeleted flag is true, and an id of -1
 * stands for every team or bowler.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;

namespace MyDatabase
{
    public class DbHelper
    {
        #region Team

        /// <summary>
        /// Returns the team with this Id, or null when it is unknown or soft-deleted. Its Bowlers
        /// list is not included.
        /// </summary>
        public static DbTeam GetTeam(int teamId)
        {
            using (Db db = new Db())
            {
                return db.Teams.Where(t => t.IsDeleted == false).FirstOrDefault(t => t.Id == teamId);
            }
        }

        /// <summary>
        /// Works like GetTeam for bowlers: a deleted or unknown Id gives null, and Teams is not
        /// included.
        /// </summary>
        public static DbBowler GetBowler(int bowlerId)
        {
            using (Db db = new Db())
            {
                return db.Bowlers.Where(t => t.IsDeleted == false).FirstOrDefault(t => t.Id == bowlerId);
            }
        }

        public static List<DbTeam> GetAllTeam()
        {
            using (Db db = new Db())
            {
                return db.Teams.Where(t => t.IsDeleted == false).ToList();
            }
        }

        public static List<DbBowler> GetAllBowlers()
        {
            using (Db db = new Db())
            {
                return db.Bowlers.Where(t => t.IsDeleted == false).ToList();
            }
        }

        /// <summary>
        /// With bowlerId -1 it returns teams with their Bowlers included. Any other Id returns that
        /// bowler's teams, or an empty list when no bowler matches. Include does not filter, so the
        /// loaded Bowlers can hold deleted bowlers.
        /// </summary>
        public static List<DbTeam> GetTeamsIncludeBowler(int bowlerId, bool isGetDeleted = false)
        {
            using (Db db = new Db())
            {
                if (isGetDeleted == false)
                {
                    if (bowlerId == -1)
                    {
                        return db.Teams
                        .Include(t => t.Bowlers)
                        .Where(t => t.IsDeleted == false)
                        .ToList();
                    }
                    else
                    {
                        // SingleOrDefault runs the query; if no bowler matches it yields null and
                        // the list is empty.
                        return db.Bowlers
                        .Where(b => b.Id == bowlerId && b.IsDeleted == false)
                        .Include(b => b.Teams)
                        .Select(b => b.Teams).SingleOrDefault()?
                        .Where(t => t.IsDeleted == false).ToList() ?? new List<DbTeam>();
                    }
                }
                else
                {
                    // Here isGetDeleted drops the deleted filter on the teams, and below it drops
                    // the filter on the bowler. The bowler's teams are still limited to
                    // non-deleted ones.
                    if (bowlerId == -1)
                    {
                        return db.Teams
                        .Include(t => t.Bowlers)
                        .ToList();
                    }
                    else
                    {
                        return db.Bowlers
                        .Where(b => b.Id == bowlerId)
                        .Include(b => b.Teams)
                        .Select(b => b.Teams).SingleOrDefault()?
                        .Where(t => t.IsDeleted == false).ToList() ?? new List<DbTeam>();
                    }
                }
            }
        }

        /// <summary>
        /// With teamId -1 it returns all bowlers; any other Id returns that team's bowlers. The
        /// team is matched by Id only, so a deleted team still yields its bowlers.
        /// </summary>
        public static List<DbBowler> GetAllBowlersInATeam(int teamId, bool isGetDeleted = false)
        {
            using (Db db = new Db())
            {
                if (isGetDeleted == false)
                {
                    if (teamId == -1)
                    {
                        return db.Bowlers
                            .Where(b => b.IsDeleted == false)
                            .ToList();
                    }
                    else
                    {
                        // A missing team makes SingleOrDefault return null, so the list is empty.
                        return db.Teams
                            .Where(t => t.Id == teamId)
                            .Include(t => t.Bowlers)
                            .Select(t => t.Bowlers).SingleOrDefault()?
                            .Where(b => b.IsDeleted == false).ToList() ?? new List<DbBowler>();
                    }
                }
                else
                {
                    if (teamId == -1)
                    {
                        return db.Bowlers
                            .ToList();
                    }
                    else
                    {
                        // This branch returns the team's bowler list unfiltered, with deleted
                        // bowlers included.
                        List<DbBowler> bowlers = db.Teams
                            .Where(t => t.Id == teamId)
                            .Include(t => t.Bowlers)
                            .Select(t => t.Bowlers).SingleOrDefault();
                        // A missing team gives an empty list here too.
                        return bowlers ?? new List<DbBowler>();
                    }
                }
            }
        }

        #endregion
        #region Lane

        public static int AddOpenGameToDatabase()
        {

            using (Db db = new Db())
            {
            }
            return 0;
        }
        #endregion

        #region LaneActivity

        /// <summary>
        /// Returns the highest lane activity Id whatever its Status, or 0 when the table is empty.
        /// </summary>
        public static int GetLastLaneActivityId()
        {
            using (Db db = new Db())
            {
                DbLaneActivity activity = db.LaneActivities.OrderByDescending(a => a.Id).FirstOrDefault();
                if (activity == null) { return 0; }
                return activity.Id;
            }
        }

        #endregion
        #region FinancialTransaction

        /// <summary>
        /// Returns the highest Id among transactions with RecordStatus Normal. For example, rows 5
        /// (Normal) and 6 (not Normal) give 5, and a table with no Normal row gives 0.
        /// </summary>
        public static int GetLastFinancialTransactionId()
        {
            using (Db db = new Db())
            {
                DbFinancialTransaction dbFinancialTransaction = db.FinancialTransactions
                    .OrderByDescending(t => t.Id)
                    .FirstOrDefault(t => t.RecordStatus == RecordStatus.Normal);
                if (dbFinancialTransaction == null) { return 0; }
                return dbFinancialTransaction.Id;
            }
        }

        #endregion
    }
}
