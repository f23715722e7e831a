namespace KnowledgeManager.PL.Parsers.XmlToSrlParserConfiguration
{
    /// <summary>
    /// The XML-to-SRL parser configuration's resource strings that 033 reads (the XmlToSrl user control's
    /// resources are missing from the first commit).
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
