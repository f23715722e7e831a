/*
 * Holds one term for the authoring assistant with its name, tag, kind flags, definition and
 * semantic clusters, in a shape XmlSerializer can write and read back.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Cake.Engine;

namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// A term offered to the author, from the engine or from outside.
    /// </summary>
    public partial class TermsAssistantItem
    {
        /// <summary>
        /// XmlSerializer builds instances through this parameterless constructor and then sets the
        /// public properties one by one.
        /// </summary>
        public TermsAssistantItem()
        {
        }

        public TermsAssistantItem(Term term, string termName, string tag, bool isCompound, bool isAbbreviation, bool isAcronym,
            string definition, List<string> semanticClusters)
        {
            Term = term;
            TermName = termName;
            Tag = tag;
            IsCompound = isCompound;
            IsAbbreviation = isAbbreviation;
            IsAcronym = isAcronym;
            Definition = definition;
            SemanticClusters = semanticClusters;
        }

        /// <summary>
        /// Left out of the XML, so an item read back has Term null and keeps only the plain values.
        /// </summary>
        [XmlIgnore]
        public Term Term { get; set; }

        public string TermName { get; set; }

        public string Tag { get; set; }

        public bool IsCompound { get; set; }

        public bool IsAbbreviation { get; set; }

        public bool IsAcronym { get; set; }

        public string Definition { get; set; }

        public List<string> SemanticClusters { get; set; }
    }
}
