/*
 * Tests the reuse of knowledge libraries. A small engine is marked as a library with its
 * definition and imported into another engine. The tests check that terms, tags and patterns are
 * copied, that items the target already holds are matched instead of repeated, and that the import
 * is recorded as a library entry. Other tests cover creating a missing library definition, the
 * configuration form that stores one, the view model's captions and filter for external
 * connectors, and storing a connector built from a dropped file with the next run order.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Libraries;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Engine.RmsConnections;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// Knowledge libraries: an engine made into a library (its definition) and imported into another engine.
    /// </summary>
    public class LibrariesTests
    {
        /// <summary>
        /// Builds the source library: a Component tag with two nouns, a verb, and a pattern whose
        /// first slot is restricted by the tag and second by the verb term. An import must
        /// therefore remap both restrictions onto the target's own objects. The engine is flagged
        /// as a library and given its definition last.
        /// </summary>
        private static SessionEngine LibraryEngine()
        {
            SessionEngine library = new SessionEngine();
            Term_Tag component = library.AddTerm_Tag("Component", library.NounType, 101);
            Term pump = library.AddTerm("pump", component);
            library.AddTerm("valve", component);
            library.AddTerm("open", library.VerbType);
            Pattern pattern = library.AddPattern("<component> shall open");
            pattern.AddSLOT(new Pattern_SLOT { TermTagRestriction = component });
            pattern.AddSLOT(new Pattern_SLOT { TermRestriction = library.Terms.Values.First(t => t.Name == "open") });
            library.IsLibEngine = true;
            // Name, type, URI and version, which the first import test reads back through the
            // definition.
            library.SetThisLibraryDefinition("Hydraulic parts", LibType.Definitions, "hydraulics", 2.5);
            return library;
        }

        [Fact]
        public void LibraryImportedIntoAnEmptyEngineBringsItsTermsAndPatterns()
        {
            SessionEngine library = LibraryEngine();
            // With false the call only reads the definition set above and creates none.
            LibDef definition = LibrariesRepository.GetLibraryDefinitionAIOrCreateItIfDoesNotExist(library, false);
            SessionEngine engine = new SessionEngine();

            int processed;
            string error;
            Stopwatch timer;
            // The definition's type, URI, description and version are passed through so the new
            // library entry records them, along with the comment. The out values report the count
            // processed, any error and the timing.
            bool imported = engine.ImportLibrary(library, true, definition.Type, definition.Uri, definition.Description, definition.Version, 1, "first import", false,
                out processed, out error, out timer, true);

            Assert.True(imported, error);
            // Name and kind of every term, sorted, so the target must end with exactly the
            // library's terms.
            Assert.Equal(library.Terms.Values.Select(t => t.Name + "/" + t.Kind.Description).OrderBy(n => n),
                engine.Terms.Values.Select(t => t.Name + "/" + t.Kind.Description).OrderBy(n => n));
            Pattern pattern = Assert.Single(engine.Patterns.Values);
            Assert.Equal("<component> shall open", pattern.Description);
            // Assert.Same checks that the slot restrictions point at the target engine's own tag
            // and term, not at the library's.
            Assert.Same(engine.Term_Tags.Values.Single(t => t.Description == "Component"), pattern.Pattern_SLOTs[0].TermTagRestriction);
            Assert.Same(engine.Terms.Values.Single(t => t.Name == "open"), pattern.Pattern_SLOTs[1].TermRestriction);
            Library entry = Assert.Single(engine.Libraries.Values);
            Assert.Equal(new object[] { "hydraulics", LibType.Definitions, 2.5, "first import" }, new object[] { entry.LibUri, entry.Type, entry.Version, entry.Comments });
        }

        [Fact]
        public void WhatTheEngineAlreadyHoldsIsReusedNotRepeated()
        {
            SessionEngine library = LibraryEngine();
            SessionEngine engine = new SessionEngine();
            // The same words as the library's Component and pump, spelled with different case.
            Term_Tag component = engine.AddTerm_Tag("component", engine.NounType, 7);
            engine.AddTerm("Pump", component);

            int processed;
            string error;
            Stopwatch timer;
            engine.ImportLibrary(library, true, LibType.Definitions, "hydraulics", null, 1, 1, null, false, out processed, out error, out timer, true);

            Assert.Equal(2, processed);
            // Matching ignores case: the library's Component and pump fall onto the engine's
            // component and Pump, leaving one of each.
            Assert.Single(engine.Term_Tags.Values, t => t.Description.ToLower() == "component");
            Assert.Single(engine.Terms.Values, t => t.Name.ToLower() == "pump");
            // The import's report (as the libraries grid builds it) lists the terms taken, not the one reused.
            string report = engine.VerboseOfCopyToProcess.GetStringVerboseFromCopyToVerbose(engine.VerboseOfNotOntologyV17, engine.VerboseOfItemsToDelete, "Imported", timer).ToString();
            Assert.StartsWith("Imported", report);
            Assert.Contains("Term: valve", report);
            Assert.DoesNotContain("pump", report);
        }

        [Fact]
        public void AnEngineWithoutDefinitionGetsOneOnlyWhenAsked()
        {
            SessionEngine engine = new SessionEngine();

            // With false an engine without a definition gets null. With true one is created with
            // type Context and version 1.0, and the engine then returns that same object.
            Assert.Null(LibrariesRepository.GetLibraryDefinitionAIOrCreateItIfDoesNotExist(engine, false));
            LibDef created = LibrariesRepository.GetLibraryDefinitionAIOrCreateItIfDoesNotExist(engine, true);
            Assert.Equal(new object[] { LibType.Context, 1.0 }, new object[] { created.Type, created.Version });
            Assert.Same(created, engine.GetLibraryDefinitionAIOrCreateItIfDoesNotExist(false));
        }

        [Fact]
        public void MyConfigurationAsLibraryStoresTheDefinitionWithItsHistory()
        {
            SessionEngine engine = new SessionEngine();
            using (MyConfigurationAsLibraryForm form = new MyConfigurationAsLibraryForm())
            {
                Assert.True(form.Init(new DataStore(engine, null, null, null, DateTime.Now), true));
                // PerformClick raises the click only on a visible control, so the form is shown
                // before the fields are filled.
                form.Show();
                form.Controls.Find("uriTextBox", true)[0].Text = "hydraulics";
                ((ComboBox)form.Controls.Find("typeComboBox", true)[0]).SelectedValue = LibType.Queries;
                ((NumericUpDown)form.Controls.Find("versionNumericUpDown", true)[0]).Value = 3m;
                ((Button)form.Controls.Find("okButton", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            // The stored definition takes the entered URI, type and version. Its history gains one
            // entry describing them, and the item behind its internal code is named after the URI.
            LibDef definition = engine.GetLibraryDefinitionAIOrCreateItIfDoesNotExist(false);
            Assert.Equal(new object[] { "hydraulics", LibType.Queries, 3.0 }, new object[] { definition.Uri, definition.Type, definition.Version });
            Assert.Contains("hydraulics, Type 'Queries', Version '3'", Assert.Single(definition.History));
            Assert.Equal("hydraulics", engine.AIFromCode(definition.InternalCode).Name);
        }

        [Fact]
        public void ExternalConnectorsViewShowsTheirCaptionAndFiltersOnThem()
        {
            // Both flags are set to check which caption wins.
            LibrariesViewModel viewModel = new LibrariesViewModel { DisplayingQualityCertificates = true, DisplayingExternalConnectors = true };

            // External connectors win over quality certificates.
            Assert.Equal(Cake.DomainReuser.Properties.Resources.EXTERNAL_CONNECTORS_GROUPBOX, viewModel.IMPORTED_LIBRARIES_GROUPBOX);
            Assert.Equal(Cake.DomainReuser.Properties.Resources.ExternalConnectorsNumberLabel, viewModel.LibrariesNumberLabel);
            // The filter keeps external rows that are not OSLC KM configurations.
            Assert.Equal("[IsOslcKmConfiguration] = False And [IsExternal] = True", viewModel.MyIsExternalFilter.ToString());
        }

        [Fact]
        public void AFileDroppedOnTheConnectorsIsStoredWithItsConnectionAndTheNextRunOrder()
        {
            SessionEngine engine = new SessionEngine();
            // An existing library with run order 1, so the new connector should get 2.
            engine.AddLibrary("hydraulics").RunOrder = 1;
            // The connector as the libraries screen makes it from a dropped file (a .txt file: 033's extension table
            // gives it the Prose type, the subtype left at XML).
            OslcKmType type = OslcKmType.Prose;
            OslcKmSubType subType = OslcKmSubType.XML;
            RmsConnectionsDataTable table = new RmsConnectionsDataTable().EnsureSavedConnectionColumns();
            RmsConnectionsRow row = table.NewRmsConnectionsRow();
            table.AddRmsConnectionsRow(row);
            row.ConnectionName = "parts";
            row.ConnectionType = RequirementManagementSystem.REMOTEOSLCKM;
            row.ConnectionServer = "/tmp/parts.txt";
            // The connection string encodes a file-system source with the path, type and subtype.
            row.ConnectionString = OslcKmConfigurationOptionsBase.GetConnectionStringBase(() => engine, OslcKmSource.FileSystem, "/tmp/parts.txt", type, subType, subType, null, null, null, null);
            // KeId 0 names no container, matching the null ContainerKE asserted below.
            row.KeId = 0;

            Library connector;
            string error;
            // The table is serialized into the URI that the insert parses back into a connector.
            Assert.True(engine.InsertNewExternalLibraryInDb(Library.SerializeExternalUri(table), out connector, out error));

            // The connector takes its name from the row, run order 2 after the existing 1, and the
            // row's type and server.
            Assert.Equal(new object[] { "parts", 2, true, RequirementManagementSystem.REMOTEOSLCKM, "/tmp/parts.txt", null },
                new object[] { connector.LibUri, connector.RunOrder, connector.IsExternal, connector.ExternalConnectorRow.ConnectionType, connector.ExternalConnectorRow.ConnectionServer, connector.ContainerKE });
            // A text file is read by the text parser when the connector loads.
            Assert.Equal(Oslc.Km.Parsers.OslcKmType.TextFile, OslcKmConfigurationOptionsBase.GetOslcKmConfigurationOptionsFromConnectionString(connector.ExternalConnectorRow.ConnectionString, () => engine).SelectedOslcKmTypeV1);
            // A URI that holds no connection is refused with its reason.
            Assert.False(engine.InsertNewExternalLibraryInDb("not a connection", out connector, out error));
            // A refused insert fills the error with its reason.
            Assert.NotEmpty(error);
        }
    }
}
