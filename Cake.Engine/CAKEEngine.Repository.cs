using System;
using System.Linq;
using Cake.IConnectionFactory;
using Privara.Licensing;

namespace Cake.Engine
{
    /// <summary>
    /// The engine opened on a repository connection, under the process's global licence.
    /// </summary>
    public partial class CAKEEngine : IDisposable
    {
        private static string globalLicense = string.Empty;
        private static string globalLicenseVersion = string.Empty;

        /// <summary>
        /// The licence feature (and version) that every engine of the process checks out when it is opened.
        /// </summary>
        public static void SetGlobalLicenseInfo(string licenseKey, string version)
        {
            globalLicense = licenseKey ?? string.Empty;
            globalLicenseVersion = version ?? string.Empty;
        }

        public static string GlobalLicense
        {
            get { return globalLicense; }
            set { globalLicense = value ?? string.Empty; }
        }

        public static string GlobalLicenseVersion => globalLicenseVersion;

        /// <summary>
        /// Opens an engine on a repository: the global licence is checked out first, and a refusal throws the
        /// LicenseException of the feature manager before anything is loaded.
        /// </summary>
        public CAKEEngine(bool LoadElements, ICakeConnections Connection, FeatureManager FeatureManager) : this()
        {
            (FeatureManager ?? Privara.Licensing.FeatureManager.Global).Lock(GlobalLicense, GlobalLicenseVersion);
            this.Connection = Connection;
            this.FeatureManager = FeatureManager;
            if (LoadElements)
            {
                LoadGeneralElements();
            }
        }

        public ICakeConnections Connection { get; private set; }

        public FeatureManager FeatureManager { get; private set; }

        public string DBServer => Connection?.Server;

        public string DBSource => Connection?.DataBase;

        public string DBUser => Connection?.User;

        /// <summary>
        /// Whether occurrences (KEs) may point at terms; off for the crawler's engines.
        /// </summary>
        public bool SupportKESinTerms { get; set; } = true;

        /// <summary>
        /// The general elements (languages, the root tags and semantics, the generic number term) are created with
        /// the engine; those a repository holds (its languages, affixes and users) are read from it when it has the
        /// schema, so that the start tells an existing repository from a new one by its affixes.
        /// </summary>
        public void LoadGeneralElements(object Progress = null, bool Reload = false)
        {
            if (Connection != null && RepositorySchema.ReadVersion(Connection, 0) != null)
            {
                LoadFromRepository();
            }
        }

        public Language LanguageFromJC(int JC)
        {
            return Languages.Values.FirstOrDefault(l => l.JC == JC);
        }

        /// <summary>
        /// The names of the engine's retrieval (artificial-intelligence) configurations, by code.
        /// </summary>
        public System.Collections.Generic.Dictionary<byte, string> RetrievalConfigurations { get; } = new System.Collections.Generic.Dictionary<byte, string>();

        /// <summary>
        /// The name of the retrieval configuration with this code; null when the engine has none.
        /// </summary>
        public string AIFromCode(byte Code)
        {
            return RetrievalConfigurations.TryGetValue(Code, out string name) ? name : null;
        }

        public void Dispose()
        {
            Dispose(false);
        }

        /// <summary>
        /// Drops the engine's elements and its connection's extra connections, whatever overMemoryUsed tells.
        /// </summary>
        public void Dispose(bool overMemoryUsed)
        {
            Connection?.DisconnectAditionalConnections();
            Terms.Clear();
            Patterns.Clear();
            Term_Tags.Clear();
            Semantics.Clear();
        }
    }
}
