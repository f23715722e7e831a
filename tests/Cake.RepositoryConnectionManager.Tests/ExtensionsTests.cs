using System.IO;
using Cake.Engine;
using Cake.RepositoryConnectionManager;
using Xunit;

namespace Cake.RepositoryConnectionManager.Tests
{
    public class ExtensionsTests
    {
        [Fact]
        public void TypeNamesAndLogosComeFromTheResources()
        {
            Assert.Equal("Excel", OslcKmType.OslcKmType_Excel.GetFriendlyName());
            Assert.Equal("SysML", OslcKmType.OslcKmType_SysML.GetFriendlyName());
            Assert.Null(OslcKmType.Prose.GetFriendlyName());
            Assert.Equal("pack://application:,,,/Cake.RepositoryConnectionManager;component/Images/LogoExcel.png", OslcKmType.OslcKmType_Excel.GetImagePath());
            Assert.Equal("pack://application:,,,/Cake.RepositoryConnectionManager;component/Images/Neutral/LogoExcel.png", OslcKmType.OslcKmType_Excel.GetNeutralImagePath());
        }

        [Fact]
        public void FileFilterFollowsTypeAndSysmlTool()
        {
            Assert.Equal("Excel files|*.XLSX;*.XLS", Extensions.GetFileBrowserFilter(OslcKmType.OslcKmType_Excel, null));
            Assert.Equal("UML files|*.UML", Extensions.GetFileBrowserFilter(OslcKmType.OslcKmType_SysML, OslcKmSubType.OslcKmSubType_Papyrus));
            Assert.Equal("xml files|*.xml", Extensions.GetFileBrowserFilter(OslcKmType.OslcKmType_SysML, OslcKmSubType.OslcKmSubType_EA));
            Assert.Equal("All Files|*.*", Extensions.GetFileBrowserFilter(OslcKmType.OslcKmType_SysML, null));
            Assert.Equal("All Files|*.*", Extensions.GetFileBrowserFilter(OslcKmType.OslcKmType_SQL, null));
        }

        [Fact]
        public void ContentSelectionFileOnlyForOslcKmSources()
        {
            Assert.True(OslcKmType.OslcKmType_Excel.NeedsSrlContentSelectionFile(null, OslcKmSource.OslcKm));
            Assert.True(OslcKmType.OslcKmType_SysML.NeedsSrlContentSelectionFile(OslcKmSubType.OslcKmSubType_XmiFromOtherTools, OslcKmSource.OslcKm));
            Assert.False(OslcKmType.OslcKmType_SysML.NeedsSrlContentSelectionFile(OslcKmSubType.OslcKmSubType_Papyrus, OslcKmSource.OslcKm));
            Assert.False(OslcKmType.OslcKmType_SQL.NeedsSrlContentSelectionFile(null, OslcKmSource.OslcKm));
            Assert.False(OslcKmType.OslcKmType_Excel.NeedsSrlContentSelectionFile(null, OslcKmSource.Database));
        }

        [Fact]
        public void SingleUriSplitsServiceAndDecodedFile()
        {
            string service = "x", file = "y";

            Assert.True("http://127.0.0.1:9999/svc/work?q=C%3A%5Cm.xml".ParseSingleUri(ref service, ref file));
            Assert.Equal("http://127.0.0.1:9999/svc/work", service);
            Assert.Equal(@"C:\m.xml", file);

            Assert.False("http://127.0.0.1:9999/svc/work".ParseSingleUri(ref service, ref file));
            Assert.Null(service);
            Assert.Null(file);
        }

        [Fact]
        public void BytesGoThroughATemporaryXmlFile()
        {
            string path = null;

            Assert.False(Extensions.WriteBytesToTemporalFile(new byte[0], ref path));
            Assert.Null(path);
            Assert.True(Extensions.WriteBytesToTemporalFile(new byte[] { 1, 2, 3 }, ref path));
            try
            {
                Assert.Equal(".xml", Path.GetExtension(path));
                Assert.Equal(new byte[] { 1, 2, 3 }, Extensions.ReadBytesFromFile(path));
            }
            finally
            {
                File.Delete(path);
            }
            Assert.Null(Extensions.ReadBytesFromFile(path));
        }
    }
}
