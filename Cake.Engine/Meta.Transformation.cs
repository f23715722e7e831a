using System;
using System.Collections.Generic;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// The values the transformation editors keep in their metas: a number or a
    /// rule of the RBS with the kind of value said, and a pattern with a path of its slots kept as the
    /// path "pattern/slot[/slot...]" (InverseIndexerConstants).
    /// </summary>
    public partial class Meta
    {
        /// <summary>
        /// A meta holding a text (a metaproperty, else a metadata), made with the given code.
        /// </summary>
        public Meta(Artifact Artifact, bool IsMetaProperty, string Tag, string Value, CAKEOperation OperationType, Pattern Pattern, int InternalCode)
            : this(Artifact, IsMetaProperty, InternalCode)
        {
            TagAsString = Tag;
            ValueAsString = Value;
            this.OperationType = OperationType;
            this.Pattern = Pattern;
            State = CAKEElementState.NEW;
            if (!IsMetaProperty && Artifact != null)
            {
                Artifact.MetaDatas.Add(this);
            }
        }

        /// <summary>
        /// A meta holding a number (ValueType INTEGER), made with the given code.
        /// </summary>
        public Meta(Artifact Artifact, bool IsMetaProperty, string Tag, int Value, CAKEValueType ValueType, CAKEOperation OperationType, Pattern Pattern, int InternalCode)
            : this(Artifact, IsMetaProperty, Tag, Value.ToString(), OperationType, Pattern, InternalCode)
        {
            ValueAsInteger = Value;
            this.ValueType = ValueType;
        }

        /// <summary>
        /// A meta holding a rule of the RBS (ValueType Rule).
        /// </summary>
        public Meta(Artifact Artifact, bool IsMetaProperty, string Tag, RBS_Rule Value, CAKEValueType ValueType)
            : this(Artifact, IsMetaProperty, Tag, Value != null ? Value.Name : null, CAKEOperation.NONE, null)
        {
            ValueAsRBSRule = Value;
            this.ValueType = ValueType;
        }

        /// <summary>
        /// The kind of value the meta holds (a text unless said otherwise).
        /// </summary>
        public CAKEValueType ValueType { get; set; }

        /// <summary>
        /// The rule of the engine's RBS the meta holds (kept by its code); null when the engine has no such rule.
        /// </summary>
        public RBS_Rule ValueAsRBSRule
        {
            get { return Engine != null && ValueType == CAKEValueType.Rule ? Engine.RBS_RuleFromCode(ValueAsInteger) : null; }
            set
            {
                ValueType = CAKEValueType.Rule;
                ValueAsInteger = value != null ? value.InternalCode : 0;
            }
        }

        /// <summary>
        /// The pattern and the path of its slots the value names (kept in ValueAsString as its path); null when the
        /// value is no path of the artifact's engine.
        /// </summary>
        public Tuple<Pattern, List<Pattern_SLOT>> ValueAsTransformationLinkedPattern
        {
            get { return LoadPatternAndPatternSlotsFromValueAsTransformation(Engine, ValueAsString); }
            set
            {
                ValueAsString = value != null ? InverseIndexerConstants.ConvertPathToSave(value.Item1, value.Item2) : null;
            }
        }

        /// <summary>
        /// The pattern and slots of the engine a path "pattern/slot[/slot...]" names; null when it names none.
        /// </summary>
        public static Tuple<Pattern, List<Pattern_SLOT>> LoadPatternAndPatternSlotsFromValueAsTransformation(CAKEEngine Engine, string Path)
        {
            if (Engine == null || string.IsNullOrWhiteSpace(Path))
            {
                return null;
            }
            string[] parts = Path.Split(InverseIndexerConstants.PathSeparator);
            int code;
            Pattern pattern;
            if (parts.Length < 2 || !int.TryParse(parts[0], out code) || (pattern = Engine.PatternFromCode(code)) == null)
            {
                return null;
            }
            List<Pattern_SLOT> slots = new List<Pattern_SLOT>();
            for (int i = 1; i < parts.Length; i++)
            {
                Pattern_SLOT slot = int.TryParse(parts[i], out code) ? Engine.Pattern_SLOTFromCode(code) : null;
                if (slot == null)
                {
                    return null;
                }
                slots.Add(slot);
            }
            return new Tuple<Pattern, List<Pattern_SLOT>>(pattern, slots);
        }
    }
}
