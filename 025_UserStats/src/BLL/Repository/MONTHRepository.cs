/*
 * Finds and creates month rows that belong to a year row. The get-or-create path turns a calendar
 * year into a year row through the year repository, checks that the year id exists, then looks up
 * the month under it and inserts it when absent. Every method catches exceptions and returns null,
 * so callers test the row instead of handling errors. The adapter is cached and refreshed the same
 * way as in the other repositories.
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
using User.Stats.DAL.TableAdapters;

namespace User.Stats.BLL.Repository
{
    public class MONTHRepository : BaseRepository
    {
        #region Private members

        private DAL.TableAdapters.MONTHDataTableTableAdapters _adapter;

        #endregion

        #region Constructor
        internal MONTHRepository(StatsDbManager statsDbManager) : base(statsDbManager) { }

        #endregion

        #region Table Adapter

        internal DAL.TableAdapters.MONTHDataTableTableAdapters GetTableAdpater(IDbTransaction transaction = null)
        {
            if (_adapter == null && StatsDatabaseManager != null)
            {
                _adapter = new DAL.TableAdapters.MONTHDataTableTableAdapters(StatsDatabaseManager.ConnectionFactory, StatsDatabaseManager.Connection);
            }

            // Refreshed on each call because the cached adapter outlives any one connection or
            // transaction.
            _adapter.Connection = StatsDatabaseManager.Connection;
            _adapter.SetCommandTimeout(0);
            _adapter.SetCommandTransaction(transaction);
            return _adapter;
        }

        #endregion

        #region Internal Utils

        /// <summary>
        /// Despite the name, the first argument is a year row id, not a calendar year; returns null
        /// when no row matches or the query throws.
        /// </summary>
        internal DAL.DataSet.MONTHDataSet.MONTHRow GetMonthRowByIdYearAndMonth(long yearId, DAL.Enums.MONTHS month)
        {
            DAL.DataSet.MONTHDataSet.MONTHRow row = null;

            try
            {
                row = GetTableAdpater().GetMonthRowByYearIdAndMonth(yearId, month);
            }
            catch (Exception)
            {
                row = null;
            }

            return row;
        }

        internal DAL.DataSet.MONTHDataSet.MONTHRow GetMonthById(long id)
        {
            DAL.DataSet.MONTHDataSet.MONTHRow row = null;

            try
            {
                row = GetTableAdpater().GetMonthRowById(id);
            }
            catch (Exception)
            {
                row = null;
            }

            return row;
        }

        /// <summary>
        /// Example: year 2024 is first resolved, or inserted, as a year row with some id such as 7,
        /// and then (7, MARCH) is looked up or created; a year row without an id returns null.
        /// </summary>
        internal DAL.DataSet.MONTHDataSet.MONTHRow GetOrCreateMonthRowByYearAndMonth(long year, DAL.Enums.MONTHS month)
        {
            DAL.DataSet.MONTHDataSet.MONTHRow row = null;
            DAL.DataSet.YEARDataSet.YEARRow yearRow = null;

            try
            {
                yearRow = StatsDatabaseManager.YearRepository.GetOrCreateYearRowByYear(year);

                if (yearRow != null && yearRow.NullableId != null)
                {
                    row = GetOrCreateMonthRowByYearIdAndMonth(yearRow.NullableId.Value, month);

                }
            }
            catch (Exception)
            {
                row = null;
                yearRow = null;
            }

            return row;
        }

        internal DAL.DataSet.MONTHDataSet.MONTHRow GetOrCreateMonthRowByYearIdAndMonth(long yearId, DAL.Enums.MONTHS month)
        {
            DAL.DataSet.MONTHDataSet.MONTHRow row = null;

            try
            {
                // A month is only looked up or inserted under a year id that exists, so an unknown
                // id returns null instead of inserting a month with no year.
                if (StatsDatabaseManager.YearRepository.GetYearRowById(yearId) != null)
                {
                    row = GetTableAdpater().GetMonthRowByYearIdAndMonth(yearId, month);

                    if (row == null)
                    {
                        row = GetTableAdpater().InsertMonthRow(yearId, month);
                    }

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
        /// Releases the cached adapter without closing the manager's connection.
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
