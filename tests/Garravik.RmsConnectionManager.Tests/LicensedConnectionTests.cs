/*
 * Starts a QuarinorServerHost on port 0 with a configuration file from the test output folder.
 * GetIndexerFromSesServer.CreateEngine is then given a licence check that asks that host. The
 * check copies the server's message into a captured variable so the test can read it after
 * CreateEngine returns. A failed check makes CreateEngine return false and leaves the engine null.
 */
using System;
using System.IO;
using Cake.Engine;
using Quarinor.Licensing;
using QuarinorServer;
using Xunit;

namespace Garravik.RmsConnectionManager.Tests
{
    /// <summary>
    /// The connection window's engine opening stays behind the licence.
    /// </summary>
    public class LicensedConnectionTests
    {
        public LicensedConnectionTests()
        {
            WpfStandIns.Register();
        }

        [Fact]
        public void TheEngineIsNotOpenedWhenTheLicenceServerRefuses()
        {
            using (var server = new QuarinorServerHost(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QuarinorServer.conf")))
            {
                string refusal = null;
                // The Quarinor licence check the window is given: the licence source from the Quarinor server.
                GarravikConnectionWindow.CheckLicenseDelegate quarinorLicence = (ref string errorMessage) =>
                {
                    // The checker fills the administrator and indexing flags, but this delegate
                    // does not use them.
                    bool isAdministrator = false;
                    bool canIndex = false;
                    bool valid = LicenseChecker.IsQuarinorValidLicense("127.0.0.1", server.Port, true, null, null, false, ref isAdministrator, ref canIndex, ref errorMessage);
                    // errorMessage is a ref parameter of the delegate, so it is copied to the
                    // captured variable to be read after the call.
                    refusal = errorMessage;
                    return valid;
                };
                CAKEEngine engine = null;

                Assert.False(GetIndexerFromSesServer.CreateEngine(quarinorLicence, ref engine));
                Assert.Null(engine);
                Assert.StartsWith("The license server '27000@127.0.0.1' refused feature", refusal);
            }
        }
    }
}
