using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Privara.Licensing.UI
{
    /// <summary>
    /// A licence level: the feature checked out of the licence server for it, and the levels it
    /// needs as well. Reading <see cref="Expiration"/> or <see cref="BorrowEnd"/> asks the server
    /// about the feature and leaves the answer in <see cref="ErrorCode"/> and <see cref="BorrowResult"/>.
    /// </summary>
    public class LicenseLevel
    {
        /// <summary>
        /// How long before the expiration date the expiration warning is shown.
        /// </summary>
        private static readonly TimeSpan ExpirationWarningPeriod = TimeSpan.FromDays(15);

        /// <summary>
        /// Below this many available licences the amount warning is shown.
        /// </summary>
        private const int LowLicenseAmount = 5;

        private DateTime expiration;
        private DateTime? borrowEnd;
        private int available;

        public LicenseLevel(string key, string description, params LicenseLevel[] dependsOn)
        {
            Key = key;
            Description = description;
            DependsOn = Array.AsReadOnly(dependsOn);
        }

        public string Key { get; private set; }

        public string Description { get; private set; }

        public IReadOnlyCollection<LicenseLevel> DependsOn { get; private set; }

        /// <summary>
        /// The error code of the last query (0 when the server answered).
        /// </summary>
        public int ErrorCode { get; private set; }

        /// <summary>
        /// The server's message for the last query.
        /// </summary>
        public string BorrowResult { get; private set; }

        /// <summary>
        /// The feature's expiration date; <see cref="DateTime.MaxValue"/> for a permanent licence.
        /// </summary>
        public DateTime Expiration
        {
            get
            {
                Query();
                return expiration;
            }
        }

        /// <summary>
        /// The end of the borrow of this feature on this machine, if it is borrowed.
        /// </summary>
        public DateTime? BorrowEnd
        {
            get
            {
                Query();
                return borrowEnd;
            }
        }

        public DateTime? ShowBorrowOrExpirationMessage(ref bool messageShown)
        {
            bool borrowWarning = false;
            bool expirationWarning = false;

            DateTime? result = ShowBorrowOrExpirationMessage(ref borrowWarning, ref expirationWarning);

            messageShown = borrowWarning || expirationWarning;

            return result;
        }

        /// <summary>
        /// Warns that the borrowed licence returns on its borrow end (and returns that date), or
        /// that the licence expires soon (and returns the expiration date). Returns null and shows
        /// nothing when the server does not answer for the feature or there is nothing to warn of.
        /// </summary>
        public DateTime? ShowBorrowOrExpirationMessage(ref bool borrowWarning, ref bool expirationWarning)
        {
            if (Query() != 0)
            {
                return null;
            }

            if (borrowEnd.HasValue)
            {
                ShowMessage(string.Format("The license '{0}' is borrowed until {1}.", Description, borrowEnd.Value));
                borrowWarning = true;
                return borrowEnd;
            }

            if (expiration != DateTime.MaxValue && expiration - DateTime.Now <= ExpirationWarningPeriod)
            {
                ShowMessage(string.Format("The license '{0}' expires on {1}.", Description, expiration.ToShortDateString()));
                expirationWarning = true;
                return expiration;
            }

            return null;
        }

        /// <summary>
        /// Warns when few licences of the feature are left. Shows nothing when the server does not
        /// answer for the feature.
        /// </summary>
        public void ShowLicenseAmountMessage(ref bool amountWarning, ref bool expirationWarning)
        {
            if (Query() != 0)
            {
                return;
            }

            if (available < LowLicenseAmount)
            {
                ShowMessage(string.Format("Only {0} licenses of '{1}' are left.", available, Description));
                amountWarning = true;
            }
        }

        private int Query()
        {
            string message;

            ErrorCode = FeatureManager.Global.Query(Key, out expiration, out borrowEnd, out available, out message);
            BorrowResult = message;

            return ErrorCode;
        }

        private static void ShowMessage(string message)
        {
#if NETFRAMEWORK
            System.Windows.Forms.MessageBox.Show(message, "License", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
#else
            Trace.TraceWarning(message);
#endif
        }
    }
}
