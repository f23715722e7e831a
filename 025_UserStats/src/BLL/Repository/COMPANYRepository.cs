/*
 * Reads and maintains company rows. It offers lookups by code, name or id, plus a get-or-create
 * keyed on code that inserts a missing company or renames an existing one. Every method catches
 * all exceptions and returns null instead, so a caller cannot tell "no such row" from a failed
 * query. One adapter, bound to StatsDbManager's connection, serves all calls.
 */
using System;
using System.Data;
using User.Stats.BLL.Repository.Base;

namespace User.Stats.BLL.Repository
{
    public class COMPANYRepository : BaseRepository
    {
        //TableAdapters
        private DAL.TableAdapters.COMPANYDataTableTableAdapters _adapter;

        internal COMPANYRepository(StatsDbManager statsDbManager) : base(statsDbManager) {}

        /// <summary>
        /// Builds the adapter lazily and rebinds it on every call to the manager's connection,
        /// which is reopened there if closed. A timeout of 0 lets commands run without a limit.
        /// </summary>
        internal DAL.TableAdapters.COMPANYDataTableTableAdapters GetTableAdpater(IDbTransaction transaction = null)
        {
            if (_adapter == null && StatsDatabaseManager != null)
            {
                _adapter = new DAL.TableAdapters.COMPANYDataTableTableAdapters(StatsDatabaseManager.ConnectionFactory, StatsDatabaseManager.Connection);
            }

            _adapter.Connection = StatsDatabaseManager.Connection;
            _adapter.SetCommandTimeout(0);
            _adapter.SetCommandTransaction(transaction);

            return _adapter;
        }

        /// <summary>
        /// Returns the matching row, or null both when nothing matches and when the query throws.
        /// </summary>
        internal DAL.DataSet.COMPANYDataSet.COMPANYRow GetCompanyRowByCode(string code)
        {
            DAL.DataSet.COMPANYDataSet.COMPANYRow result = null;

            try
            {
                result = GetTableAdpater().GetCompanyRowByCode(code);
            }
            catch (Exception)
            {
                result = null;
            }

            return result;
        }

        internal DAL.DataSet.COMPANYDataSet.COMPANYRow GetCompanyRowByName(string name)
        {
            DAL.DataSet.COMPANYDataSet.COMPANYRow result = null;

            try
            {
                result = GetTableAdpater().GetCompanyRowByName(name);
            }
            catch (Exception)
            {
                result = null;
            }

            return result;
        }

        internal DAL.DataSet.COMPANYDataSet.COMPANYRow GetCompanyById(long id)
        {
            DAL.DataSet.COMPANYDataSet.COMPANYRow result = null;

            try
            {
                result = GetTableAdpater().GetCompanyRowByID(id);
            }
            catch (Exception)
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Code is the key and the name is updatable data. Suppose a stored row has name "abc" and
        /// the call passes "ABC". The case-sensitive string.Compare sees a difference, so
        /// UpdateCompanyName runs and its returned row becomes the result. Equal names return the
        /// stored row untouched.
        /// </summary>
        internal DAL.DataSet.COMPANYDataSet.COMPANYRow GetOrCreateCompanyRowByCodeAndName(string code, string companyName)
        {
            DAL.DataSet.COMPANYDataSet.COMPANYRow result = null;

            try
            {
                result = GetTableAdpater().GetCompanyRowByCode(code);

                if (result == null)
                {
                    result = GetTableAdpater().InsertCompany(code, companyName);
                }
                else if (result != null && string.Compare(result.NAME, companyName) != 0)
                {
                    result = GetTableAdpater().UpdateCompanyName(result.ID, companyName);
                }
            }
            catch (Exception)
            {
                result = null;
            }


            return result;
        }

        /// <summary>
        /// Clears the adapter's connection and reference without closing the connection, which the
        /// manager owns.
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
