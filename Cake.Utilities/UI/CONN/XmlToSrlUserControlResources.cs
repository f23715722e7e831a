namespace KnowledgeManager.PL.Parsers.XmlToSrlParserConfiguration
{
    /// <summary>
    /// The XML-to-SRL parser configuration's resource strings that 033 reads (029's XmlToSrl user control and
    /// its resources are missing from the first commit). Belongs in KnowledgeManager.PL once that control lands
    /// there; then this file goes.
    /// </summary>
    public static class XmlToSrlUserControlResources
    {
        public static string LoadConfigurationFileFilter
        {
            get
            {
                return "XML to SRL configuration files|*.xml|All files|*.*";
            }
        }
    }
}
