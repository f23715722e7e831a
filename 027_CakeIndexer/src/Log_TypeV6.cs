#region Using Directives

#endregion

namespace Cake.Indexer
{
    /// <summary>
    /// FR: Définit le format du fichier de sortie de log.
    /// </summary>
    public enum Log_TypeV6
    {
        /// <summary>
        /// Zero makes no logging the default format.
        /// </summary>
        NO_Log = 0,
        RTF = 1,
        XML_LOG = 2,
        XML_CMP = 3,
        TXT = 4,
        FILE_LOG = 5,
        BLL = 6,
        /// <summary>
        /// The log the index-a-file tester (017) asks for while it indexes a file.
        /// </summary>
        propertyValue = 7
    }
}
