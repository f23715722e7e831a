// Stand-in for the vendor licensing client (FlexLM) used by Privara.Licensing.FeatureManager.
// It keeps the licence source and timeout it is given, and refuses every request: no feature is
// checked out, no count is available, no borrow succeeds and nothing has an expiration date.
using System;

namespace FlexLm
{
    public class LicenseClient
    {
        /// <summary>Returned by every request that the licence server stand-in refuses.</summary>
        public const int Refused = -1;

        /// <summary>Returned when no licence source is set.</summary>
        public const int NoSource = -2;

        public const int Success = 0;

        private static string source = string.Empty;
        private static int timeout;

        public static string Source
        {
            get { return source; }
        }

        public static int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        /// <summary>
        /// Accepts a non-empty source ("port@host", "@host" or a licence folder; several joined by ';').
        /// </summary>
        public static int SetSource(string newSource)
        {
            if (string.IsNullOrWhiteSpace(newSource))
            {
                return NoSource;
            }

            source = newSource.Trim();
            return Success;
        }

        public static string GetHostId()
        {
            return Environment.MachineName.ToLowerInvariant();
        }

        public int Checkout(string feature, string version, out string message)
        {
            return Refuse(feature, version, out message);
        }

        public void CheckIn(string feature)
        {
        }

        public int Query(string feature, out DateTime expiration, out DateTime? borrowEnd, out int available, out string message)
        {
            expiration = DateTime.MinValue;
            borrowEnd = null;
            available = 0;
            return Refuse(feature, null, out message);
        }

        public int Borrow(string feature, string version, DateTime until, out string message)
        {
            return Refuse(feature, version, out message);
        }

        private static int Refuse(string feature, string version, out string message)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                message = string.Format("No license source is set; feature '{0}' cannot be checked out.", feature);
                return NoSource;
            }

            message = string.Format("The license server '{0}' refused feature '{1}'{2}.", source, feature,
                string.IsNullOrEmpty(version) ? string.Empty : " version " + version);
            return Refused;
        }
    }
}
