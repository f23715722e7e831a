using System.IO;
using System.Xml.Serialization;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The repository's system configuration (the engine's stored settings): the Active Directory integration, kept
    /// as its XML.
    /// </summary>
    public class SystemConfigurationRepository
    {
        private const string ADIntegrationSetting = "ADIntegration";
        private static readonly XmlSerializer ADIntegrationSerializer = new XmlSerializer(typeof(ADIntegration));

        private readonly CAKEEngine engine;

        public SystemConfigurationRepository(CAKEEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>
        /// The saved integration; the default one (permissive, no rules) while none is saved.
        /// </summary>
        public ADIntegration GetADRules()
        {
            string xml;
            if (!engine.SystemConfigurationValues.TryGetValue(ADIntegrationSetting, out xml))
            {
                return ADIntegration.Default;
            }
            using (StringReader reader = new StringReader(xml))
            {
                return (ADIntegration)ADIntegrationSerializer.Deserialize(reader);
            }
        }

        public void SaveADRules(ADIntegration integration)
        {
            using (StringWriter writer = new StringWriter())
            {
                ADIntegrationSerializer.Serialize(writer, integration);
                engine.SystemConfigurationValues[ADIntegrationSetting] = writer.ToString();
            }
        }
    }
}
