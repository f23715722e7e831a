/*
 * Runs save-and-load round trips against a MariaDB database reached over MySQL with fixed local
 * connection data. EmptyRepository drops every table of the schema and returns the connections.
 * Start wraps StartTests.GrantedEngine and StartTests.Load, with save true only for a new, empty
 * repository, and LoadAsTheStart loads the way the program's start does. A typical test starts a
 * store on an empty repository, edits it, saves, and then starts a second store on the same
 * connection to compare. The library test uses file-based connections, and the last test checks
 * the start before any user exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.ClusterizationDataSet;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.IConnectionFactory;
using Cake.Indexer;
using Privara.Licensing;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The engine's repository (MariaDB km_engine35, engine_tests.sql): what the screens edit saved by the main window's
    /// save and loaded by the start into a new data store (with the clusters screen's clusters and a baseline reverted to
    /// after the load); a generated library imported; the users form's user logging in from the repository; the
    /// start's user check on an empty database; a rename seen as a change until saved. The engines are given their repository as the granted licence would.
    /// </summary>
    public class EngineRepositoryTests
    {
        /// <summary>
        /// The connection data and EmptyRepository's factory call use the same schema. Most tests
        /// share this one database and wipe it first.
        /// </summary>
        private const string Database = "km_engine35";

        private static DomainReuserConnectionData ConnectionData()
        {
            return new DomainReuserConnectionData
            {
                ConnectionType = CAKEDBConnectionType.MySQL, Server = "127.0.0.1", DataBase = Database, User = "kmengine35", Password = "kmengine35"
            };
        }

        private static ICakeConnections EmptyRepository()
        {
            string error = null;
            // Creates connections on the same server and schema. A null result fails the assertion
            // with the factory's error.
            ICakeConnections connections = Factory.CreateFactory(CAKEDBConnectionType.MySQL, "127.0.0.1", Database, "kmengine35", "kmengine35", false, null, ref error, true);
            Assert.True(connections != null, error);
            using (IDbConnection connection = connections.CreateConnection())
            {
                connection.Open();
                List<string> tables = new List<string>();
                // DATABASE() limits the listing to the connected schema, so only this test
                // database's tables are read.
                using (IDbCommand command = RepositorySchema.Command(connection, 0, "SELECT table_name FROM information_schema.tables WHERE table_schema = DATABASE()"))
                using (IDataReader reader = command.ExecuteReader())
                {
                    // Table names are collected first, and the tables are dropped only after the
                    // reader is closed, because the connection is busy while the reader is open.
                    while (reader.Read())
                    {
                        tables.Add(reader.GetString(0));
                    }
                }
                // Every table is dropped, so the next Start with save true writes a fresh
                // repository.
                tables.ForEach(table => RepositorySchema.Execute(connection, 0, "DROP TABLE " + table));
            }
            return connections;
        }

        /// <summary>
        /// The start's engine on the repository, loaded (with saving what it holds for a new repository) into a data store.
        /// </summary>
        private static DataStore Start(ICakeConnections connections, bool save)
        {
            SessionEngine engine = StartTests.GrantedEngine(connections);
            return StartTests.Load(engine, engine.EnglishLanguage.JC, save);
        }

        /// <summary>
        /// A repository holding affixes loaded as the start loads it (Program.LoadCakeEngine) into a new data store.
        /// </summary>
        private static DataStore LoadAsTheStart(ICakeConnections connections)
        {
            return StartTests.LoadAsTheStart(ConnectionData(), StartTests.GrantedEngine(connections));
        }

        private static void SaveAsTheMainWindow(DataStore store)
        {
            CFVerbose verbose = null;
            // Save returns false on failure. verbose is filled by ref but not checked.
            Assert.True(store.Save(KMSavingMode.Normal, ref verbose));
        }

        [Fact]
        public void WhatTheScreensEdit_IsSaved_AndLoadedIntoANewDataStore_WhereItsPatternMatches()
        {
            // The first store saves its defaults into the empty repository. It then receives the
            // shared knowledge from EngineKnowledgeCopyTests, plus a cluster and an extra
            // relationship.
            DataStore store = Start(EmptyRepository(), true);
            SessionEngine engine = EngineKnowledgeCopyTests.Knowledge(store.Engine);
            Term pumpTerm = engine.Term("pump", false, false).Values.Single();
            pumpTerm.AddCluster(engine.AddSemanticItem("Devices", null));
            engine.AddRSHP(engine.DomainArtifact, engine.AddSemanticItem("is part of", null), pumpTerm, engine.Term("fuel", false, false).Values.Single());
            SaveAsTheMainWindow(store);

            // The second store is started on the first engine's connection with save false, so it
            // only reads what was saved.
            DataStore loaded = Start(store.Engine.Connection, false);

            EngineKnowledgeCopyTests.AssertSameKnowledge(loaded.Engine);
            Term pump = loaded.Engine.Term("pump", false, false).Values.Single();
            Assert.Equal("Component", pump.Kind.Description);
            // The tag must come back under the loaded engine's own noun type, not under a separate
            // copy of it.
            Assert.Same(loaded.Engine.NounType, pump.Kind.Parent);
            Assert.Equal(new[] { "Devices" }, pump.Clusters.Select(c => c.Name));
            // The relationship's KEs are looked up by its kind. Filtering out pump leaves the
            // other side, fuel.
            Assert.Equal(new[] { "fuel" }, loaded.Engine.SCM_GetKEsForRelationship_Type(loaded.Engine.Semantics.Values.Single(s => s.Name == "is part of")).Values
                .Where(ke => ke.Term != pump).Select(ke => ke.Term.Name));
        }

        [Fact]
        public void AClusterAddedInTheClustersScreen_IsSaved_AndLoadedWithItsTerms()
        {
            DataStore store = Start(EmptyRepository(), true);
            // Affixes are created because LoadAsTheStart expects a repository that holds them.
            store.Engine.CreateAllKnownAffixes(store.Engine.EnglishLanguage, false);
            store.ClusterizationRepository.InsertCluster("Valve family", "valve OR gate valve");
            SaveAsTheMainWindow(store);

            DataStore loaded = LoadAsTheStart(store.Engine.Connection);

            ClusterizationRow row = Assert.Single(loaded.ClusterizationRepository.GetClustersForDataGridView().Cast<ClusterizationRow>());
            // Both name and expression must come back exactly as they were inserted.
            Assert.Equal(new[] { "Valve family", "valve OR gate valve" }, new[] { row.Name, row.Expression });
        }

        [Fact]
        public void ABaselineOfTheSavedKnowledge_IsLoaded_AndTheLoadedEngineRevertsToIt()
        {
            DataStore store = Start(EmptyRepository(), true);
            store.Engine.CreateAllKnownAffixes(store.Engine.EnglishLanguage, false);
            Term pump = store.Engine.AddTerm("pump", store.Engine.NounType);
            SaveAsTheMainWindow(store);
            Stopwatch total = null, metrics = null;
            int id = 0;
            string error = null;
            // The baseline is taken after the first save, while the term is still named pump. The
            // rename and the second save come after it.
            Assert.True(store.Engine.CM_CreateBaseline("ana", "Before review", false, false, ref total, ref metrics, ref id, ref error), error);
            pump.Name = "pumps";
            SaveAsTheMainWindow(store);

            DataStore loaded = LoadAsTheStart(store.Engine.Connection);

            Ontology_Baseline baseline = Assert.Single(loaded.Engine.Baselines.Values);
            Assert.Equal("Before review", baseline.Identifier);
            CAKEEngine baselineEngine = null;
            Assert.True(loaded.Engine.CM_PrepareEngineFromBaselineId(baseline.InternalCode, ref baselineEngine, ref error), error);
            Assert.True(loaded.Engine.CM_RevertToBaseline(baselineEngine, ref error).Success, error);
            // After the revert, the baseline's name is the only one left among the names starting
            // with pump.
            Assert.Equal(new[] { "pump" }, loaded.Engine.Terms.Values.Select(t => t.Name).Where(name => name.StartsWith("pump")));
        }

        [Fact]
        public void AUserAddedInTheUsersForm_LogsInFromTheRepository()
        {
            DataStore store = Start(EmptyRepository(), true);
            User user = null;

            Assert.True(store.Users.InsertUser("Jane Roe", "jane", "secret", "secret", Permission.Write, ref user));

            DataStore loaded = Start(store.Engine.Connection, false);
            // The login is checked by a store started afresh on the connection, without a
            // main-window save in between, so InsertUser itself must have written the user to the
            // repository.
            Assert.True(loaded.Users.ValidateUserLogin("jane", "secret"));
            Assert.Equal("Jane Roe", User.FromLogin(loaded.Engine, "jane").Name);
        }

        [Fact]
        public void ARename_IsAChangeTheGuardsSee_UntilSaved()
        {
            DataStore store = Start(EmptyRepository(), true);
            Term pump = store.Engine.AddTerm("pump", store.Engine.NounType);
            SaveAsTheMainWindow(store);
            // Right after a save, no change is seen.
            Assert.False(store.ChangesInEngine());

            pump.Name = "pumps";

            List<EntityName> entities = null;
            List<string> changes = null;
            // The overload with ref lists names the changed area, and a term rename is reported as
            // Terms only.
            Assert.True(store.ChangesInEngine(ref entities, ref changes));
            Assert.Equal(new[] { "Terms" }, changes);
            SaveAsTheMainWindow(store);
            Assert.False(store.ChangesInEngine());
        }

        /// <summary>
        /// A library file's engine as CreateCakeEngineAndLoad opens it (Cake_Lib or SQLite through the connection factory).
        /// </summary>
        private static CAKEEngine LibraryFileEngine(CAKEDBConnectionType type, string file)
        {
            string error = null;
            // File-based types take no server, user or password; the file path is given as the
            // database.
            ICakeConnections connections = Factory.CreateFactory(type, null, file, null, null, false, null, ref error, true);
            Assert.True(connections != null, error);
            return Start(connections, false).Engine;
        }

        [Fact]
        public void ALibraryGeneratedAsTheRibbonDoes_GivesItsTermsPatternsAndGroupsToAnEmptyEngine()
        {
            SessionEngine source = new SessionEngine();
            Term_Tag component = source.AddTerm_Tag("Component", source.NounType, 101);
            source.AddTerm("pump", component);
            Pattern opens = source.AddPattern("<component> shall open");
            opens.AddSLOT(new Pattern_SLOT { TermTagRestriction = component });
            source.Pattern_Groups.Add(900, new Pattern_Group(source, 900, "Safety rules"));
            source.Pattern_Groups[900].AddPattern(opens, 3);
            string libraryLocation = Path.GetTempFileName();
            string destination = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".lib");

            // Generate Library (KnowledgeMANAGER.Ribbon's OnGenerateLibrary): the temp file's engine filled, named, saved, closed and compressed.
            CAKEEngine library = LibraryFileEngine(CAKEDBConnectionType.Cake_Lib, libraryLocation);
            // The engine is marked as a library engine before the copy fills it.
            library.IsLibEngine = true;
            ThingsToCopy things = new ThingsToCopy();
            things.FulfillWithEverything(source, true, null);
            NotOntologySourceAndTargetCorrespondence correspondence;
            // Copies everything ThingsToCopy was filled with from the source into the file's
            // engine, in Library mode.
            Assert.True(source.CopyEntities(ref library, CopyEntitiesMode.Library, things, false, false, false, false, false, true, true, false, true, false, 0, out correspondence, true));
            // Sets the library's name, type, uri and version. The import later reads these back
            // from the stored definition.
            library.SetThisLibraryDefinition("Hydraulic parts", LibType.Definitions, "hydraulics", 2.5);
            CFVerbose verbose = null;
            FederatedConnectionVerbose federatedVerbose = null;
            library.SaveIncremental(KMSavingMode.Normal, ref verbose, ref federatedVerbose);
            // The engine is disposed after the incremental save and before the file is compressed.
            library.Dispose(true);
            Assert.True(SevenZipBase.CompressFileToTheGivenPath(libraryLocation, destination));

            // The library import: the file uncompressed, opened as SQLite and imported into an empty engine.
            string uncompressed = null;
            Assert.True(SevenZipBase.UncompressFile(destination, "EngineRepositoryTests", ref uncompressed, true));
            CAKEEngine imported = LibraryFileEngine(CAKEDBConnectionType.SQLite, uncompressed);
            // The definition read from the imported file must be the one saved earlier; its Uri is
            // checked below.
            LibDef definition = imported.GetLibraryDefinitionAIOrCreateItIfDoesNotExist(false);
            SessionEngine engine = new SessionEngine();
            int processed;
            string error;
            Stopwatch timer;
            // The import takes its type, uri, description and version from the definition instead
            // of from fixed values.
            Assert.True(engine.ImportLibrary(imported, true, definition.Type, definition.Uri, definition.Description, definition.Version, 1, null, false,
                out processed, out error, out timer, true), error);

            Assert.Equal("hydraulics", definition.Uri);
            Assert.Equal("Component", engine.Term("pump", false, false).Values.Single().Kind.Description);
            Assert.Equal("Component", engine.Patterns.Values.Single(p => p.Description == "<component> shall open").Pattern_SLOTs.Single().TermTagRestriction.Description);
            Assert.Equal(new[] { "<component> shall open" }, engine.Pattern_Groups.Values.Single(g => g.Name == "Safety rules").AllPatterns().Keys.Select(p => p.Description));
        }

        [Fact]
        public void TheStartOnAnEmptyDatabase_IsToCreateTheUsers_AndStopsAtTheLicence()
        {
            ICakeConnections connections = EmptyRepository();
            bool needEngineToCreateUser = false, isAdmin = false;

            // Program.ValidateUser's check (the method itself shows the splash screen's status, WPF).
            Assert.False(UsersRepository.ValidateUser(connections, "Administrator", "AdminAdmin", ref needEngineToCreateUser, ref isAdmin));

            // On the empty database the check fails and reports that an engine is needed to create
            // the users.
            Assert.True(needEngineToCreateUser);
            CAKEEngine engine = null;
            IndexerConfiguration indexerConfiguration = null;
            Cake.Indexer.Indexer indexer = null;
            DateTime created = DateTime.MinValue;
            // Without a granted licence, engine creation throws LicenseException, which is where
            // the start stops.
            Assert.Throws<LicenseException>(() => DataStore.CreateCakeEngineWithConnectionFactory(ConnectionData(), connections, 0, true, true, ref engine,
                ref indexerConfiguration, ref indexer, ref created, null));
        }
    }
}
