using System;
using System.IO;
using Cake.Engine;
using Quarinor.Face;
using DngServer;
using RmsToolServer;
using Xunit;

namespace Garravik.RmsConnectionManager.Tests
{
    /// <summary>
    /// The login window's connection from a saved connection file, without the window (what 010 and 028 call),
    /// against the tools' server stand-in.
    /// </summary>
    public class ConnectExternalTests : IDisposable
    {
        private readonly RmsToolServerHost server = new RmsToolServerHost(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rmstoolserver.txt"));

        private readonly string file = Path.Combine(Path.GetTempPath(), "external_" + Guid.NewGuid().ToString("N") + ".xml");

        public ConnectExternalTests()
        {
            WpfStandIns.Register();
        }

        public void Dispose()
        {
            server.Dispose();
            File.Delete(file);
        }

        /// <summary>
        /// A DOORS connection saved to a file (the password, if any, stored encrypted) and read back.
        /// </summary>
        private SaveToConnectionStringParameters SavedDoorsConnection(string user, string password, string projectName, string projectCode)
        {
            new SaveToConnectionStringParameters(RequirementManagementSystem.Doors, "provider=doors;DatabaseServer=" + server.Port + "@127.0.0.1;version=9.6",
                user, password == null ? null : RSACryptography.Encrypt(password), 0, null, null, projectName, projectCode, false, false).SaveSaveToConnectionStringParameters(file);
            return SaveToConnectionStringParameters.LoadSaveToConnectionStringParametersFromXml(file);
        }

        private static bool ConnectExternal(SaveToConnectionStringParameters saved, out IDatabase database, out IProject project, out string error)
        {
            CAKEEngine engine = null;
            database = null;
            project = null;
            error = null;
            return GarravikConnectionWindow.ConnectExternal(saved, ref engine, ref database, ref project, ref error);
        }

        [Fact]
        public void SavedConnectionOpensItsProjectOnTheTool()
        {
            Assert.True(ConnectExternal(SavedDoorsConnection("guest", null, "/Avionics/Navigation", "NAV01"), out IDatabase database, out IProject project, out string error));
            Assert.Null(error);
            Assert.Equal("Navigation", project.Name);
            Assert.Same(database, project.Database);
        }

        [Fact]
        public void AStoredPasswordThatCannotBeDecryptedReachesTheToolEmptyAndIsRefused()
        {
            // The private key is a placeholder: the stored password is not read back.
            Assert.False(ConnectExternal(SavedDoorsConnection("alice", "secret", "/Avionics/Navigation", "NAV01"), out IDatabase database, out IProject project, out string error));
            Assert.NotNull(database);
            Assert.Null(project);
            Assert.Equal(My.Resources.Resources.CANNOT_CONNECT_DATABASE_FORMAT, error);
        }

        [Fact]
        public void AProjectTheToolDoesNotHoldIsReported()
        {
            Assert.False(ConnectExternal(SavedDoorsConnection("guest", null, "/Avionics/Navigation", "GONE1"), out IDatabase database, out IProject project, out string error));
            Assert.NotNull(database);
            Assert.Null(project);
            Assert.Equal(My.Resources.Resources.CANNOT_FIND_SELECTED_PROJECT_IN_RMS_CONNECTION_FORMAT, error);
        }

        /// <summary>
        /// ConnectExternal's steps for a DOORS Next connection (the tool's password given as the window gives it):
        /// the server from the connection string, its project area, the component and its opening.
        /// </summary>
        private static bool ConnectDoorsNext(string server, string projectArea, string password, out IDatabase database, out IProject project)
        {
            string source = "provider=dng;DatabaseServer=" + server + ";ProjectArea=" + projectArea;
            CAKEEngine engine = null;
            string error = null;
            database = GarravikConnectionWindow.GetDatabaseFromConnectionSource(RequirementManagementSystem.Dng, source, "dnguser", password, 0, null, null, ref engine);
            project = null;
            if (!GarravikConnectionWindow.Connect(RequirementManagementSystem.Dng, database, null))
            {
                return false;
            }
            project = GarravikConnectionWindow.GetProjectFromDatabaseAndProjectParameters(database, server + "/cm/component/_C1", source);
            return GarravikConnectionWindow.OpenProject(project, database, null, ref error);
        }

        [Fact]
        public void DoorsNextConnectionOpensTheComponentOfItsProjectArea()
        {
            using (var dng = new DngServerHost(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dngserver.json")))
            {
                Assert.True(ConnectDoorsNext(dng.BaseUrl + "/rm", "_PA1", "dngpassword", out IDatabase database, out IProject project));
                Assert.Equal("Sample component", project.Name);
                Assert.Equal("Sample project area", database.Name);
                // A project area the server lacks, or a wrong password, connects to nothing.
                Assert.False(ConnectDoorsNext(dng.BaseUrl + "/rm", "_PA9", "dngpassword", out database, out project));
                Assert.False(ConnectDoorsNext(dng.BaseUrl + "/rm", "_PA1", "wrong", out database, out project));
            }
        }
    }
}
