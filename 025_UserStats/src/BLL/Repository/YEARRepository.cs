/*
 * Looks up year rows by calendar year or by row id, and creates a row for a calendar year on
 * demand. The month repository relies on GetOrCreateYearRowByYear to resolve a year before adding
 * months, and on GetYearRowById to check that a year id exists. Each lookup swallows exceptions
 * and returns null, so a null row means either no match or a failed query.
 */
using System;
using System.Data;
using System.Data.Common;
using User.Stats.DAL.DataSet;
using User.Stats.DAL.Enums;
using System.Security.Cryptography;
using System.Security.Claims;
using User.Stats.BLL.Repository.Base;
using static User.Stats.UTILS.SHARED;

namespace User.Stats.BLL.Repository
{
    public class YEARRepository : BaseRepository
    {
        #region Private members

        private DAL.TableAdapters.YEARDataTableTableAdapters _adapter;
        #endregion

        #region Constructor

        internal YEARRepository(StatsDbManager statsDbManager) : base(statsDbManager) { }

        #endregion

        #region Table Adapter

        internal DAL.TableAdapters.YEARDataTableTableAdapters GetTableAdpater(IDbTransaction transaction = null)
        {
            if (_adapter == null && StatsDatabaseManager != null)
            {
                _adapter = new DAL.TableAdapters.YEARDataTableTableAdapters(StatsDatabaseManager.ConnectionFactory, StatsDatabaseManager.Connection);
            }

            // Reset on every call since the adapter is cached across calls and transactions.
            _adapter.Connection = StatsDatabaseManager.Connection;
            _adapter.SetCommandTimeout(0);
            _adapter.SetCommandTransaction(transaction);
            return _adapter;
        }


        #endregion

        #region Internal Utils

        /// <summary>
        /// Matches on the calendar year value, e.g. 2024, not the row id.
        /// </summary>
        internal DAL.DataSet.YEARDataSet.YEARRow GetYearRowByYear(long year)
        {
            DAL.DataSet.YEARDataSet.YEARRow row = null;

            try
            {
                row = GetTableAdpater().GetYearRowByYear(year);
            }
            catch (Exception)
            {
                row = null;
            }

            return row;
        }

        internal DAL.DataSet.YEARDataSet.YEARRow GetYearRowById(long id)
        {
            DAL.DataSet.YEARDataSet.YEARRow row = null;

            try
            {
                row = GetTableAdpater().GetYearRowByID(id);
            }
            catch (Exception)
            {
                row = null;
            }

            return row;
        }

        /// <summary>
        /// Returns the existing row for the year or inserts one; a failure in either the lookup or
        /// the insert returns null.
        /// </summary>
        internal DAL.DataSet.YEARDataSet.YEARRow GetOrCreateYearRowByYear(long year)
        {
            DAL.DataSet.YEARDataSet.YEARRow row = null;

            try
            {
                row = GetTableAdpater().GetYearRowByYear(year);

                if (row == null)
                {
                    row = GetTableAdpater().InsertYear(year);
                }
            }
            catch (Exception)
            {
                row = null;
            }

            return row;
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Drops the adapter and its connection reference; the connection itself stays with the
        /// StatsDbManager.
        /// </summary>
        public override void Dispose()
        {
            if (_adapter != null)
            {
                _adapter.Connection = null;
                _adapter = null;
            }
        }

        #endregion
    }
}
