namespace Cake.Engine
{
    public static class OslcKmTypeForParsersExtensions
    {
        /// <summary>
        /// The parser that reads a source of the type chosen in the connection window: Excel through its SRL schema
        /// template, XML and SQL by their own parsers, SysML and other models through an XSLT schema, unstructured
        /// text by the black-box text parser, OWL and JSON by theirs, prose as text; any other type is an SRL file.
        /// </summary>
        public static Oslc.Km.Parsers.OslcKmType GetOslcKmTypeForParsers(this OslcKmType type, OslcKmSubType? subType)
        {
            switch (type)
            {
                case OslcKmType.OslcKmType_Excel:
                    return Oslc.Km.Parsers.OslcKmType.ExcelFileUsingTemplate;
                case OslcKmType.OslcKmType_Xml:
                    return Oslc.Km.Parsers.OslcKmType.XmlFile;
                case OslcKmType.OslcKmType_SQL:
                case OslcKmType.SqlServer:
                    return Oslc.Km.Parsers.OslcKmType.SQLCommand;
                case OslcKmType.OslcKmType_SysML:
                case OslcKmType.OslcKmType_Other:
                    return Oslc.Km.Parsers.OslcKmType.XsltFile;
                case OslcKmType.OslcKmType_Unstructured:
                    return Oslc.Km.Parsers.OslcKmType.BlackBox;
                case OslcKmType.OslcKmType_OWL:
                case OslcKmType.Owl:
                    return Oslc.Km.Parsers.OslcKmType.OWL;
                case OslcKmType.OslcKmType_Json:
                    return Oslc.Km.Parsers.OslcKmType.JsonExchange;
                case OslcKmType.Prose:
                case OslcKmType.Basic:
                case OslcKmType.textualArtifact:
                    return Oslc.Km.Parsers.OslcKmType.TextFile;
                default:
                    return Oslc.Km.Parsers.OslcKmType.SrlFile;
            }
        }
    }
}
