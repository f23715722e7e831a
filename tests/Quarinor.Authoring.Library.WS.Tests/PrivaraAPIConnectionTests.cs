/*
 * Exercises the service's connect path and the session check in front of the session methods. A
 * connect with a blank third argument is refused with its own code. A connect to the configured
 * port fails because no server answers. A connect to a started server host is turned down by its
 * licence. Unknown or whitespace session ids are rejected. The static constructor runs before
 * xUnit creates the class for the first test, so every PrivaraAPI below reads the overridden
 * settings.
 */
using Quarinor.Authoring.Library.Errors;
using QuarinorServer;
using System;
using System.Configuration;
using System.IO;
using Xunit;

namespace Quarinor.Authoring.Library.WS.Tests
{
    /// <summary>
    /// Connecting and the session checks in front of every session method.
    /// </summary>
    public class PrivaraAPIConnectionTests
    {
        /// <summary>
        /// The test host reads its own configuration file, not this project's: the service's settings take the values
        /// of App.config (the Quarinor server's port, where none listens).
        /// </summary>
        static PrivaraAPIConnectionTests()
        {
            // The service's generated Settings.Default is reached by type name through reflection.
            // It is the instance the service reads, so values written into it here change what
            // PrivaraAPI sees.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(PrivaraAPI).Assembly.GetType("Quarinor.Authoring.Library.WS.Properties.Settings").GetProperty("Default").GetValue(null);
            // OpenExeConfiguration on this assembly's location opens the .config file beside the
            // test DLL. The section is named applicationSettings/ followed by the settings type's
            // full name, the layout the settings designer writes.
            ClientSettingsSection section = (ClientSettingsSection)ConfigurationManager.OpenExeConfiguration(typeof(PrivaraAPIConnectionTests).Assembly.Location)
                .GetSection("applicationSettings/" + settings.GetType().FullName);
            foreach (SettingElement setting in section.Settings)
            {
                // Each stored value is text and is converted to the declared type of the matching
                // property, so a port becomes an int. A setting in the file with no matching
                // property would make Properties[...] null and throw here.
                settings[setting.Name] = Convert.ChangeType(setting.Value.ValueXml.InnerText, settings.Properties[setting.Name].PropertyType);
            }
        }

        [Fact]
        public void ConnectWithoutUserInformationIsRefused()
        {
            // The expected code shows that missing user information is answered before any server
            // contact; otherwise the code would be the one the next test expects.
            RatOutput output = new PrivaraAPI().Connect("Ann", "u1", "", "C1");

            Assert.False(output.Success);
            Assert.Equal((int)ErrorCode.InsufficientUserInformation, output.ErrorType);
        }

        [Fact]
        public void ConnectWithoutQuarinorServerIsRefused()
        {
            RatOutput output = new PrivaraAPI().Connect("Ann", "u1", "Acme", "C1");

            Assert.False(output.Success);
            Assert.Equal((int)ErrorCode.ServerNotRunning, output.ErrorType);
        }

        [Fact]
        public void ConnectIsRefusedByTheLicenceBehindTheQuarinorServer()
        {
            using (QuarinorServerHost server = new QuarinorServerHost(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QuarinorServer.conf")))
            {
                // Connect_Internal takes host and port explicitly, so it reaches the host just
                // started rather than the configured port; server.Port gives the port that host
                // listens on.
                bool connected = new PrivaraAPI().Connect_Internal("Ann", "127.0.0.1", server.Port, "u1", "Acme", "C1",
                    out string sessionId, out ErrorCode errorCode, out string errorMessage);

                Assert.False(connected);
                Assert.Equal(ErrorCode.ConnectionError, errorCode);
                Assert.Contains("refused", errorMessage);
                // On refusal the out session id is the empty string, not null.
                Assert.Equal(string.Empty, sessionId);
            }
        }

        [Fact]
        public void UnknownOrBlankSessionIdIsRefused()
        {
            PrivaraAPI api = new PrivaraAPI();

            // A well-formed but unregistered id is reported as expired, while a whitespace-only id
            // fails an earlier validity check with a different code.
            RatOutput expired = api.InitProject("no-such-session", 0, "ann", "", "", "", "Project", "P1");
            RatOutput blank = api.Disconnect(" ");

            Assert.False(expired.Success);
            Assert.Equal((int)ErrorCode.SessionExpired, expired.ErrorType);
            Assert.Equal((int)ErrorCode.SessionNotValid, blank.ErrorType);
        }
    }
}
