using System;
using System.Data.Entity;

namespace MyDatabase
{
    /// <summary>
    /// Lazily creates one shared Db for the whole process; neither the instance nor the context
    /// creation is guarded against concurrent first access.
    /// </summary>
    public class DatabaseManager : IDisposable
    {
        private static DatabaseManager _instance;
        private Db _db;

        public Db Db
        {
            get
            {
                if (_db == null)
                {
                    _db = new Db();
                }
                return _db;
            }
        }

        private DatabaseManager() { }

        public static DatabaseManager Instance 
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DatabaseManager();
                }
                return _instance;
            }
        }


        #region disposable implementation
        private bool isDisposed;
        
        /// <summary>
        /// Safe to call twice: the flag makes later calls return early. Only the explicit path
        /// touches the context, since from the finalizer it may already be collected.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            if (disposing)
            {
                //Free other state (managed objects)
                _db?.Dispose();
                // Cleared so a later read of Db would build a fresh context.
                _db = null;
            }

            isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~DatabaseManager()
        {
            Dispose(false);
        }
        #endregion
    }
}
