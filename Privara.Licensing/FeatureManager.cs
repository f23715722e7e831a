using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using FlexLm;
using Privara.Licensing.UI;

namespace Privara.Licensing
{
    /// <summary>
    /// Checks licence features out of the licence server through the licensing client. The licence
    /// source ("port@host", a licence folder, or several joined by ';') and the timeout are
    /// process-wide; each instance holds the features it locked until it is disposed.
    /// </summary>
    public class FeatureManager : IDisposable
    {
        private const int HeartbeatPeriodMilliseconds = 60000;

        private static readonly object sync = new object();
        private static FeatureManager global;

        private readonly LicenseClient client = new LicenseClient();
        private readonly List<string> lockedFeatures = new List<string>();
        private Timer heartbeat;
        private string errorString = string.Empty;

        /// <summary>
        /// Raised by the heartbeat with the feature whose licence was lost.
        /// </summary>
        public event Action<string> Disconnected;

        /// <summary>
        /// The manager shared by the whole process.
        /// </summary>
        public static FeatureManager Global
        {
            get
            {
                lock (sync)
                {
                    if (global == null)
                    {
                        global = new FeatureManager();
                    }

                    return global;
                }
            }
        }

        public static FeatureManager CreateNew()
        {
            return new FeatureManager();
        }

        public static bool SetLicenseSource(string licenseSource)
        {
            return SetLicenseSource(licenseSource, null);
        }

        /// <summary>
        /// Sets the licence source, and the timeout when one is given. An empty source is not set:
        /// it returns false and the reason is left in the global manager's error string.
        /// </summary>
        public static bool SetLicenseSource(string licenseSource, int? timeout)
        {
            int result = LicenseClient.SetSource(licenseSource);

            if (result != LicenseClient.Success)
            {
                Global.errorString = "The license source is empty.";
                return false;
            }

            if (timeout.HasValue)
            {
                SetTimeout(timeout.Value);
            }

            return true;
        }

        /// <summary>
        /// Sets the licence source that the licence info describes (its string form).
        /// </summary>
        public static bool SetLicenseSource(LicenseInfo licenseInfo)
        {
            return SetLicenseSource(licenseInfo == null ? null : licenseInfo.ToString());
        }

        public static string GetLicenseSource()
        {
            return LicenseClient.Source;
        }

        public static void SetTimeout(int timeout)
        {
            LicenseClient.Timeout = timeout;
        }

        public static int GetTimeout()
        {
            return LicenseClient.Timeout;
        }

        /// <summary>
        /// The version a feature is checked out with: the assembly's major and minor version.
        /// </summary>
        public string GetVersionString(Assembly assembly)
        {
            Version version = assembly.GetName().Version;

            return string.Format("{0}.{1}", version.Major, version.Minor);
        }

        public string GetHostId()
        {
            return LicenseClient.GetHostId();
        }

        /// <summary>
        /// The message of the last refused request.
        /// </summary>
        public string GetErrorString()
        {
            return errorString;
        }

        public void Lock(string featureKey)
        {
            Lock(featureKey, null);
        }

        /// <summary>
        /// Checks the feature out. A refusal throws a <see cref="LicenseException"/> with the
        /// licence server's message. A feature this manager already holds is not checked out again.
        /// </summary>
        public void Lock(string featureKey, string version)
        {
            lock (lockedFeatures)
            {
                if (lockedFeatures.Contains(featureKey))
                {
                    return;
                }

                string message;
                int result = client.Checkout(featureKey, version, out message);

                if (result != LicenseClient.Success)
                {
                    errorString = message;
                    throw new LicenseException(message, result);
                }

                lockedFeatures.Add(featureKey);
            }
        }

        /// <summary>
        /// How many licences of the feature are available; 0 when the server refuses the query.
        /// </summary>
        public int GetTotalCount(string featureKey, string version)
        {
            DateTime expiration;
            DateTime? borrowEnd;
            int available;
            string message;

            if (Query(featureKey, out expiration, out borrowEnd, out available, out message) != LicenseClient.Success)
            {
                return 0;
            }

            return available;
        }

        /// <summary>
        /// Asks the server about a feature: its expiration, the end of a borrow on this machine, and
        /// how many licences are available. Returns the client's error code (0 on success).
        /// </summary>
        public int Query(string featureKey, out DateTime expiration, out DateTime? borrowEnd, out int available, out string message)
        {
            int result = client.Query(featureKey, out expiration, out borrowEnd, out available, out message);

            if (result != LicenseClient.Success)
            {
                errorString = message;
            }

            return result;
        }

        /// <summary>
        /// Borrows the feature for this machine until the given date. On refusal returns false and
        /// leaves the server's message in the error string.
        /// </summary>
        public bool Borrow(string featureKey, string version, DateTime until)
        {
            string message;
            int result = client.Borrow(featureKey, version, until, out message);

            if (result != LicenseClient.Success)
            {
                errorString = message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts checking the locked features periodically; a feature the server no longer grants
        /// is dropped and reported through <see cref="Disconnected"/>.
        /// </summary>
        public void SetHeartbeat()
        {
            if (heartbeat == null)
            {
                heartbeat = new Timer(CheckLockedFeatures, null, HeartbeatPeriodMilliseconds, HeartbeatPeriodMilliseconds);
            }
        }

        public void SetHeartbeatDisabled()
        {
            if (heartbeat != null)
            {
                heartbeat.Dispose();
                heartbeat = null;
            }
        }

        private void CheckLockedFeatures(object state)
        {
            List<string> lost = new List<string>();

            lock (lockedFeatures)
            {
                foreach (string featureKey in lockedFeatures)
                {
                    DateTime expiration;
                    DateTime? borrowEnd;
                    int available;
                    string message;

                    if (Query(featureKey, out expiration, out borrowEnd, out available, out message) != LicenseClient.Success)
                    {
                        lost.Add(featureKey);
                    }
                }

                lockedFeatures.RemoveAll(lost.Contains);
            }

            foreach (string featureKey in lost)
            {
                Action<string> handler = Disconnected;
                if (handler != null)
                {
                    handler(featureKey);
                }
            }
        }

        /// <summary>
        /// Stops the heartbeat and checks every locked feature back in.
        /// </summary>
        public void Dispose()
        {
            SetHeartbeatDisabled();

            lock (lockedFeatures)
            {
                foreach (string featureKey in lockedFeatures)
                {
                    client.CheckIn(featureKey);
                }

                lockedFeatures.Clear();
            }
        }
    }
}
