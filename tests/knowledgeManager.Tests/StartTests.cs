using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.IConnectionFactory;
using Cake.Indexer;
using Privara.Licensing;
using Xunit;
using Program = Cake.DomainReuser.Program;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The knowledge manager's start on an empty repository (MariaDB km_start23, start_tests.sql): the engine's creation
    /// is refused at the licence before the repository is touched; behind the licence (the engine given its repository
    /// as the granted creation would), the start's steps for an empty repository (known languages, the working
    /// language's affixes, the engine loaded with saving, the default users) are saved, and a second engine loaded
    /// from the repository into a data store holds the same elements and takes the new administrator's login as the
    /// start checks it; a stored element the repository can't hold is a loading error the start resolves; the
    /// administrative switches (-af) through the program's start.
    /// </summary>
    public class StartTests
    {
        private const string Database = "km_start23";

        private static DomainReuserConnectionData ConnectionData()
        {
            return new DomainReuserConnectionData
            {
                ConnectionType = CAKEDBConnectionType.MySQL, Server = "127.0.0.1", DataBase = Database, User = "kmstart23", Password = "kmstart23"
            };
        }

        private static ICakeConnections EmptyRepository()
        {
            string error = null;
            ICakeConnections connections = Factory.CreateFactory(CAKEDBConnectionType.MySQL, "127.0.0.1", Database, "kmstart23", "kmstart23", false, null, ref error, true);
            Assert.True(connections != null, error);
            using (IDbConnection connection = connections.CreateConnection())
            {
                connection.Open();
                foreach (string table in new[] { "cake_version", "cake_languages", "cake_affixes", "users", "cake_audit_logins" })
                {
                    RepositorySchema.Execute(connection, 0, "DROP TABLE IF EXISTS " + table);
                }
            }
            return connections;
        }

        /// <summary>
        /// The engine as the granted licence would give it: created on the repository's connections.
        /// </summary>
        internal static SessionEngine GrantedEngine(ICakeConnections connections)
        {
            SessionEngine engine = new SessionEngine();
            typeof(CAKEEngine).GetProperty(nameof(CAKEEngine.Connection)).SetValue(engine, connections);
            return engine;
        }

        /// <summary>
        /// The engine loaded as the start loads it (saving what it holds first when asked), with its indexer and
        /// retrieval, in a data store.
        /// </summary>
        internal static DataStore Load(SessionEngine engine, int languageJC, bool save)
        {
            IndexerConfiguration indexerConfiguration = null;
            Cake.Indexer.Indexer indexer = null;
            DateTime created = DateTime.MinValue;
            RetrievalConfiguration retrievalConfiguration = null;
            DataStore.LoadCreatedEngine(languageJC, 0, 0, save, true, engine, ref indexerConfiguration, ref indexer, ref created, ref retrievalConfiguration);
            return new DataStore(engine, DataStore.CreateCakeRetrieval(engine, 0), indexer, indexerConfiguration, created, false);
        }

        /// <summary>
        /// A repository that has affixes loaded as the start loads it (Program.LoadCakeEngine: the general elements, the
        /// affixes' language as the working one, the engine loaded) into the data store the start makes.
        /// </summary>
        internal static DataStore LoadAsTheStart(DomainReuserConnectionData connectionData, SessionEngine engine)
        {
            object[] args = { connectionData, null, engine, null, null, DateTime.MinValue, null, null, null, false };
            typeof(Program).GetMethod("LoadCakeEngine", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
            Assert.False((bool)args[9]);
            return new DataStore(engine, DataStore.CreateCakeRetrieval(engine, 0), (Cake.Indexer.Indexer)args[3], (IndexerConfiguration)args[4], (DateTime)args[5], false);
        }

        /// <summary>
        /// The start's check of the session's login against the loaded data store (it makes the user the active one).
        /// </summary>
        private static bool ValidateUser(DataStore store, string user, string password)
        {
            return (bool)typeof(Program).GetMethod("ValidateUser", BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { typeof(DataStore), typeof(DomainReuserConnectionData) }, null).Invoke(Program.AppInstance,
                new object[] { store, new DomainReuserConnectionData { DomainReuserUser = user, DomainReuserPassword = password } });
        }

        [Fact]
        public void CreatingTheEngine_IsRefusedAtTheLicence_BeforeTheRepositoryIsTouched()
        {
            ICakeConnections connections = EmptyRepository();
            CAKEEngine engine = null;
            IndexerConfiguration indexerConfiguration = null;
            Cake.Indexer.Indexer indexer = null;
            DateTime created = DateTime.MinValue;

            Assert.Throws<LicenseException>(() => DataStore.CreateCakeEngineWithConnectionFactory(ConnectionData(), null, 0, true, true, ref engine,
                ref indexerConfiguration, ref indexer, ref created, null));

            Assert.Null(engine);
            Assert.Null(RepositorySchema.ReadVersion(connections, 0));
        }

        [Fact]
        public void AnotherEngine_RefusedAtTheLicence_IsNullWithTheReason()
        {
            EmptyRepository();
            CAKEEngine otherEngine = null;
            CAKERetrieval retrieval = null;
            IndexerConfiguration indexerConfiguration = null;
            Cake.Indexer.Indexer indexer = null;
            DateTime created = DateTime.MinValue;
            string errors = null;
            RetrievalConfiguration retrievalConfiguration = null;

            DataStore.CreateCakeEngineAndLoad(ConnectionData(), 0, 0, true, false, false, null, false, false, ref otherEngine, ref retrieval, ref indexerConfiguration,
                ref indexer, ref created, ref errors, ref retrievalConfiguration, null);

            Assert.Null(otherEngine);
            Assert.False(string.IsNullOrWhiteSpace(errors));
        }

        [Fact]
        public void AnEmptyRepository_GetsItsLanguagesAffixesAndUsers_AndLoadsThemAgainIntoADataStore()
        {
            ICakeConnections connections = EmptyRepository();

            // The start's steps for a repository without affixes, with Spanish picked as the working language (the start's
            // own branch for it closes the splash screen first, whose dispatcher call Mono's WindowsBase lacks).
            SessionEngine engine = GrantedEngine(connections);
            engine.LoadGeneralElements();
            Assert.Empty(engine.Affixes);
            engine.CreateAllKnownCakeLanguages();
            engine.WorkingLanguage = engine.EspanyolLanguage;
            engine.CreateAllKnownAffixes(engine.WorkingLanguage, false);
            Load(engine, engine.WorkingLanguage.JC, true);
            // No users yet: the login is refused and the engine is to create them; the start hands them the password ciphered.
            bool needEngineToCreateUser = false, isAdmin = false;
            Assert.False(UsersRepository.ValidateUser(connections, "Administrator", "AdminAdmin", ref needEngineToCreateUser, ref isAdmin));
            Assert.True(needEngineToCreateUser);
            string adminUser = null;
            string adminPassword = "41656F6C72466A747177";
            engine.CreateAllKnownUsers(ref adminUser, ref adminPassword);

            Assert.Equal(RepositorySchema.Version, RepositorySchema.ReadVersion(connections, 0));
            Assert.NotNull(engine.PortugueseLanguage);

            // A repository with affixes: loaded by the start into a new engine, its working language the affixes' one.
            DataStore store = LoadAsTheStart(ConnectionData(), GrantedEngine(connections));

            Assert.Equal(engine.Languages.Values.Select(l => l.JC + " " + l.Name).OrderBy(l => l), store.Engine.Languages.Values.Select(l => l.JC + " " + l.Name).OrderBy(l => l));
            Assert.Equal(engine.Affixes.Values.Select(a => a.Language.JC + " " + a.Item).OrderBy(a => a), store.Engine.Affixes.Values.Select(a => a.Language.JC + " " + a.Item).OrderBy(a => a));
            Assert.Equal(engine.Users.Values.Select(u => u.Login + " " + u.IsAdministrator).OrderBy(u => u), store.Engine.Users.Values.Select(u => u.Login + " " + u.IsAdministrator).OrderBy(u => u));
            Assert.Equal(store.Engine.EspanyolLanguage.JC, store.Engine.WorkingLanguage.JC);
            Assert.False(ValidateUser(store, adminUser, "wrong"));
            Assert.True(ValidateUser(store, adminUser, "AdminAdmin"));
            Assert.Equal(adminUser, ((CAKEEngine)store.Engine).ActiveUser.Login);
        }

        [Fact]
        public void AnAffixOfALanguageTheRepositoryLacks_IsALoadingError_ResolvedByDroppingIt()
        {
            ICakeConnections connections = EmptyRepository();
            SessionEngine engine = GrantedEngine(connections);
            engine.CreateAllKnownAffixes(engine.EnglishLanguage, false);
            Load(engine, engine.EnglishLanguage.JC, true);
            using (IDbConnection connection = connections.CreateConnection())
            {
                connection.Open();
                RepositorySchema.Execute(connection, 0, "INSERT INTO cake_affixes (internal_code, language_jc, item, type) VALUES (9999, 99, 'xx', 'S')");
            }

            SessionEngine loaded = GrantedEngine(connections);
            LoadAsTheStart(ConnectionData(), loaded);
            // Each loading error resolved and then cleared, as the start does.
            Assert.NotEmpty(loaded.SEM_AppendedErrors());
            Assert.All(loaded.SEM_AppendedErrors(), error =>
            {
                Assert.Contains("'xx'", error.ToString());
                Assert.True(loaded.SEM_ResolveError(error));
            });
            loaded.ClearSemErrors();
            Assert.Empty(loaded.SEM_AppendedErrors());

            SessionEngine reloaded = GrantedEngine(connections);
            LoadAsTheStart(ConnectionData(), reloaded);
            Assert.Empty(reloaded.SEM_AppendedErrors());
            Assert.Equal(engine.Affixes.Count, reloaded.Affixes.Count);
        }

        /// <summary>
        /// The program run with an administrative function (-af), which its start performs into the -o file without UI.
        /// </summary>
        private static string RunAdministrativeFunction(params string[] args)
        {
            string output = Path.GetTempFileName();
            ProcessStartInfo start = new ProcessStartInfo("mono", "knowledgeManager.exe " + string.Join(" ", args.Concat(new[] { "-o", output })))
            {
                UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            using (Process program = Process.Start(start))
            {
                program.WaitForExit();
                Assert.Equal(0, program.ExitCode);
            }
            string result = File.ReadAllText(output);
            File.Delete(output);
            return result;
        }

        private static string ValidationSystem()
        {
            return (string)typeof(Program).GetMethod("ReadValidationSystemConfigurationValue", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        }

        [Fact]
        public void AdministrativeFunctionOne_SetsTheValidationSystem_AndABadFunctionIsAnsweredAsUnknown()
        {
            string before = ValidationSystem();
            try
            {
                Assert.Equal("True", RunAdministrativeFunction("-af", "1", "-vs", "ad"));
                Assert.Equal("AD", ValidationSystem());
                Assert.Equal("True", RunAdministrativeFunction("-AF", "1"));
                Assert.Equal("KM", ValidationSystem());

                string unknown = RunAdministrativeFunction("-af", "7");
                Assert.Contains("-af", unknown);
                Assert.Contains("'7'", unknown);
            }
            finally
            {
                typeof(Program).GetMethod("ChangeValidationSystem", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { before, null });
            }
        }
    }
}
