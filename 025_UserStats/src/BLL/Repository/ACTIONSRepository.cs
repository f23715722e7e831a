/*
 * Records one user action against the month of its date. RegisterAction resolves or creates, in
 * order, the month row, the user row (and, through the user repository, the company row) and the
 * user's login for that month. It then inserts the action row linked to that login. Every lookup
 * goes through the other repositories, reached via the shared StatsDbManager, so they all run on
 * the manager's one connection.
 */
using System;
using System.Data;
using Cake.ConnectionFactory.Enums;
using User.Stats.BLL.Repository.Base;
using User.Stats.DAL.DataSet;

namespace User.Stats.BLL.Repository
{
    public class ACTIONSRepository : BaseRepository
    {
        //TableAdapters
        private DAL.TableAdapters.ACTIONSCakeConnectionFactoryTableAdapter _adapter;

        public ACTIONSRepository(StatsDbManager statsDbManager) : base(statsDbManager) {}

        /// <summary>
        /// Creates the adapter once and keeps it. On every call it re-points the adapter at the
        /// manager's Connection, whose getter reopens a closed connection, so each caller works on
        /// an open one. The timeout passed is 0, which for ADO.NET commands means no limit. The
        /// transaction defaults to none.
        /// </summary>
        internal DAL.TableAdapters.ACTIONSCakeConnectionFactoryTableAdapter GetTableAdpater(IDbTransaction transaction = null)
        {
            if (_adapter == null && StatsDatabaseManager != null)
            {
                _adapter = new DAL.TableAdapters.ACTIONSCakeConnectionFactoryTableAdapter(StatsDatabaseManager.ConnectionFactory, StatsDatabaseManager.Connection);
            }

            _adapter.Connection = StatsDatabaseManager.Connection;
            _adapter.SetCommandTimeout(0);
            _adapter.SetCommandTransaction(transaction);

            return _adapter;
        }

        /// <summary>
        /// Returns true only if every step yields a row. A blank name or code, a year of 0 or an
        /// invalid month returns false before any database work. A null month, user or login id, or
        /// a null insert result, also gives false.
        /// </summary>
        internal bool RegisterAction(DateTime dateRegistered, string userName, string userCode, string companyName, string companyCode, DAL.Enums.ACTIONS action)
        {
            bool result = false;

            if (!string.IsNullOrWhiteSpace(userName) && !string.IsNullOrWhiteSpace(userCode) && !string.IsNullOrWhiteSpace(companyName) && !string.IsNullOrWhiteSpace(companyCode))
            {
                long    year    = dateRegistered.Year;
                var     month   = UTILS.SHARED.NumericToMonth(dateRegistered.Month);
                
                if (year > 0 && month != null && month != DAL.Enums.MONTHS.NoValid)
                {
                    // The user row is fetched even when this month lookup returns null. Rows
                    // created by earlier steps stay in place if a later step fails, since no
                    // transaction is passed.
                    DAL.DataSet.MONTHDataSet.MONTHRow   monthRow    = StatsDatabaseManager.MonthRepository.GetOrCreateMonthRowByYearAndMonth(year, month.Value);
                    DAL.DataSet.USERDataSet.USERRow     userRow     = StatsDatabaseManager.UserRepository.GetOrCreateUserByCompanyInfoAndUserCodeAndUserName(companyName, companyCode, userName, userCode);

                    if (monthRow != null)
                    {
                        if (monthRow.NullableId != null && userRow != null)
                        {
                            if (userRow.NullableId != null)
                            {
                                bool existedLogin = false;

                                // The login is requested by user id, month id and the action's
                                // date.
                                DAL.DataSet.LOGINDataSet.LOGINRow loginRow    = StatsDatabaseManager.LoginRepository.GetOrCreateLoginByUserIdMonthId(userRow.NullableId.Value, monthRow.NullableId.Value, dateRegistered, out existedLogin);

                                result = loginRow != null && loginRow.NullableId != null;

                                if (result)
                                {
                                    // The action is linked through the whole login row, so the
                                    // insert needs the login id checked just above.
                                    var actionRow = GetTableAdpater().InsertAction(loginRow, action, dateRegistered);

                                    if (actionRow == null)
                                    {
                                        result = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// Only detaches the adapter from the shared connection and drops it. The connection itself
        /// is closed by StatsDbManager.
        /// </summary>
        public override void Dispose()
        {
            if (_adapter != null)
            {
                _adapter.Connection = null;
                _adapter = null;
            }
        }
    }
}
