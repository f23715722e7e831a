/*
 * Runs the deployment program's Main in-process with the console captured, pointed at a throwaway
 * XML file that Main writes and the tests then read. One test installs a site and pool, then
 * uninstalls them. The other checks that missing and malformed arguments are reported together and
 * that nothing is written.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace Quarinor.Authoring.Library.WS.IisDeployment.Tests
{
    public class DeploymentTests
    {
        /// <summary>
        /// The config path is handed over through an environment variable before Main runs. The
        /// console is restored in finally even if Main throws, and the return value is everything
        /// Main wrote.
        /// </summary>
        private static string Run(string config, params string[] args)
        {
            Environment.SetEnvironmentVariable("IIS_STANDIN_CONFIG", config);
            var output = new StringWriter();
            var previous = Console.Out;
            Console.SetOut(output);
            try { Program.Main(args); }
            finally { Console.SetOut(previous); }
            return output.ToString();
        }

        [Fact]
        public void InstallThenUninstall_AddsAndRemovesTheSiteAndPool()
        {
            // A new GUID file name per test keeps the tests from sharing a config.
            var config = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // The physical path doesn't exist, so no icacls grant is started for it.
            Run(config, "-m", "i", "-n", "RATAPIWS", "-p", "8080", "-pp", "/nonexistent/site", "-w", "true", "-u", "svc", "-c", "pw");
            var host = XElement.Load(config);
            // Port 8080 becomes the binding information *:8080:, meaning every address and no host
            // name.
            Assert.Equal("*:8080:", (string)host.Element("site").Element("binding").Attribute("information"));
            // Passing -u and -c gives the pool a SpecificUser identity.
            Assert.Equal("SpecificUser", (string)host.Element("pool").Attribute("identity"));
            Assert.Equal("false", (string)host.Element("section").Attribute("enabled"));

            // Uninstall needs only the name, and the uppercase -M is accepted as the mode option.
            Run(config, "-M", "u", "-n", "RATAPIWS");
            // Both elements are gone, but the file still exists and loads.
            Assert.Null(XElement.Load(config).Element("site"));
            Assert.Null(XElement.Load(config).Element("pool"));
        }

        [Fact]
        public void MissingOrBadParameters_AreReportedTogether()
        {
            var config = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // A -pp with no value counts as missing, and all three messages appear in a single
            // run's output.
            var missing = Run(config, "-m", "i", "-pp");
            Assert.Contains("(-n) is missing", missing);
            Assert.Contains("(-p) is missing", missing);
            Assert.Contains("(-pp) is missing", missing);
            // 80a fails the number check even though every required parameter is present.
            Assert.Contains("(-p) is not a number", Run(config, "-m", "i", "-n", "x", "-p", "80a", "-pp", "/x"));
            Assert.Contains("(-m) is missing", Run(config));
            // None of the runs with bad parameters created the config file.
            Assert.False(File.Exists(config));
        }
    }
}
