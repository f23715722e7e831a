using System;
using System.IO;
using Cake.Engine;
using Core.Security;
using Garravik.RmsConnectionManager;
using Xunit;

namespace Garravik.RmsConnectionManager.Tests
{
    public class SavedConnectionTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "conn2_" + Guid.NewGuid().ToString("N"));

        public SavedConnectionTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SavedConnectionIsReadBackWithItsPasswordStoredEncrypted()
        {
            string file = Path.Combine(folder, "doors.xml");
            string cipher = RSACryptography.Encrypt("s3cret");
            SaveToConnectionStringParameters saved = new SaveToConnectionStringParameters(RequirementManagementSystem.Doors,
                "provider=doors;DatabaseServer=36677@127.0.0.1", "alice", cipher, 0, "dom", "val", "/Project A", "PA01", false, false, "B7");

            Assert.True(saved.SaveSaveToConnectionStringParameters(file));
            string xml = File.ReadAllText(file);
            Assert.DoesNotContain("s3cret", xml);
            Assert.Contains(cipher, xml);
            Assert.Equal(128, Convert.FromBase64String(cipher).Length);

            SaveToConnectionStringParameters read = SaveToConnectionStringParameters.LoadSaveToConnectionStringParametersFromXml(file);
            Assert.Equal(RequirementManagementSystem.Doors, read.Rms);
            Assert.Equal(saved.ConnectionString, read.ConnectionString);
            Assert.Equal("alice", read.DatabaseUserName);
            Assert.Equal(cipher, read.DatabaseCiphedPassword);
            Assert.Equal("/Project A", read.ProjectName);
            Assert.Equal("PA01", read.ProjectInternalCode);
            Assert.Equal("B7", read.BlockInternalCode);
            Assert.False(read.ClearDestinationBeforeSaving);
            Assert.False(read.CreateTracesIfPossibleInTheDestination);
        }

        [Fact]
        public void SavedFlagsAndRhapsodyProjectAreReadBackAndAFileWithoutThemKeepsTheFlagsSet()
        {
            string file = Path.Combine(folder, "rhapsody.xml");
            SaveToConnectionStringParameters saved = new SaveToConnectionStringParameters(RequirementManagementSystem.Doors,
                "provider=doors;DatabaseServer=36677@127.0.0.1", "alice", null, 0, null, null, "/Project A", "PA01", false, true, "B7", "Avionics", "/models/avionics.rpy");

            Assert.True(saved.SaveSaveToConnectionStringParameters(file));
            SaveToConnectionStringParameters read = SaveToConnectionStringParameters.LoadSaveToConnectionStringParametersFromXml(file);
            Assert.False(read.ClearDestinationBeforeSaving);
            Assert.True(read.CreateTracesIfPossibleInTheDestination);
            Assert.Equal("Avionics", read.RhapsodyProjectName);
            Assert.Equal("/models/avionics.rpy", read.RhapsodyProjectPath);
            Assert.Equal("B7", read.BlockInternalCode);

            File.WriteAllText(file, "<?xml version=\"1.0\"?><ConnectionParameters><RMS>2</RMS><ProjectName>/Project A</ProjectName></ConnectionParameters>");
            read = SaveToConnectionStringParameters.LoadSaveToConnectionStringParametersFromXml(file);
            Assert.True(read.ClearDestinationBeforeSaving && read.CreateTracesIfPossibleInTheDestination);
            Assert.Null(read.RhapsodyProjectName);
        }

        [Fact]
        public void EncryptionIsRandomizedAndTheStoredPasswordIsNotReadableWithoutThePrivateKey()
        {
            string first = RSACryptography.Encrypt("s3cret");
            Assert.NotEqual(first, RSACryptography.Encrypt("s3cret"));
            Assert.Null(RSACryptography.Decrypt(first));
            Assert.Throws<RSACryptographyException>(() => RSACryptography.Decrypt(first, true));
            Assert.Null(RSACryptography.Encrypt(null));
        }

        [Theory]
        [InlineData("<?xml version=\"1.0\"?><Other><RMS>2</RMS></Other>")]
        [InlineData("<ConnectionParameters><RMS>2</RMS></ConnectionParameters>")]
        [InlineData("<?xml version=\"1.0\"?><ConnectionParameters><RMS>2</RMS>")]
        public void FilesOfAnotherLayoutAreNotRead(string content)
        {
            string file = Path.Combine(folder, "bad.xml");
            File.WriteAllText(file, content);
            Assert.Null(SaveToConnectionStringParameters.LoadSaveToConnectionStringParametersFromXml(file));
            Assert.Null(SaveToConnectionStringParameters.LoadSaveToConnectionStringParametersFromXml(Path.Combine(folder, "missing.xml")));
        }

        [Fact]
        public void ElementNamesAreReadCaseInsensitivelyAndBadNumbersFallBack()
        {
            string file = Path.Combine(folder, "case.xml");
            File.WriteAllText(file, "<?xml version=\"1.0\"?><connectionparameters><rms>x</rms><validationmode>y</validationmode><username>bob</username><USERNAME>carl</USERNAME></connectionparameters>");
            SaveToConnectionStringParameters read = SaveToConnectionStringParameters.LoadSaveToConnectionStringParametersFromXml(file);
            Assert.Equal(RequirementManagementSystem.None, read.Rms);
            Assert.Equal(0, read.ValidationMode);
            Assert.Equal("carl", read.DatabaseUserName);
            Assert.Null(read.ConnectionString);
        }

        [Fact]
        public void NoFileIsWrittenForAnEmptyName()
        {
            SaveToConnectionStringParameters saved = new SaveToConnectionStringParameters(RequirementManagementSystem.Excel, "c:\\x", null, null, 0, null, null, null, null, true, true);
            Assert.False(saved.SaveSaveToConnectionStringParameters(" "));
        }
    }
}
