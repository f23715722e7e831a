/*
 * Keeps the last login choices (user, password, validation mode, domain and server) as child
 * elements read through Load and written through Save, each loader falling back to a default when
 * its element is absent.
 */
namespace Quarinor.Licensing
{
    public static partial class QuarinorClientLoginXmlConfigurationFile
    {
        private const string LastRmsUserKey = "LastRmsUser";
        private const string LastRmsUserPasswordKey = "LastRmsUserPassword";
        private const string LastValidationModeKey = "LastValidationMode";
        private const string LastValidationDomainKey = "LastValidationDomain";
        private const string LastValidationServerKey = "LastValidationServer";

        /// <summary>
        /// The last requirements tool user who logged in (the default when none is kept).
        /// </summary>
        public static string LoadLastRmsUser(string defaultUser)
        {
            // The string conversion of a missing element gives null, so only a missing element
            // yields defaultUser; a saved empty string comes back empty.
            return (string)Load().Element(LastRmsUserKey) ?? defaultUser;
        }

        /// <summary>
        /// The last user's password as it was kept: encrypted by the caller.
        /// </summary>
        public static string LoadLastRmsUserPassword()
        {
            return (string)Load().Element(LastRmsUserPasswordKey);
        }

        public static int LoadLastValidationMode(int defaultMode)
        {
            // A missing element converts to null and takes defaultMode; an element whose text
            // isn't an integer makes the conversion throw.
            return (int?)Load().Element(LastValidationModeKey) ?? defaultMode;
        }

        public static string LoadLastValidationDomain(string defaultDomain)
        {
            return (string)Load().Element(LastValidationDomainKey) ?? defaultDomain;
        }

        public static string LoadLastValidationServer(string defaultServer)
        {
            return (string)Load().Element(LastValidationServerKey) ?? defaultServer;
        }

        public static void SaveLastRmsUser(string user)
        {
            // Null is stored as an empty string, so after saving null the loaders return empty
            // text rather than their default.
            Save(LastRmsUserKey, user ?? string.Empty);
        }

        public static void SaveLastRmsUserPassword(string ciphedPassword)
        {
            Save(LastRmsUserPasswordKey, ciphedPassword ?? string.Empty);
        }

        public static void SaveLastValidationMode(int validationMode)
        {
            Save(LastValidationModeKey, validationMode);
        }

        public static void SaveLastValidationDomain(string domain)
        {
            Save(LastValidationDomainKey, domain ?? string.Empty);
        }

        public static void SaveLastValidationServer(string server)
        {
            Save(LastValidationServerKey, server ?? string.Empty);
        }
    }
}
