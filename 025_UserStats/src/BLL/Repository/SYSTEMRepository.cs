/*
 * Reads and upgrades the stored data version, kept as a key/value row whose key and value both
 * pass through CipherString. GetCurrentVersion ciphers the key, fetches the row, then unciphers
 * and parses the value; MigrateFromV1toV2 uses it to decide whether to create the reports table
 * and write version Two.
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
    internal class SYSTEMRepository : BaseRepository
	{
		private DAL.TableAdapters.SYSTEMDataTableTableAdapters _adapter;

        internal SYSTEMRepository(StatsDbManager statsDbManager) : base(statsDbManager) { }

        internal SYSTEMDataTableTableAdapters GetTableAdpater(IDbTransaction transaction = null)
        {
            if (_adapter == null && StatsDatabaseManager != null)
            {
                _adapter = new DAL.TableAdapters.SYSTEMDataTableTableAdapters(StatsDatabaseManager.ConnectionFactory, StatsDatabaseManager.Connection);
            }

            _adapter.Connection = StatsDatabaseManager.Connection;
            _adapter.SetCommandTimeout(0);
            _adapter.SetCommandTransaction(transaction);
            return _adapter;
        }

        /// <summary>
        /// Returns true when the store ends at version Two: after a successful upgrade from One, or
        /// when it was already Two; a failed table step or any other version returns false.
        /// </summary>
        internal bool MigrateFromV1toV2()
        {
            if (GetCurrentVersion() == VERSION.One)
            {
                if (GetTableAdpater().CreateQUARINORReportsTableIfNeeded())
                {
                    // The version is written only after the table step succeeds, so a failed step
                    // leaves One in place for a later attempt.
                    GetTableAdpater().UpdateValueByKey(
                    CipherString("VERSION_KEY"),
                    CipherString(((int)VERSION.Two).ToString()));

                    return true;
                }
            }

            return (GetCurrentVersion() == VERSION.Two);
        }

        internal VERSION GetCurrentVersion()
        {
            VERSION versionToReturn = VERSION.NotValid;
            // The lookup runs outside the try, so only unciphering and parsing errors become
            // NotValid; a missing row or blank value also gives NotValid.
            string result = GetTableAdpater().GetRowByKey(CipherString("VERSION_KEY"))?.NullableValue;

            try
            {
                if (!string.IsNullOrWhiteSpace(result))
                {
                    result = UncipherString(result);

                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        int res = -1;
                        if (int.TryParse(result, out res))
                        {
                            versionToReturn = (VERSION)res;
                        }

                    }
                }
            }
            catch (Exception)
            {
                versionToReturn = VERSION.NotValid;
            }

            return versionToReturn;
        }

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
