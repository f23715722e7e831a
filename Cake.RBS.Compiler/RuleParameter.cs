using System;

namespace Cake.RBS.Compiler
{
    /// <summary>
    /// A parameter of a compiled rule's method: its element type, name, cardinality and whether it carries
    /// a sequence of that type.
    /// </summary>
    public class RuleParameter
    {
        public RuleParameter(Type type, string name, CardinalityEnum cardinality, bool isEnumerable)
        {
            Type = type;
            Name = name;
            Cardinality = cardinality;
            IsEnumerable = isEnumerable;
        }

        public Type Type { get; private set; }

        public string Name { get; private set; }

        public CardinalityEnum Cardinality { get; private set; }

        public bool IsEnumerable { get; private set; }

        /// <summary>
        /// The type as the generated code writes it, e.g. "IEnumerable&lt;Cake.Engine.Artifact&gt;".
        /// </summary>
        public string TypeName
        {
            get
            {
                return IsEnumerable ? string.Format("IEnumerable<{0}>", Type.FullName) : Type.FullName;
            }
        }
    }
}
