/*
 * Records one login per user per month. RegisterLogin checks its inputs, gets the month row from
 * the month repository (which resolves the year) and the user row from the user repository, then
 * finds or inserts the login for that pair and updates an existing one with the new date. The
 * adapter is created lazily and reused.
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
    public class LOGINRepository : BaseRepository
    {
        #region Private members

        private DAL.TableAdapters.LOGINCakeConnectionFactoryTableAdapter _adapter;

        #endregion

        #region Constructor
        internal LOGINRepository(StatsDbManager statsDbManager) : base(statsDbManager) { }
        #endregion

        #region Table Adapter

        internal DAL.TableAdapters.LOGINCakeConnectionFactoryTableAdapter GetTableAdpater(IDbTransaction transaction = null)
        {
            if (_adapter == null && StatsDatabaseManager != null)
            {
                _adapter = new DAL.TableAdapters.LOGINCakeConnectionFactoryTableAdapter(StatsDatabaseManager.ConnectionFactory, StatsDatabaseManager.Connection);
            }

            // Reset on every call because the cached adapter is reused while the connection and
            // transaction can differ between calls.
            _adapter.Connection = StatsDatabaseManager.Connection;
            _adapter.SetCommandTimeout(0);
            _adapter.SetCommandTransaction(transaction);
            return _adapter;
        }

        #endregion

        #region Internal Utils

        internal bool RegisterLogin(DateTime dateRegistered, string userName, string userCode, string companyName, string companyCode)
        {
            bool result = false;

            // A blank name or code returns false before any row is read or created.
            if (!string.IsNullOrWhiteSpace(userName) && !string.IsNullOrWhiteSpace(userCode) &&
                !string.IsNullOrWhiteSpace(companyName) && !string.IsNullOrWhiteSpace(companyCode))
            {
                var year = dateRegistered.Year;
                MONTHS? month = NumericToMonth(dateRegistered.Month);

                // NumericToMonth maps the month number, e.g. 3, to a MONTHS value; a null or
                // NoValid result returns false.
                if (year > 0 && month != null && month != MONTHS.NoValid)
                {
                    DAL.DataSet.MONTHDataSet.MONTHRow monthRow = 
                        StatsDatabaseManager.MonthRepository.GetOrCreateMonthRowByYearAndMonth(year, month.Value);
                    DAL.DataSet.USERDataSet.USERRow userRow = 
                        StatsDatabaseManager.UserRepository.GetOrCreateUserByCompanyInfoAndUserCodeAndUserName(companyName, companyCode, userName, userCode);

                    // The login row is keyed by both ids, so either row lacking an id returns
                    // false.
                    if (monthRow != null && monthRow.NullableId != null && userRow != null && userRow.NullableId != null)
                    {
                        bool isnew = false;
                        DAL.DataSet.LOGINDataSet.LOGINRow loginRow = GetOrCreateLoginByUserIdMonthId(userRow.NullableId.Value, monthRow.NullableId.Value, dateRegistered, out isnew);
                        result = loginRow != null && loginRow.NullableId != null;

                        // A fresh row already holds count 1 and this date, so only an existing row
                        // is updated, with its stored count and the new date; a null row from the
                        // update means false.
                        if (result && !isnew)
                        {
                            loginRow = GetTableAdpater().UpdateLogin(loginRow.NullableId.Value, loginRow.NullableCount, dateRegistered);

                            if (loginRow == null)
                            {
                                result = false;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Inserts with count 1 when no row exists for the user and month; isnew is true only after
        /// that insert, and any exception yields null.
        /// </summary>
        internal DAL.DataSet.LOGINDataSet.LOGINRow GetOrCreateLoginByUserIdMonthId(long userId, long monthId, DateTime loginDate, out bool isnew)
        {
            DAL.DataSet.LOGINDataSet.LOGINRow row = null;
            isnew = false;

            try
            {
                row = GetTableAdpater().GetLoginRowByUserIdAndMonthId(userId, monthId);

                if (row == null)
                {
                    row = GetTableAdpater().InsertLogin(userId, monthId, 1, loginDate);
                    isnew = true;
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
        /// Detaches the connection, which the StatsDbManager owns, without closing it.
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
