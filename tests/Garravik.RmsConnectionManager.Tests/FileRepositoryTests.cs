/*
 * Writes a small repository file into a temporary folder for each test and saves the configuration
 * the face reads it by. It then opens the file the way the login window does. ConnectExternal
 * writes a connection file, loads it back and passes it to
 * GarravikConnectionWindow.ConnectExternal, which returns the project. Each test checks the blocks
 * and requirements of that project. Every test writes its configuration or EQA file before
 * connecting, so the opened project finds it.
 */
using System;
using System.IO;
using System.Linq;
using Cake.Engine;
using Quarinor.Face;
using Quarinor.Face.Configs;
using Quarinor.Face.Excel;
using Xunit;

namespace Garravik.RmsConnectionManager.Tests
{
    /// <summary>
    /// File repositories (a ReqIF file, a folder of Excel workbooks, a knowledge interface's file) opened through the login window's
    /// connection from a saved connection file, their requirements read by the blocks' saved configuration.
    /// </summary>
    public class FileRepositoryTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, named with a dashless GUID, so runs do not share
        /// files. The folder is created while the field initializes, which happens before the
        /// constructor body runs.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "files_" + Guid.NewGuid().ToString("N"))).FullName;

        public FileRepositoryTests()
        {
            // This runs before every test, because xUnit creates a new instance of the class for
            // each test.
            WpfStandIns.Register();
        }

        public void Dispose()
        {
            // The recursive delete removes the repository files and the connection.xml that the
            // tests leave in the folder.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The connection makes a round trip through a saved file, so the same load path as a real
        /// saved connection is covered. The rms and source values go in as given. projectCode
        /// becomes the project code and, through Path.GetFileName, the project name. The user,
        /// password, domain and validation fields stay empty.
        /// </summary>
        private IProject ConnectExternal(RequirementManagementSystem rms, string source, string projectCode)
        {
            string file = Path.Combine(folder, "connection.xml");
            new SaveToConnectionStringParameters(rms, source, null, null, 0, null, null, Path.GetFileName(projectCode), projectCode, false, false).SaveSaveToConnectionStringParameters(file);
            CAKEEngine engine = null;
            IDatabase database = null;
            IProject project = null;
            string error = null;
            // The four ref values start as null and are filled by ConnectExternal. When it fails,
            // the error message it filled in becomes the assertion message. Only the project is
            // returned to the caller.
            Assert.True(GarravikConnectionWindow.ConnectExternal(SaveToConnectionStringParameters.LoadSaveToConnectionStringParametersFromXml(file), ref engine, ref database, ref project, ref error), error);
            return project;
        }

        [Fact]
        public void ReqifFileOpensWithItsSpecObjectsAsRequirements()
        {
            string file = Path.Combine(folder, "system.reqif");
            // The document holds one spec-object type with a string ForeignID attribute and an
            // XHTML Text attribute, and two spec objects. The specification named System
            // references only o1 in its hierarchy, so o2 stays outside the block.
            File.WriteAllText(file, "<REQ-IF xmlns='http://www.omg.org/spec/ReqIF/20110401/reqif.xsd'><CORE-CONTENT><REQ-IF-CONTENT><SPEC-TYPES>"
                + "<SPEC-OBJECT-TYPE IDENTIFIER='t1' LONG-NAME='Requirement'><SPEC-ATTRIBUTES><ATTRIBUTE-DEFINITION-STRING IDENTIFIER='a1' LONG-NAME='ReqIF.ForeignID'/>"
                + "<ATTRIBUTE-DEFINITION-XHTML IDENTIFIER='a2' LONG-NAME='ReqIF.Text'/></SPEC-ATTRIBUTES></SPEC-OBJECT-TYPE></SPEC-TYPES><SPEC-OBJECTS>"
                + "<SPEC-OBJECT IDENTIFIER='o1'><VALUES><ATTRIBUTE-VALUE-STRING THE-VALUE='REQ-1'><DEFINITION><ATTRIBUTE-DEFINITION-STRING-REF>a1</ATTRIBUTE-DEFINITION-STRING-REF></DEFINITION></ATTRIBUTE-VALUE-STRING>"
                + "<ATTRIBUTE-VALUE-XHTML><DEFINITION><ATTRIBUTE-DEFINITION-XHTML-REF>a2</ATTRIBUTE-DEFINITION-XHTML-REF></DEFINITION><THE-VALUE><div xmlns='http://www.w3.org/1999/xhtml'>The pump shall stop.</div></THE-VALUE></ATTRIBUTE-VALUE-XHTML></VALUES></SPEC-OBJECT>"
                + "<SPEC-OBJECT IDENTIFIER='o2'><VALUES><ATTRIBUTE-VALUE-STRING THE-VALUE='REQ-2'><DEFINITION><ATTRIBUTE-DEFINITION-STRING-REF>a1</ATTRIBUTE-DEFINITION-STRING-REF></DEFINITION></ATTRIBUTE-VALUE-STRING></VALUES></SPEC-OBJECT>"
                + "</SPEC-OBJECTS><SPECIFICATIONS><SPECIFICATION IDENTIFIER='s1' LONG-NAME='System'><CHILDREN><SPEC-HIERARCHY IDENTIFIER='h1'><OBJECT><SPEC-OBJECT-REF>o1</SPEC-OBJECT-REF></OBJECT></SPEC-HIERARCHY></CHILDREN></SPECIFICATION>"
                + "</SPECIFICATIONS></REQ-IF-CONTENT></CORE-CONTENT></REQ-IF>");
            var configuration = new ProjectConfiguration();
            // The block named after the specification maps ReqIF.ForeignID to the code and
            // ReqIF.Text to the description.
            configuration.BlockConfigurations.Add(new BlockConfiguration { BlockName = "System", CodeColumn = new IdName("ReqIF.ForeignID", "ReqIF.ForeignID"), DescriptionColumn = new IdName("ReqIF.Text", "ReqIF.Text") });
            // The configuration is saved through a Reqif Project opened on the same file, before
            // any connection is made.
            new Quarinor.Face.Reqif.Project(null, file).SaveConfiguration(configuration);

            // The file path is both the source and the project code, so the project name becomes
            // system.reqif.
            IBlock block = ConnectExternal(RequirementManagementSystem.Reqif, file, file).Blocks.Single();

            // Only o1 is in the hierarchy, so the block holds exactly one requirement. Its code
            // comes from the ForeignID, and its description is the XHTML content without its
            // markup.
            IWorkproductInformation requirement = block.Workproducts.Single();
            Assert.Equal("REQ-1", requirement.WorkProductInternalCode);
            Assert.Equal("The pump shall stop.", requirement.Description);
            // The lookup by code returns the same instance, not an equal copy.
            Assert.Same(requirement, block.GetWorkproductByCode("REQ-1"));
            // After exclusion the requirement is gone from the code lookup, but only until Refresh
            // reloads the block.
            block.ExcludeWorkproductFromBlock(requirement);
            Assert.Null(block.GetWorkproductByCode("REQ-1"));
            block.Refresh();
            Assert.NotNull(block.GetWorkproductByCode("REQ-1"));
        }

        [Fact]
        public void ExcelWorkbookOfTheFolderOpensWithItsRowsAsRequirements()
        {
            // The first row is the header. The third row has an empty Id, and the assertions below
            // show that a row without a code is not read as a requirement.
            string workbook = ExcelWizardTests.WriteWorkbook(Path.Combine(folder, "pumps.xlsx"),
                new[] { new[] { "Id", "Text", "Owner" }, new[] { "R1", "The pump shall stop.", "Ann" }, new[] { "", "A row without a code.", "" }, new[] { "R2", "The valve shall open.", "Bob" } });
            // The tester maps header names to code, description and author, and writes the EQA
            // file for this workbook only.
            Assert.True(new WorkBookConfigurationTester(new WorkBook(null, workbook)) { CodeColumn = "Id", DescriptionColumn = "Text", AuthorColumn = "Owner" }.CreateEQAFile());
            // This second workbook has only a header and gets no EQA file. It is still counted as
            // a project of the folder, but it is not the one that gets opened.
            ExcelWizardTests.WriteWorkbook(Path.Combine(folder, "other.xlsx"), new[] { new[] { "Id" } });

            // The folder is the source, so it becomes the database; the workbook path selects the
            // project.
            IProject project = ConnectExternal(RequirementManagementSystem.Excel, folder, workbook);

            Assert.Equal(2, project.Database.Projects.Count);
            IBlock sheet = project.Blocks.Single();
            Assert.Equal("Sheet1", sheet.Name);
            // R1 and R2 come back in row order, and the row without a code is skipped.
            Assert.Equal(new[] { "R1", "R2" }, sheet.Workproducts.Select(w => w.WorkProductInternalCode));
            Assert.Equal("The valve shall open.", sheet.GetWorkproductByCode("R2").Description);
            Assert.Equal("Bob", sheet.GetWorkproductByCode("R2").Author);
            sheet.ClearWorkproducts();
            Assert.Empty(sheet.Workproducts);
        }

        [Fact]
        public void KnowledgeInterfaceFileOpensWithItsParagraphsAsRequirements()
        {
            string file = Path.Combine(folder, "pumps.txt");
            // A blank line separates the two paragraphs.
            File.WriteAllText(file, "The pump shall stop.\n\nThe valve shall open.\n");
            // The connection string is built from the file-system, unstructured options with the
            // file as the source, and it is then passed as the connection source.
            string connectionString = new OslcKmConfigurationOptionsBase(Oslc.Km.Parsers.OslcKmType.BlackBox, file, false, string.Empty) { SelectedOslcKmSource = OslcKmSource.FileSystem, SelectedOslcKmType = OslcKmType.OslcKmType_Unstructured }.GetConnectionString(null);

            IBlock block = ConnectExternal(RequirementManagementSystem.Km, connectionString, file).Blocks.Single();

            // The block takes the file name without its extension.
            Assert.Equal("pumps", block.Name);
            // Paragraphs are numbered from 1 in file order, and these numbers serve as their
            // codes.
            Assert.Equal(new[] { "1", "2" }, block.Workproducts.Select(w => w.WorkProductInternalCode));
            Assert.Equal("The valve shall open.", block.GetWorkproductByCode("2").Description);
        }
    }
}
