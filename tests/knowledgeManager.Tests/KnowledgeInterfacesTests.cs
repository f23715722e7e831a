/*
 * Tests the batch load of external connectors into a session engine. Each test writes connector
 * files into a private temp folder and registers each one both as a connection row and as an
 * engine library pointing at the file. It then calls the static loader and checks the
 * per-connector results and the terms, clusters and relationships left behind. xUnit builds a new
 * instance for every test, so the folder, engine and connection table are fresh each time. The
 * constructor creates the folder and Dispose removes it with its contents.
 */
using System;
using System.IO;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Libraries;
using Cake.Engine;
using Cake.Engine.RmsConnections;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The knowledge interfaces (external connectors) loaded at start, as 008 and 010 call it.
    /// </summary>
    public class KnowledgeInterfacesTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder under the system temp path, so separate runs do not share connector
        /// files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "km-ki-" + Guid.NewGuid().ToString("N"));
        private readonly SessionEngine engine = new SessionEngine();
        /// <summary>
        /// One connection table holds the row of every connector a test adds, and each row is also
        /// handed to its library.
        /// </summary>
        private readonly RmsConnectionsDataTable connections = new RmsConnectionsDataTable();

        public KnowledgeInterfacesTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Builds a connector as the loader reads it. The file holds the content, and the
        /// connection row names it, carries its type as a "Type=..." connection string and an
        /// optional container KE code. The library points at the same file, holds the row and gets
        /// the run order.
        /// </summary>
        private Library AddConnector(string name, string type, string content, int? runOrder, int? keId = null)
        {
            string file = Path.Combine(folder, name);
            File.WriteAllText(file, content);
            RmsConnectionsRow row = connections.NewRmsConnectionsRow();
            row.ConnectionName = name;
            row.ConnectionServer = file;
            row.ConnectionString = "Type=" + type;
            row.NullableKeId = keId;
            connections.AddRmsConnectionsRow(row);
            Library library = engine.AddLibrary(name);
            library.External_Uri = file;
            library.ExternalConnectorRow = row;
            library.RunOrder = runOrder;
            return library;
        }

        [Fact]
        public void CsvConnectorLoadsItsTermsAndRelationshipsIntoTheDomain()
        {
            // Three lines: a term with its cluster, a subject-verb-object relationship, and a bare
            // term with no cluster.
            AddConnector("components.csv", "CSV", "pump,Component\nvehicle,is a,car\nlonely\n", 1);
            // The data store is passed so the loader also puts new terms into its thesaurus, as
            // the last assertion checks; the other tests pass null.
            DataStore dataStore = new DataStore(engine, null);

            var results = LibrariesUserControl_v17.LoadKnowledgeFromKnowledgeInterfaces(engine, dataStore);

            Assert.True(results.Single().Loaded);
            Term pump = engine.Term("pump", false, false).Values.Single();
            Assert.Equal("Component", pump.Clusters.Single().Name);
            // A term alone without a cluster is left out.
            Assert.False(engine.get_ExistATerm("lonely"));
            // The relationship goes into the domain and into the term hierarchy.
            Term car = engine.Term("car", false, false).Values.Single();
            // The relationship's first term becomes a parent of its last term.
            Assert.Contains(engine.Term("vehicle", false, false).Values.Single(), car.Parents);
            Assert.Single(engine.DomainArtifact.RSHPs);
            Assert.Contains(car, dataStore.Vocabulary.ThesaurusRepository.AllTerms().Values);
        }

        [Fact]
        public void ConnectorsLoadByRunOrderAndAFailureDoesNotStopTheOthers()
        {
            // Deliberately unparseable OWL content with no run order; it pins where an unordered
            // connector falls and how a failure is reported.
            Library owl = AddConnector("onto.owl", "OWL", "<rdf/>", null);
            Library second = AddConnector("b.txt", "PLAIN_TEXT", "pump\n", 2);
            Library zero = AddConnector("z.txt", "PLAIN_TEXT", "valve\n", 0);
            Library first = AddConnector("a.csv", "CSV", "valve,Component\n", 1);
            // A library with no connection row: it is skipped, since only the four connectors
            // appear in the results.
            engine.AddLibrary("not a connector");

            var results = LibrariesUserControl_v17.LoadKnowledgeFromKnowledgeInterfaces(engine, null);

            // Expected order: run orders 1 and 2, then the connector without a run order, then run
            // order 0.
            Assert.Equal(new[] { first, second, owl, zero }, results.Select(r => r.KnowledgeInterface));
            var owlResult = results[2];
            // The OWL connector fails with a message naming OWL, yet the loader still goes on to
            // the connector after it.
            Assert.False(owlResult.Loaded);
            Assert.Contains("OWL", owlResult.ErrorMessage);
            Assert.True(results[3].Loaded);
            Assert.True(engine.get_ExistATerm("valve"));
        }

        [Fact]
        public void AnOwlConnectorThatParsesIsRecordedAsLoaded()
        {
            // A minimal RDF/XML ontology with two classes, one a subclass of the other.
            AddConnector("vehicles.owl", "OWL", "<rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\" xmlns:rdfs=\"http://www.w3.org/2000/01/rdf-schema#\" xmlns:owl=\"http://www.w3.org/2002/07/owl#\">"
                + "<owl:Class rdf:about=\"http://example.org/v#Vehicle\"/><owl:Class rdf:about=\"http://example.org/v#Truck\"><rdfs:subClassOf rdf:resource=\"http://example.org/v#Vehicle\"/></owl:Class></rdf:RDF>", 1);

            // The connectors loaded at start, as the batch loader records them.
            KnowledgeInterfaceLoadingResult result = LibrariesUserControl_v17.LoadKnowledgeFromKnowledgeInterfaces(engine, null).Single();

            // The error message is the assertion's text, so a parse failure shows its reason.
            Assert.True(result.Loaded, result.ErrorMessage);
            Assert.True(engine.get_ExistATerm("Truck"));
        }

        [Fact]
        public void ConnectorWithAContainerHangsItsArtifactFromThatContainer()
        {
            Term system = engine.AddTerm("system", engine.NounType);
            KE container = engine.AddKE(engine.DomainArtifact, system);
            // The connection row names the container by the KE's internal code.
            AddConnector("parts.csv", "CSV", "system,has part,pump\n", 1, container.InternalCode);

            var results = LibrariesUserControl_v17.LoadKnowledgeFromKnowledgeInterfaces(engine, null);

            Assert.True(results.Single().Loaded);
            // The loaded artifact hangs from the container KE and is named after the file without
            // its extension. Its relationship goes there instead of into the domain artifact.
            Artifact loaded = container.ExternalLoadedArtifactAsReferenceNoState;
            Assert.Equal("parts", loaded.Name);
            Assert.Single(loaded.RSHPs);
            Assert.Empty(engine.DomainArtifact.RSHPs);
        }

        [Fact]
        public void ConnectorWithoutServerOrMissingFileLoadsNothing()
        {
            Library noServer = AddConnector("empty.csv", "CSV", "pump,Component\n", 1);
            // A whitespace-only server counts as no server.
            noServer.ExternalConnectorRow.ConnectionServer = " ";
            Library missing = AddConnector("gone.csv", "CSV", "valve,Component\n", 2);
            File.Delete(missing.External_Uri);

            var results = LibrariesUserControl_v17.LoadKnowledgeFromKnowledgeInterfaces(engine, null);

            // Neither connector loads, yet neither counts as an error: both results carry an empty
            // message.
            Assert.All(results, r => Assert.False(r.Loaded));
            Assert.All(results, r => Assert.Equal(string.Empty, r.ErrorMessage));
            Assert.False(engine.get_ExistATerm("pump"));
        }

        [Fact]
        public void ConnectorsContainerKEIsTheKEItsConnectionNames()
        {
            Term system = engine.AddTerm("system", engine.NounType);
            KE container = engine.AddKE(engine.DomainArtifact, system);
            Library contained = AddConnector("c.csv", "CSV", "pump,Component\n", 1, container.InternalCode);
            // A KE code of 0 names no container, so this connector's ContainerKE is null and it
            // loads into the domain.
            Library intoDomain = AddConnector("d.csv", "CSV", "valve,Component\n", 2, 0);

            // What the container picker (KESelectorForKnowledgeInterface) opens preselected.
            Assert.Same(container, contained.ContainerKE);
            Assert.Null(intoDomain.ContainerKE);
        }
    }
}
