namespace KnowledgeManager.PL.Parsers.XmlToSrlParserConfiguration
{
    /// <summary>
    /// One rule of the XML-to-SRL parsing options: the elements of an XML file with the given name become a term,
    /// or, when a relationship type is given, a relationship between two terms.
    /// </summary>
    public class XmlToSrlRule
    {
        /// <summary>
        /// The name of the XML elements the rule reads.
        /// </summary>
        public string Element { get; set; }

        /// <summary>
        /// The attribute that gives the term's name; empty: the element's text.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The relationship type; empty: the element becomes a term.
        /// </summary>
        public string RelationshipType { get; set; }

        /// <summary>
        /// The attribute that names the relationship's "Term a" (RshpSelectorType.From).
        /// </summary>
        public string From { get; set; }

        /// <summary>
        /// The attribute that names the relationship's "Term b" (RshpSelectorType.To).
        /// </summary>
        public string To { get; set; }

        public bool IsRelationship
        {
            get
            {
                return !string.IsNullOrWhiteSpace(RelationshipType);
            }
        }
    }
}
