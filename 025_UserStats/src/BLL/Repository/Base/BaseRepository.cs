/*
 * Holds the StatsDbManager passed at construction for subclasses, and requires each subclass to
 * implement Dispose.
 */
using System;

namespace User.Stats.BLL.Repository.Base
{
    public abstract class BaseRepository : IDisposable
    {
        #region Private members

        private StatsDbManager _statsDbManager;

        #endregion

        #region Constructor
        internal BaseRepository(StatsDbManager statsDbManager) {
            _statsDbManager = statsDbManager;       }
        #endregion

        #region Public methods

        public abstract void Dispose();

        #endregion

        #region Internal members

        /// <summary>
        /// Subclasses reach the shared adapter factory and connection through this.
        /// </summary>
        internal StatsDbManager StatsDatabaseManager { get { return _statsDbManager;  } }

        #endregion
    }
}
