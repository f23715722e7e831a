using System;
using System.Transactions;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using User.Stats;

namespace Quarinor.Authoring.Library.WS
{
    public class Global : System.Web.HttpApplication
    {
        private static readonly object _mtxStats = new object();
        private static UserStatsManager manager;
        public static UserStatsManager UserStatsManager
        {
            get
            {
#pragma warning disable S2korc // Blocking operations should not be nested
                // Double-checked lock: the outer null test skips the lock once a manager exists,
                // and the inner test stops two threads that both saw null from each building one.
                // If setup reports failure, the exception is thrown and manager stays null, so
                // a later read tries setup again.
                if (manager == null) lock (_mtxStats) if (manager == null)
                        {
                            var created = new UserStatsManager(out bool ok, out string message);
                            if (!ok)
                            {
                                created.Dispose();
                                throw new Exception(message);
                            }
                            manager = created;
                        }
#pragma warning restore S2korc // Blocking operations should not be nested

                return manager;
            }
            private set
            {
                // Only null tears down: it disposes the shared manager under the same lock and
                // clears it; assigning a non-null value does nothing.
                if (value == null) if (manager != null) lock (_mtxStats) if (manager != null)
                            {
                                manager.Dispose();
                                manager = null;
                            }
            }
        }

        protected void Application_Start(object sender, EventArgs e)
        {
            // Reading the property forces creation at startup, so a setup failure surfaces here.
            if (UserStatsManager != null) return;
        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {
            UserStatsManager = null;
        }
    }
}
