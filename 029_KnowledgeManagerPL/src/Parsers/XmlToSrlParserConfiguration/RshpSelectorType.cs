using System.Xml.Serialization;

namespace KnowledgeManager.PL.Parsers.XmlToSrlParserConfiguration
{
    /// <summary>
    /// Especifica el parámetro a modificar de relaciones.
    /// </summary>
    public enum RshpSelectorType
    {
        /// <summary>
        /// Indica que se modificará el parámetro "Term a". Identificado por el ID = 'f'
        /// </summary>
        From,
        /// <summary>
        /// Indica que se modificará el parámetro "Term b". Identificado por el ID = 't'
        /// </summary>
        To,
    }
}
