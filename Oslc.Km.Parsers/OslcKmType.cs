namespace Oslc.Km.Parsers
{
    /// <summary>
    /// The kinds of outside source a knowledge interface reads (one parser each).
    /// </summary>
    public enum OslcKmType
    {
        PLAIN_TEXT,
        CSV,
        OWL,
        RemoteService,
        SRL_String,
        SrlFile,
        ExcelFile,
        XmlFile,
        TextFile,
        Dita,
        SQLCommand,
        WFALL,
        Word,
        HTML,
        DocBook,
        PDF,
        XsltFile,
        ExcelFileUsingTemplate,
        BlackBox,
        XsltFile_Unstructured,
        PHP,
        JsonExchange
    }
}
