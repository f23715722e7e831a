/*
 * Starts an RmsToolServerHost on port 0 with a file from the test output folder for every test
 * instance and disposes it afterwards. The Doors, Integrity and Irqa faces then open against that
 * host. DoorsSource builds the Doors connection string the dialog would, using the host's port, a
 * folder level limit and a project login with the password the test chooses. Irqa finds the host
 * through a process-wide environment variable, which that test clears in a finally block. The last
 * test checks how ConnectionParams.Parse resolves keys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cake.Engine;
using Quarinor.Face;
using Quarinor.Face.Integrity;
using IrqaProject = Quarinor.Face.Irqa.Project;
using IrqaSession = Quarinor.Face.Irqa.Session;
using RmsToolServer;
using Xunit;
using DoorsDatabase = Quarinor.Face.Doors.Database;
using DoorsProject = Quarinor.Face.Doors.Project;

namespace Garravik.RmsConnectionManager.Tests
{
    /// <summary>
    /// The DOORS and Integrity faces that 024's dialogs and its saved connections open, against the tools' server stand-in.
    /// </summary>
    public class ToolConnectionTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own host and reaches
        /// it through server.Port.
        /// </summary>
        private readonly RmsToolServerHost server = new RmsToolServerHost(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rmstoolserver.txt"));

        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>
        /// levels fills MaxRmsLevelsByOperation. The default of 2 loads projects two folders deep,
        /// as the levels test shows. A value of 1 loads nothing and leaves the top folders pending.
        /// </summary>
        private string DoorsSource(string password, int levels = 2)
        {
            return string.Format("provider=doors;DatabaseServer={0}@127.0.0.1;version=9.6;MaxRmsLevelsByOperation={1};UseActiveQualityDatabase=False;CustomQualityDatabase=4;ProjectLogin=alice;ProjectPassword={2}", server.Port, levels, password);
        }

        [Fact]
        public void SavedDoorsConnectionOpensItsProjectOnTheServer()
        {
            string file = Path.Combine(Path.GetTempPath(), "doors_" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // The saved connection string drops the login part; the user name and the
                // encrypted password travel in their own fields instead.
                new SaveToConnectionStringParameters(RequirementManagementSystem.Doors, DoorsSource("secret").Replace(";ProjectLogin=alice;ProjectPassword=secret", string.Empty),
                    "alice", RSACryptography.Encrypt("secret"), 0, null, null, "/Avionics/Navigation", "NAV01", false, false).SaveSaveToConnectionStringParameters(file);
                SaveToConnectionStringParameters saved = SaveToConnectionStringParameters.LoadSaveToConnectionStringParametersFromXml(file);

                // The login is rebuilt from the saved user name with the plain password appended;
                // the saved password field holds only the cipher.
                var database = new DoorsDatabase(saved.ConnectionString + ";ProjectLogin=" + saved.DatabaseUserName + ";ProjectPassword=secret");
                Assert.True(database.ConnectProject(saved.ProjectName));
                // ConnectProject opens the project by path, and the project is then found by the
                // saved internal code.
                IProject project = database.GetProjectByCode(saved.ProjectInternalCode);
                Assert.Equal("/Avionics/Navigation", ((DoorsProject)project).Location);
                // The project name is the last part of its location.
                Assert.Equal("Navigation", project.Name);
                Assert.Equal("127.0.0.1", project.Database.Server);
                Assert.Equal(server.Port + "@127.0.0.1", project.Database.Name);
                // Stored back without the credentials, with the quality database the connection names.
                Assert.DoesNotContain("alice", project.Database.RmsConnectionSource);
                Assert.Contains("UseActiveQualityDatabase=False;CustomQualityDatabase=4", project.Database.RmsConnectionSource);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void DoorsProjectsLoadByLevelsAndTheDeeperFoldersOnRequest()
        {
            // As the dialog does: a database made from the client version, then the connection string.
            var database = new DoorsDatabase("9.6", string.Empty, true, 0) { ConnectionSource = DoorsSource("secret") };
            // With a limit of 2, the two projects within that depth are loaded, and the deeper
            // Flight Control folder is recorded in NotLoadedPaths for later.
            Assert.True(database.Connect(true));
            Assert.Equal(new[] { "/Avionics/Navigation", "/Ground/Test Bench" }, database.Projects.Select(p => ((DoorsProject)p).Location).OrderBy(l => l));
            Assert.Equal(new[] { "/Avionics/Flight Control/" }, database.NotLoadedPaths);
            Assert.Equal("127.0.0.1", database.Projects[0].Database.Server);

            var projects = new List<IProject>();
            var notLoaded = new List<string>();
            // Loading a pending path returns its projects and leaves nothing pending under it.
            database.LoadProjectsFromPath("/Avionics/Flight Control/", ref projects, ref notLoaded);
            Assert.Equal(new[] { "FCS01", "FCS19" }, projects.Select(p => p.Code));
            Assert.Empty(notLoaded);
            // Loading from the root again reports the Flight Control folder as not loaded, because
            // it lies beyond the two-level limit counted from there.
            database.LoadProjectsFromPath("/", ref projects, ref notLoaded);
            Assert.Equal(new[] { "/Avionics/Flight Control/" }, notLoaded);

            // One level at a time, the edited project's folders are loaded on the way to it.
            database = new DoorsDatabase(DoorsSource("secret", 1));
            // With a limit of 1, Connect loads no projects and leaves both top folders pending.
            Assert.True(database.Connect());
            Assert.Empty(database.Projects);
            Assert.Equal(new[] { "/Avionics/", "/Ground/" }, database.NotLoadedPaths);
            // Every folder on the way to the path is loaded. All Avionics projects arrive, both
            // Navigation and Flight Control, while Ground stays pending.
            database.LoadAllProjectUpToPath("/Avionics/Flight Control/Legacy/FCS 2019");
            Assert.Equal(new[] { "FCS01", "FCS19", "NAV01" }, database.Projects.Select(p => p.Code).OrderBy(c => c));
            Assert.Equal(new[] { "/Ground/" }, database.NotLoadedPaths);
        }

        [Theory]
        [InlineData("wrong")]
        [InlineData("")]
        public void DoorsRefusesAWrongLogin(string password)
        {
            // Both a wrong and an empty password are refused, and after a failed connect no
            // project can be found by code.
            var database = new DoorsDatabase(DoorsSource(password));
            Assert.False(database.Connect());
            Assert.Null(database.GetProjectByCode("NAV01"));
        }

        [Fact]
        public void DoorsPasswordKeepsTheCharactersTheConnectionStringEscapes()
        {
            // The dialog writes '=' and ';' of a password as 'ª' and '¬'; the face sends them as typed.
            var database = new DoorsDatabase(DoorsSource("secªret"));
            // The connect fails, yet ConnectionParams holds the password exactly as it was given,
            // ª included.
            Assert.False(database.Connect());
            Assert.Equal("secªret", database.ConnectionParams[ConnectionParams.ProjectPassword]);
        }

        [Fact]
        public void IntegrityListsTheProjectsOfTheSolutionPrefix()
        {
            // The last argument is the solution prefix: Brak matches both Brake System and Braking
            // Software.
            var database = new IntegrityServer("http://127.0.0.1:" + server.Port, "alice", "secret", "Brak");
            Assert.True(database.Connect());
            Assert.Equal(new[] { "Brake System", "Braking Software" }, database.Projects.Select(p => p.Name));
            // Quality database settings made after Connect still show up in RmsConnectionSource,
            // which leaves out the password and keeps the prefix.
            database.UseActiveQualityDatabase = false;
            database.CustomQualityDatabase = "9";
            Assert.DoesNotContain("secret", database.RmsConnectionSource);
            Assert.Contains("SolutionPrefix=Brak", database.RmsConnectionSource);

            // A saved Integrity connection gets its password back as DatabasePassword, as the dialog appends it.
            var saved = new IntegrityServer(database.RmsConnectionSource + ";" + ConnectionParams.DatabasePassword + "=secret");
            // Rebuilt from the source string alone, the server reads back the quality settings and
            // finds a project by code.
            Assert.False(saved.UseActiveQualityDatabase);
            Assert.Equal("9", saved.CustomQualityDatabase);
            Assert.Equal("Braking Software", saved.GetProjectByCode("INT200").Name);
        }

        [Theory]
        [InlineData("http://127.0.0.1:{0}", "bad")]
        [InlineData("127.0.0.1", "secret")]
        public void IntegrityRefusesAWrongLoginOrAServerWithoutAddress(string serverFormat, string password)
        {
            // The first case has a correct address and a bad password. The second has no
            // placeholder, so string.Format leaves it as a bare host without scheme or port. Both
            // fail and leave Projects null.
            var database = new IntegrityServer(string.Format(serverFormat, server.Port), "alice", password, string.Empty);
            Assert.False(database.Connect());
            Assert.Null(database.Projects);
        }

        [Fact]
        public void IrqaListsItsRepositoriesAndTheProjectsOfOneWithTheirUserGroups()
        {
            // The Irqa face finds its server through this environment variable, and the finally
            // block clears it again.
            Environment.SetEnvironmentVariable(IrqaSession.ServerSetting, "127.0.0.1:" + server.Port);
            try
            {
                Assert.True(IrqaSession.IsIrqaFaceInstalled());
                // The installed databases come back keyed by name.
                Assert.Equal(new[] { "IRQA_AVIONICS", "IRQA_RAIL" }, IrqaSession.GetInstalledIrqaDatabases(true).Keys);

                IDatabase database = IrqaSession.GetDatabaseForClient("IRQA_AVIONICS", "alice", "secret", 1, null, null, 4);
                Assert.True(database.Connect());
                Assert.Equal(new[] { "Autopilot", "Cabin Systems" }, database.Projects.Select(p => p.Name));
                Assert.Equal(new[] { "Analysts", "Reviewers" }, ((IrqaProject)database.GetProjectByCode("PRJ1")).UserGroups.Values);
                Assert.Empty(((IrqaProject)database.GetProjectByCode("PRJ2")).UserGroups.Keys.Where(id => id != 3));
                Assert.DoesNotContain("secret", database.RmsConnectionSource);
                Assert.Contains("Dsn=IRQA_AVIONICS", database.RmsConnectionSource);

                // A wrong password on the other database fails to connect.
                Assert.False(IrqaSession.GetDatabaseForClient("IRQA_RAIL", "alice", "nope", 1, null, null, 4).Connect());
            }
            finally
            {
                Environment.SetEnvironmentVariable(IrqaSession.ServerSetting, null);
            }
            // Once the variable is cleared, the face reports that it is not installed and lists no
            // databases.
            Assert.False(IrqaSession.IsIrqaFaceInstalled());
            Assert.Empty(IrqaSession.GetInstalledIrqaDatabases(true));
        }

        [Fact]
        public void ConnectionStringKeysIgnoreCaseAndTheLastOneCounts()
        {
            // Keys ignore case, so VERSION and version share one entry and the later 9.6 wins. The
            // item without = and the item with an empty key are dropped. Only the first = splits
            // an item, so additionalParameters keeps a=b. Three entries remain: provider, version
            // and additionalParameters.
            Dictionary<string, string> parameters = ConnectionParams.Parse("provider=doors;VERSION=9.5;junk;version=9.6;=x;additionalParameters=a=b");
            Assert.Equal("9.6", parameters[ConnectionParams.Version]);
            Assert.Equal("a=b", parameters[ConnectionParams.AdditionalParameters]);
            Assert.Equal(3, parameters.Count);
        }
    }
}
