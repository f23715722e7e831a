using System;
using User.Stats.BLL;
using User.Stats.DAL.Enums;
using User.Stats.UTILS;

namespace User.Stats
{
    /// <summary>
    /// The usage statistics of a service: registers logins and actions and builds the monthly
    /// reports, over one StatsDbManager whose connection the calls share one at a time.
    /// </summary>
    public class UserStatsManager : IDisposable
    {
        private readonly object _mtx = new object();
        private StatsDbManager _statsDbManager;

        public UserStatsManager(out bool success, out string errorToLog)
        {
            _statsDbManager = new StatsDbManager(out success, out errorToLog);
        }

        /// <summary>
        /// Counts a login of the user, now, in the current month.
        /// </summary>
        public bool RegisterUserLogin(string userName, string userCode, string companyName, string companyCode)
        {
            lock (_mtx)
            {
                return _statsDbManager != null && _statsDbManager.LoginRepository.RegisterLogin(DateTime.Now, userName, userCode, companyName, companyCode);
            }
        }

        /// <summary>
        /// Registers a Quarinor report made by the user, now.
        /// </summary>
        public bool RegisterQUARINORReport(string userName, string userCode, string companyName, string companyCode)
        {
            lock (_mtx)
            {
                return _statsDbManager != null && _statsDbManager.ActionsRepository.RegisterAction(DateTime.Now, userName, userCode, companyName, companyCode, ACTIONS.QUARINOR_REPORT_ACTION);
            }
        }

        /// <summary>
        /// The archive of the monthly report of all users, or null when it can't be made.
        /// </summary>
        public string GenerateReport(short month, long year)
        {
            MONTHS? reportMonth = SHARED.NumericToMonth(month);

            if (reportMonth == null || reportMonth == MONTHS.NoValid)
            {
                return null;
            }

            lock (_mtx)
            {
                return _statsDbManager == null ? null : _statsDbManager.ReportRepository.GenerateMonthlyReport(year, reportMonth.Value);
            }
        }

        /// <summary>
        /// The archive of the monthly report of one company's users, or null when it can't be made.
        /// </summary>
        public string GenerateReport(short month, long year, string companyCode, string companyName)
        {
            MONTHS? reportMonth = SHARED.NumericToMonth(month);

            if (reportMonth == null || reportMonth == MONTHS.NoValid || string.IsNullOrWhiteSpace(companyCode) || string.IsNullOrWhiteSpace(companyName))
            {
                return null;
            }

            lock (_mtx)
            {
                return _statsDbManager == null ? null : _statsDbManager.ReportRepository.GenerateMonthlycompanyReport(year, reportMonth.Value, companyCode, companyName);
            }
        }

        public void Dispose()
        {
            lock (_mtx)
            {
                if (_statsDbManager != null)
                {
                    _statsDbManager.Dispose();
                    _statsDbManager = null;
                }
            }
        }
    }
}
