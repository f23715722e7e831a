namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// The quality database parameters of a session passed on in an input file: user, encrypted password
    /// and connection id.
    /// </summary>
    public class QuarinorSessionDataToken
    {
        public QuarinorSessionDataToken(string qualityDatabaseUserName, string encryptedQualityDatabasePassword, int qualityDatabaseConnectionId)
        {
            QualityDatabaseUserName = qualityDatabaseUserName;
            EncryptedQualityDatabasePassword = encryptedQualityDatabasePassword;
            QualityDatabaseConnectionId = qualityDatabaseConnectionId;
        }

        public string QualityDatabaseUserName { get; }

        public string EncryptedQualityDatabasePassword { get; }

        public int QualityDatabaseConnectionId { get; }
    }
}
