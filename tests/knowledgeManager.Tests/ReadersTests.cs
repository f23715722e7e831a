/*
 * Writes small source files into a temporary folder, runs each reader on them, and checks which
 * terms and relationships end up in the engine. Knowledge interfaces are set up as a connection
 * row plus a library registered on the engine, then read through the libraries screen's loading
 * call and checked against the engine's domain artifact. Model formats are parsed into SRL
 * artifacts, which the OSLCRSHP2Cake visitor turns into engine artifacts. Listing flattens either
 * result into lines such as "pump feeds valve", "Component: engine" and an indented "  key=value",
 * so each test only needs to look for its expected lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Libraries;
using Cake.Engine;
using Cake.Engine.RmsConnections;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Oslc.Km.Rshp2CakeParser.Visitor;
using Xunit;
using Xunit.Abstractions;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The knowledge-source readers: each knowledge interface type as the libraries screen loads it, and each model
    /// format with the calls and the visitor the main window's model indexing makes (its methods show a WPF window).
    /// </summary>
    public class ReadersTests : IDisposable
    {
        /// <summary>
        /// Declares the rdf, rdfs and owl namespace prefixes that the OWL data row puts on its root
        /// element.
        /// </summary>
        private const string Rdf = "xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\" xmlns:rdfs=\"http://www.w3.org/2000/01/rdf-schema#\" xmlns:owl=\"http://www.w3.org/2002/07/owl#\"";
        /// <summary>
        /// A new GUID is used for each test class instance, so runs never share or reuse files;
        /// Dispose removes the folder with everything written into it.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "km-readers-" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// xUnit builds a new instance for every test and every data row, so each case loads into
        /// an empty engine and its domain listing holds only that case's content.
        /// </summary>
        private readonly SessionEngine engine = new SessionEngine();
        private readonly ITestOutputHelper output;

        public ReadersTests(ITestOutputHelper output)
        {
            this.output = output;
        }

        /// <summary>
        /// Removes the folder recursively, including the written sources, the workbook and the zip
        /// packages.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Overwrites any file of the same name and returns the full path, which the readers are
        /// given as their source location.
        /// </summary>
        private string Write(string name, string content)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>
        /// The artifact's terms (with their clusters), relationships, metaproperties and owned artifacts, printed.
        /// </summary>
        private List<string> Listing(Artifact artifact, string indent = "")
        {
            // Lists terms first, each followed by its cluster names joined with commas, for
            // example "term pump (Component)". KEs without a term, such as references to owned
            // artifacts, are skipped in this step.
            List<string> lines = artifact.KEs.Where(ke => ke.Term != null).Select(ke => indent + "term " + ke.Term.Name + " (" + string.Join(", ", ke.Term.Clusters.Select(cluster => cluster.Name)) + ")").ToList();
            // Each relationship prints its term names in Concept_order with the kind name between
            // them. A relationship of pump then valve with kind feeds gives "pump feeds valve". A
            // null kind leaves two spaces between the names.
            lines.AddRange(artifact.RSHPs.Select(rshp => indent + string.Join(" " + rshp.Kind?.Name + " ", rshp.KEs.OrderBy(ke => ke.Concept_order).Select(ke => ke.Term.Name))));
            // Metaproperties print as tag=value, for example "Description=Gives power" or
            // "start=0.5".
            lines.AddRange(artifact.MetaProperties.Select(meta => indent + meta.TagAsString + "=" + meta.ValueAsString));
            // Owned artifacts are found through the KEs' artifact references. Each one prints as
            // "type: name", followed by its own listing indented by two more spaces; this
            // recursion is why expected values such as "  Gain=2" begin with spaces.
            foreach (Artifact owned in artifact.KEs.Select(ke => ke.ArtifactAsReference).Where(owned => owned != null))
            {
                lines.Add(indent + owned.ArtifactType?.Name + ": " + owned.Name);
                lines.AddRange(Listing(owned, indent + "  "));
            }
            // Only the top-level call writes to the test output, so nested lines are printed once,
            // as part of the full listing.
            if (indent.Length == 0)
            {
                lines.ForEach(output.WriteLine);
            }
            return lines;
        }

        /// <summary>
        /// The first artifact read visited into a new artifact of the engine, as the main window indexes a model, listed.
        /// </summary>
        private List<string> Visited(List<SRL.Artifact> artifacts)
        {
            // Only the first parsed artifact is visited into the engine and listed.
            return Listing(new OSLCRSHP2Cake(engine).Visit(artifacts.FirstOrDefault(), null));
        }

        private KnowledgeInterfaceLoadingResult LoadInterface(string type, string file, string additionalParameters)
        {
            // Builds the single connection row that the loading call reads. The row's server is
            // the file path, and its connection string carries the type and the additional
            // parameters.
            RmsConnectionsDataTable connections = new RmsConnectionsDataTable();
            RmsConnectionsRow row = connections.NewRmsConnectionsRow();
            row.ConnectionName = Path.GetFileName(file);
            row.ConnectionServer = file;
            // A null additionalParameters concatenates as an empty string, giving for example
            // "Type=SrlFile;AdditionalParameters=".
            row.ConnectionString = "Type=" + type + ";AdditionalParameters=" + additionalParameters;
            connections.AddRmsConnectionsRow(row);
            // The library is named after the file and points at it through External_Uri and
            // ExternalConnectorRow, with run order 1.
            Library library = engine.AddLibrary(row.ConnectionName);
            library.External_Uri = file;
            library.ExternalConnectorRow = row;
            library.RunOrder = 1;
            // Loads every knowledge interface of the engine. Single() throws unless exactly one
            // result comes back, so the engine must hold only this one connected library.
            return LibrariesUserControl_v17.LoadKnowledgeFromKnowledgeInterfaces(engine, null).Single();
        }

        /// <summary>
        /// Each row gives the type, the file name, the content, an optional second file name, the
        /// parameters and the expected line. When a second file name is given, the parameters
        /// column holds that file's content; it is written out and replaced by the file's path.
        /// Otherwise the column is passed through unchanged, as the SQL row's connection string is.
        /// </summary>
        [Theory]
        [InlineData("XmlFile", "plant.xml", "<plant name='plant'><component name='pump' power='2 kW'/></plant>", null, null, "plant contains pump")]
        [InlineData("SrlFile", "model.srl", "<srl><artifact name='m'><term name='pump' cluster='Component'/><relationship source='pump' kind='feeds' target='valve'/></artifact></srl>", null, null, "pump feeds valve")]
        [InlineData("JsonExchange", "model.json", "{'Name':'m','Terms':[{'Name':'pump','Cluster':'Component'}],'Relationships':[{'Source':'pump','Kind':'feeds','Target':'valve'}]}", null, null, "pump feeds valve")]
        [InlineData("XsltFile", "pipes.xml", "<pipes><pipe from='tank' to='pump'/></pipes>", "pipes.xslt", "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:template match='/'><artifact name='pipes'><xsl:for-each select='//pipe'><relationship source='{@from}' kind='feeds' target='{@to}'/></xsl:for-each></artifact></xsl:template></xsl:stylesheet>", "tank feeds pump")]
        [InlineData("OWL", "vehicles.owl", "<rdf:RDF " + Rdf + "><owl:Class rdf:about='http://example.org/v#Vehicle'/><owl:Class rdf:about='http://example.org/v#Truck'><rdfs:subClassOf rdf:resource='http://example.org/v#Vehicle'/></owl:Class></rdf:RDF>", null, null, "Vehicle is a Truck")]
        [InlineData("BlackBox", "notes.txt", "The pump shall start.\n\nIntroduction\n", "unstructured.xml", "<UnstructuredModelData><TypeParse><Type>1</Type><RegExp>shall</RegExp></TypeParse></UnstructuredModelData>", "Paragraph: The pump shall start.")]
        [InlineData("SQLCommand", "components.sql", "SELECT part_of, 'has part', name FROM components ORDER BY name;\n", null, "Server=127.0.0.1;Database=km_readers;User=kmreaders;Password=kmreaders", "vehicle has part engine")]
        public void KnowledgeInterfaceOfEachTypeLoadsItsSourceIntoTheDomain(string type, string fileName, string content, string additionalFileName, string additionalParameters, string expected)
        {
            // Single quotes in the data become double quotes, which lets XML and JSON be written
            // inline. This also turns the SQL row's 'has part' into "has part" and applies to the
            // plain-text row as well.
            string file = Write(fileName, content.Replace('\'', '"'));
            if (additionalFileName != null)
            {
                // The additional parameter becomes the path of the file just written: the
                // stylesheet for the XSLT row, the parsing settings for the BlackBox row.
                additionalParameters = Write(additionalFileName, additionalParameters.Replace('\'', '"'));
            }

            var result = LoadInterface(type, file, additionalParameters);

            // A successful load is expected to leave an empty error message, not a null one.
            Assert.Equal(string.Empty, result.ErrorMessage);
            // The OWL row, for example, declares Truck as a subclass of Vehicle and expects the
            // superclass first, as "Vehicle is a Truck".
            Assert.Contains(expected, Listing(engine.DomainArtifact));
        }

        [Fact]
        public void MalformedSourceIsRecordedAsTheInterfacesError()
        {
            // The artifact and srl elements are never closed, so the document is not well-formed.
            var result = LoadInterface("SrlFile", Write("broken.srl", "<srl><artifact name='m'>"), string.Empty);

            output.WriteLine(result.ErrorMessage);
            Assert.False(result.Loaded);
            Assert.NotEmpty(result.ErrorMessage);
            // A failed load must leave no relationships in the domain.
            Assert.Empty(engine.DomainArtifact.RSHPs);
        }

        [Fact]
        public void ExcelBookIsReadByTheSchemaBesideTheProgram()
        {
            string file = Path.Combine(folder, "parts.xlsx");
            // Builds a one-sheet workbook named "Parts" with a header row and two data rows.
            // Inline strings are used, so no shared string table is needed.
            using (SpreadsheetDocument document = SpreadsheetDocument.Create(file, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbook = document.AddWorkbookPart();
                WorksheetPart sheet = workbook.AddNewPart<WorksheetPart>();
                SheetData data = new SheetData();
                string[][] rows = { new[] { "Component", "Part of", "Description" }, new[] { "vehicle", "", "The car" }, new[] { "engine", "vehicle", "Gives power" } };
                for (int index = 0; index < rows.Length; index++)
                {
                    // A cell reference is the column letter plus the 1-based row number. Column
                    // index 0 of row index 2 gives 'A' and "3", so "A3" holds "engine" and "B3"
                    // holds "vehicle".
                    data.Append(new Row(rows[index].Select((text, column) => new Cell { CellReference = (char)('A' + column) + (index + 1).ToString(), DataType = CellValues.InlineString, InlineString = new InlineString(new Text(text)) })));
                }
                sheet.Worksheet = new Worksheet(data);
                workbook.Workbook = new Workbook(new Sheets(new Sheet { Id = workbook.GetIdOfPart(sheet), SheetId = 1, Name = "Parts" }));
            }

            // As the main window indexes an .xlsx model; a knowledge interface names the schema the same way.
            var artifacts = Oslc.Km.Parsers.Excel.TrcExcelProcessor.ParseExcel(file, "ExcelSchema.xml");
            // The Excel and Turtle results are visited with VisitDomainArtifact, while the other
            // models go through Visit.
            var listing = Listing(new OSLCRSHP2Cake(engine).VisitDomainArtifact(artifacts.FirstOrDefault()));

            Assert.Contains("vehicle has part engine", listing);
            Assert.Contains("Component: engine", listing);
            // Description is expected as a metaproperty of the owned engine artifact, hence the
            // two-space indent.
            Assert.Contains("  Description=Gives power", listing);
        }

        [Fact]
        public void PureVariantsModelIsReadByTheShippedXslt()
        {
            // Engine and Sunroof both name Car as their parent, one as mandatory and one as
            // optional. Their targets are written as "./e1" and as "e1", and both are expected to
            // resolve to Car. Replace applies only to the final literal, so the attributes keep
            // their single quotes, which XML accepts.
            string file = Write("car.xfm", "<cm:consulmodel xmlns:cm='http://www.pure-systems.com/consul/model' cm:name='Car'><cm:elements>"
                + "<cm:element cm:id='e1' cm:name='Car' cm:class='ps:feature' cm:type='ps:mandatory'/>"
                + "<cm:element cm:id='e2' cm:name='Engine' cm:class='ps:feature' cm:type='ps:mandatory'><cm:relations><cm:relation cm:type='ps:parent'><cm:target>./e1</cm:target></cm:relation></cm:relations></cm:element>"
                + "<cm:element cm:id='e3' cm:name='Sunroof' cm:class='ps:feature' cm:type='ps:optional'><cm:relations><cm:relation cm:type='ps:parent'><cm:target>e1</cm:target></cm:relation></cm:relations></cm:element>"
                + "</cm:elements></cm:consulmodel>".Replace('\'', '"'));

            var artifacts = Oslc.Km.Parsers.PureVariant.ProcesserAndParserXML.ReadPVModel(file, true, "xsltModelVarPlano.xslt");
            var listing = Visited(artifacts);

            // The feature's type, without its "ps:" prefix, is expected as the relationship kind,
            // and the class as the owned artifact's type.
            Assert.Contains("Car mandatory Engine", listing);
            Assert.Contains("Car optional Sunroof", listing);
            Assert.Contains("feature: Sunroof", listing);
        }

        /// <summary>
        /// Every row writes the same UML model; only the namespace declarations and the tool's
        /// stereotype markup change.
        /// </summary>
        [Theory]
        [InlineData(Oslc.Km.Parsers.SysMl.ModelType.EAModelingTool, "car.xmi", "xmlns:xmi='http://schema.omg.org/spec/XMI/2.1' xmlns:uml='http://schema.omg.org/spec/UML/2.1'",
            "<xmi:Extension extender='Enterprise Architect'><elements><element xmi:idref='v'><properties stereotype='block'/></element><element xmi:idref='e'><properties stereotype='block'/></element><element xmi:idref='r'><properties stereotype='requirement'/></element><element xmi:idref='s'><properties stereotype='satisfy'/></element></elements></xmi:Extension>")]
        [InlineData(Oslc.Km.Parsers.SysMl.ModelType.MagicDrawModelingTool, "car.xml", "xmlns:xmi='http://www.omg.org/spec/XMI/20131001' xmlns:uml='http://www.omg.org/spec/UML/20131001' xmlns:sysml='http://www.omg.org/spec/SysML/20181001/SysML'",
            "<sysml:Block base_Class='v'/><sysml:Block base_Class='e'/><sysml:Requirement base_Class='r' id='R1' text='The engine shall give 100 kW.'/><sysml:Satisfy base_Abstraction='s'/>")]
        [InlineData(Oslc.Km.Parsers.SysMl.ModelType.PapyrusModelingTool, "car.uml", "xmlns:xmi='http://www.omg.org/XMI' xmlns:uml='http://www.eclipse.org/uml2/5.0.0/UML' xmlns:Blocks='http://www.eclipse.org/papyrus/0.7.0/SysML/Blocks' xmlns:Requirements='http://www.eclipse.org/papyrus/0.7.0/SysML/Requirements'",
            "<Blocks:Block base_Class='v'/><Blocks:Block base_Class='e'/><Requirements:Requirement base_Class='r' id='R1' text='The engine shall give 100 kW.'/><Requirements:Satisfy base_Abstraction='s'/>")]
        public void SysMLModelOfEachToolGivesItsBlocksPartsAndRequirementRelations(Oslc.Km.Parsers.SysMl.ModelType tool, string fileName, string namespaces, string stereotypes)
        {
            // Vehicle owns a composite property typed Engine, which is expected as "has part".
            // Abstraction s runs from client Engine to supplier Power and is stereotyped satisfy,
            // giving "Engine satisfy Power". The stereotypes make v and e blocks and r a
            // requirement.
            string file = Write(fileName, ("<xmi:XMI " + namespaces + "><uml:Model xmi:type='uml:Model' xmi:id='m' name='Car'>"
                + "<packagedElement xmi:type='uml:Class' xmi:id='v' name='Vehicle'><ownedAttribute xmi:type='uml:Property' xmi:id='p' name='engine' type='e' aggregation='composite'/></packagedElement>"
                + "<packagedElement xmi:type='uml:Class' xmi:id='e' name='Engine'/><packagedElement xmi:type='uml:Class' xmi:id='r' name='Power'/>"
                + "<packagedElement xmi:type='uml:Abstraction' xmi:id='s' client='e' supplier='r'/></uml:Model>" + stereotypes + "</xmi:XMI>").Replace('\'', '"'));

            var artifacts = Oslc.Km.Parsers.SysMl.ProcesserAndParserXML.ReadSysMLModel(tool, file);
            var listing = Visited(artifacts);

            Assert.Contains("Vehicle has part Engine", listing);
            Assert.Contains("Engine satisfy Power", listing);
            Assert.Contains("Block: Engine", listing);
            Assert.Contains("Requirement: Power", listing);
        }

        /// <summary>
        /// Creates or overwrites a zip package holding one text/xml part. The entry name, prefixed
        /// with "/", becomes the part URI, for example "/simulink/blockdiagram.xml".
        /// </summary>
        private string Zip(string fileName, string entryName, string content)
        {
            string path = Path.Combine(folder, fileName);
            // A zip package (WindowsBase's, which the tests reference), its part being the entry the reader opens.
            using (System.IO.Packaging.Package package = System.IO.Packaging.Package.Open(path, FileMode.Create))
            using (StreamWriter writer = new StreamWriter(package.CreatePart(new Uri("/" + entryName, UriKind.Relative), "text/xml").GetStream()))
            {
                writer.Write(content.Replace('\'', '"'));
            }
            return path;
        }

        [Fact]
        public void FmuGivesTheModelsVariablesByCausality()
        {
            // The model description declares two variables: level, whose causality is output and
            // which has a start value, and inflow, whose causality is input.
            string file = Zip("tank.fmu", "modelDescription.xml", "<fmiModelDescription fmiVersion='2.0' modelName='Tank' guid='{8c4e810f}'><ModelVariables>"
                + "<ScalarVariable name='level' valueReference='0' causality='output'><Real start='0.5'/></ScalarVariable>"
                + "<ScalarVariable name='inflow' valueReference='1' causality='input'><Real/></ScalarVariable></ModelVariables></fmiModelDescription>");

            var artifacts = new List<SRL.Artifact> { Oslc.Km.Parsers.FMIFMU2.FMIFMU2SRL.TransformModelFMU2SRL(file) };
            var listing = Visited(artifacts);

            // Each variable is expected to relate the model name to the variable name, with its
            // causality as the kind. The start value is expected as a metaproperty of the
            // variable's owned artifact.
            Assert.Contains("Tank output level", listing);
            Assert.Contains("Tank input inflow", listing);
            Assert.Contains("  start=0.5", listing);
        }

        [Theory]
        [InlineData("cruise.slx")]
        [InlineData("cruise.mdl")]
        public void SimulinkModelGivesItsBlocksAndLines(string fileName)
        {
            // The .slx form is a zip package holding the diagram XML, and the .mdl form is plain
            // text; both describe the same two blocks and one line. In the XML, line ends refer to
            // blocks by SID, where 1 is speed and 2 is gain, while the text form names the blocks
            // directly.
            string file = fileName.EndsWith(".slx") ? Zip(fileName, "simulink/blockdiagram.xml", "<ModelInformation><Model Name='cruise'><System>"
                + "<Block BlockType='Inport' Name='speed' SID='1'/><Block BlockType='Gain' Name='gain' SID='2'><P Name='Gain'>2</P></Block>"
                + "<Line><P Name='Src'>1#out:1</P><P Name='Dst'>2#in:1</P></Line></System></Model></ModelInformation>")
                : Write(fileName, "Model {\n Name \"cruise\"\n System {\n  Block {\n   BlockType Inport\n   Name \"speed\"\n  }\n  Block {\n   BlockType Gain\n   Name \"gain\"\n   Gain \"2\"\n  }\n"
                + "  Line {\n   SrcBlock \"speed\"\n   SrcPort 1\n   DstBlock \"gain\"\n   DstPort 1\n  }\n }\n}\n");

            var artifacts = Oslc.Km.Parsers.Simulink.TrcSimulinkProcessor.ProcessModel(file);
            var listing = Visited(artifacts);

            // Both forms are expected to give the same listing: the line as a "connected to"
            // relationship, and each block as an artifact typed by its BlockType, carrying its
            // parameters.
            Assert.Contains("speed connected to gain", listing);
            Assert.Contains("Gain: gain", listing);
            Assert.Contains("  Gain=2", listing);
        }

        [Fact]
        public void AscetModelIsReadByTheShippedXslt()
        {
            // One component declares one element with kind and model-type attributes, and one
            // method signature.
            string file = Write("controller.axml", "<Components><Component name='Controller'><Elements><Element name='speed'><ElementAttributes modelType='continuous' kind='variable'/></Element></Elements><MethodSignature name='calc'/></Component></Components>".Replace('\'', '"'));

            var artifacts = Oslc.Km.Parsers.ASCE.ProcesserAndParserASCE.ReadASCEMLModel(file, "ASCETransform.xslt");
            var listing = Visited(artifacts);

            // The shipped stylesheet is expected to turn elements and methods into separate
            // relationship kinds, and the element's attributes into metaproperties.
            Assert.Contains("Controller has element speed", listing);
            Assert.Contains("Controller has method calc", listing);
            Assert.Contains("  kind=variable", listing);
        }

        [Fact]
        public void TurtleOntologyGivesItsClassesAndProperties()
        {
            // The ontology has three classes, a subclass link from Car to Vehicle, a comment on
            // Car, and an object property with domain Car and range Wheel.
            string file = Write("car.ttl", "@prefix : <http://example.org/car#> .\n@prefix owl: <http://www.w3.org/2002/07/owl#> .\n@prefix rdfs: <http://www.w3.org/2000/01/rdf-schema#> .\n"
                + ":Vehicle a owl:Class .\n:Car a owl:Class ; rdfs:subClassOf :Vehicle ; rdfs:comment \"A road vehicle\" .\n:Wheel a owl:Class .\n"
                + ":hasWheel a owl:ObjectProperty ; rdfs:domain :Car ; rdfs:range :Wheel .\n");

            // As the main window indexes a .ttl model.
            SRL.Artifact artifact = new Oslc.Km.Parsers.Owl.TrcOwlProcessor().ParseOntologyFileWithOwlApi(new List<string> { file }, Oslc.Km.Parsers.Owl.OwlProcessingType.TypeOwlProcessing.TURTLE);
            var listing = Listing(new OSLCRSHP2Cake(engine).VisitDomainArtifact(artifact));

            // The superclass is printed first, the object property becomes the kind between its
            // domain and range, and the comment becomes a metaproperty.
            Assert.Contains("Vehicle is a Car", listing);
            Assert.Contains("Car hasWheel Wheel", listing);
            Assert.Contains("  comment=A road vehicle", listing);
        }
    }
}
