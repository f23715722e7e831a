/*
 * Finds or creates a user under a company. It first runs the company get-or-create through the
 * manager's company repository, then looks the user up by company id and user code. A missing user
 * is inserted, and an existing one is renamed when the name differs. Any exception, including one
 * raised during the company step, yields null.
 */
using System;
using System.Data;
using User.Stats.BLL.Repository.Base;

namespace User.Stats.BLL.Repository
{
    public class USERRepository : BaseRepository
    {
        //TableAdapters
        private DAL.TableAdapters.USERDataTableTableAdapters _adapter;

        internal USERRepository(StatsDbManager statsDbManager) : base(statsDbManager) { }

        /// <summary>
        /// Lazily builds the adapter and rebinds it on every call to the manager's connection,
        /// reopened if closed. A timeout of 0 means commands are not time-limited.
        /// </summary>
        internal DAL.TableAdapters.USERDataTableTableAdapters GetTableAdpater(IDbTransaction transaction = null)
        {
            if (_adapter == null && StatsDatabaseManager != null)
            {
                _adapter = new DAL.TableAdapters.USERDataTableTableAdapters(StatsDatabaseManager.ConnectionFactory, StatsDatabaseManager.Connection);
            }

            _adapter.Connection = StatsDatabaseManager.Connection;
            _adapter.SetCommandTimeout(0);
            _adapter.SetCommandTransaction(transaction);

            return _adapter;
        }

        /// <summary>
        /// User code is unique only within a company, so the same code under two companies gives
        /// two users. Returns null if the company row or its id is missing.
        /// </summary>
        internal DAL.DataSet.USERDataSet.USERRow GetOrCreateUserByCompanyInfoAndUserCodeAndUserName(string companyName, string companyCode, string userName, string userCode)
        {
            DAL.DataSet.USERDataSet.USERRow result      = null;
            DAL.DataSet.COMPANYDataSet.COMPANYRow company = null;
            try
            {
                company = StatsDatabaseManager.CompanyRepository.GetOrCreateCompanyRowByCodeAndName(companyCode, companyName);

                if (company != null)
                {
                    if (company.NullableId != null)
                    {
                        // The company's id scopes this lookup.
                        result = GetTableAdpater().GetUserRowByCompanyIdAndUserCode(company.NullableId.Value, userCode);

                        if (result == null)
                        {
                            result = GetTableAdpater().InsertUser(company.NullableId.Value, userCode, userName);
                        }
                        else if (result != null && string.Compare(result.USERNAME, userName) != 0)
                        {
                            // With a stored "abc" and a passed "ABC", the case-sensitive
                            // comparison differs, so the name is updated and the returned row
                            // becomes the result.
                            result = GetTableAdpater().UpdateUserName(result.ID, userName);
                        }
                    }
                }
            }
            catch (Exception)
            {
                result  = null;
                company = null;
            }

            return result;
        }

        /// <summary>
        /// Drops the adapter and its connection reference. The connection itself stays open for the
        /// manager to close.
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
