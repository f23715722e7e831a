/*
 * Points the credential store at a file in a per-test folder through QUARINOR_CREDENTIALS_FILE.
 * The variable is process-wide, so it is set in the constructor and cleared in Dispose. The first
 * test builds a dataset with one project and two connection rows, saves credentials for one of
 * them, then loads the store again to read them back. The second test creates an evolution view
 * file from a name that contains a slash, reopens it, and checks the errors for loading it as the
 * wrong kind and for loading a missing path.
 */
using System;
using System.IO;
using Core.Security;
using Quarinor.Bll;
using Quarinor.Dal;
using Xunit;

namespace Garravik.RmsConnectionManager.Tests
{
    public class RememberedCredentialsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "creds_" + Guid.NewGuid().ToString("N"));

        public RememberedCredentialsTests()
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("QUARINOR_CREDENTIALS_FILE", Path.Combine(folder, "credentials.xml"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("QUARINOR_CREDENTIALS_FILE", null);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ConnectionCredentialsAreSavedWithTheirPasswordEncryptedAndReadBackByProjectAndConnection()
        {
            QualityProjectDataSet data = new QualityProjectDataSet();
            QualityProjectDataSet.QualityProjectRow project = data.QualityProject.AddQualityProjectRow("QP", null, DateTime.Now, DateTime.Now, 1);
            // The two connections differ in name, numeric type, path and code; credentials are
            // looked up by the connection row.
            QualityProjectDataSet.QualityProjectConnectionRow doors = data.QualityProjectConnection.AddQualityProjectConnectionRow(project, 0, "A", null, 2, "127.0.0.1", "/Project A", "PA01", null, true, true, 1, 0, null, null);
            QualityProjectDataSet.QualityProjectConnectionRow integrity = data.QualityProjectConnection.AddQualityProjectConnectionRow(project, 0, "B", null, 4, "127.0.0.1", "/Project B", "PB01", null, true, true, 1, 0, null, null);

            QualityProjectCredentialStorage storage = QualityProjectCredentialStorage.Load();
            // Before anything is saved, the loaded store reports the backend None. The backend
            // chosen here is stored with the file, as the reload shows.
            Assert.Equal(QualityProjectCredentialStorage.BackEnd.None, storage.CurrentBackEnd);
            storage.CurrentBackEnd = QualityProjectCredentialStorage.BackEnd.EncryptedValues;
            QualityProjectConnectionCredentials credentials = storage[project].GetCredentials(doors);
            credentials.UID = "alice";
            // The password is encrypted before it is assigned, and the file check after Save shows
            // that the plain text is not written.
            credentials.Passwd = RSACryptography.Encrypt("s3cret");
            storage.Save();
            Assert.DoesNotContain("s3cret", File.ReadAllText(Path.Combine(folder, "credentials.xml")));

            QualityProjectCredentialStorage read = QualityProjectCredentialStorage.Load();
            Assert.Equal(QualityProjectCredentialStorage.BackEnd.EncryptedValues, read.CurrentBackEnd);
            QualityProjectConnectionCredentials readBack = read[project].GetCredentials(doors);
            Assert.Equal("alice", readBack.UID);
            // The cipher text comes back unchanged; it is not decrypted on load.
            Assert.Equal(credentials.Passwd, readBack.Passwd);
            // The reloaded credentials refer to the very row object passed to GetCredentials.
            Assert.Same(doors, readBack.Connection);
            // Another connection of the project has its own (empty) credentials.
            Assert.Null(read[project].GetCredentials(integrity).UID);
            // Only the first connection was saved, so this count of two includes the entry that
            // the GetCredentials call for the second connection just added.
            Assert.Equal(2, read[project].ConnectionCredentials.Count);
        }

        [Fact]
        public void AnEvolutionViewIsCreatedOnceThenReopenedAndAVerificationFileIsRefusedAsValidation()
        {
            VandVEvolutionView view = null;
            string path = null, error = null;
            // The slash in the name becomes an underscore in the file name inside the given
            // folder: Sprint/1 gives Sprint_1.xml.
            Assert.True(VandVEvolution.GetOrCreateEmptyVandVEvolutionView("Sprint/1", "first", "VER", folder, "alice", true, ref view, ref path, ref error));
            Assert.Equal(Path.Combine(folder, "Sprint_1.xml"), path);

            VandVEvolutionView again = null;
            string samePath = null;
            // A second call with the same name finds the existing file and returns the stored
            // view. The new description and creator passed here are ignored.
            Assert.True(VandVEvolution.GetOrCreateEmptyVandVEvolutionView("Sprint/1", "other", "VER", folder, "bob", true, ref again, ref samePath, ref error));
            Assert.Equal(path, samePath);
            Assert.Equal("first", again.Description);
            Assert.Equal("alice", again.CreatedBy);

            VandVEvolutionView asValidation = null;
            // Loaded with false as its first argument, the file created with VER is refused. The
            // view stays null and the error mentions verification.
            Assert.False(VandVEvolution.LoadVandVEvolutionView(false, path, ref asValidation, ref error));
            Assert.Null(asValidation);
            Assert.Contains("verification", error);

            QualityEvolutionView quality = null;
            // A path that does not exist fails, and the error says so.
            Assert.False(QualityEvolution.LoadQualityEvolutionView(Path.Combine(folder, "missing.xml"), ref quality, ref error));
            Assert.Contains("does not exist", error);
        }
    }
}
