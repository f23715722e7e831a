namespace KnowledgeManager.PL.Parsers.XmlToSrlParserConfiguration
{
    /// <summary>
    /// The XML-to-SRL parser configuration's resource strings that 033 reads.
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
