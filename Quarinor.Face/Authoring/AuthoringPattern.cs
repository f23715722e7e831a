using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Cake.Engine;

namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// A pattern offered to author against, with its examples.
    /// </summary>
    public partial class AuthoringPattern
    {
        public AuthoringPattern()
        {
        }

        public AuthoringPattern(int code, string description, string descriptionFormat, double ruleWeight, string comments,
            bool indexable, HashSet<string> examples, Pattern pattern)
        {
            Code = code;
            Description = description;
            DescriptionFormat = descriptionFormat;
            RuleWeight = ruleWeight;
            Comments = comments;
            Indexable = indexable;
            Examples = examples != null ? new List<string>(examples) : new List<string>();
            Pattern = pattern;
        }

        public int Code { get; set; }

        public string Description { get; set; }

        public string DescriptionFormat { get; set; }

        public double RuleWeight { get; set; }

        public string Comments { get; set; }

        public bool Indexable { get; set; }

        public List<string> Examples { get; set; }

        /// <summary>
        /// The engine's pattern; null for the pseudo-pattern "all patterns". Left out of the XML and JSON answers
        /// (it refers back to its engine).
        /// </summary>
        [XmlIgnore]
        [IgnoreDataMember]
        public Pattern Pattern { get; set; }
    }
}
