using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Cake.Engine
{
    /// <summary>
    /// A pattern: an ordered list of slots that a phrase must fulfil, with the relationships (RSHP)
    /// and attribute values (METAPROPERTIES) that a match produces. Patterns are ordered by code,
    /// so they can key sorted collections.
    /// </summary>
    public partial class Pattern : CAKEElement, IComparable<Pattern>, IComparable
    {
        private readonly List<List<Pattern_SLOT_RSHP_Info>> rshpsToGenerate = new List<List<Pattern_SLOT_RSHP_Info>>();
        private readonly List<Pattern_METAPROPERTY_Info> metaProperties = new List<Pattern_METAPROPERTY_Info>();

        public Pattern(CAKEEngine Engine, int InternalCode, string Description)
            : base(Engine, InternalCode)
        {
            this.Description = Description;
            this.Pattern_SLOTs = new List<Pattern_SLOT>();
            this.Indexable = true;
            this.Enabled = true;
            this.LastModificationDate = DateTime.Now;
        }

        public string Description { get; set; }

        public string DescriptionFormat
        {
            get { return Description; }
        }

        public List<Pattern_SLOT> Pattern_SLOTs { get; private set; }

        public bool Indexable { get; set; }

        public int Rule_Weight { get; set; }

        /// <summary>
        /// A summary pattern keeps only the relationships and metas it produces itself.
        /// </summary>
        public bool Summary { get; set; }

        public bool ISFalseRepetitivePattern { get; set; }

        /// <summary>
        /// For a pattern generated to repeat another one, the code of that other pattern; 0 otherwise.
        /// </summary>
        public int OriginalPatternIfRepetitivePattern { get; set; }

        public bool DoNotFormalizeRSHPsIfNegative { get; set; }

        public bool Enabled { get; set; }

        public DateTime LastModificationDate { get; set; }

        /// <summary>
        /// The user formalization that runs for each occurrence of the pattern; null when none.
        /// </summary>
        public Formalization Formalization { get; set; }

        /// <summary>
        /// Adds a slot at the next position; the weight defaults to the position.
        /// </summary>
        public Pattern_SLOT AddSLOT(Pattern_SLOT SLOT)
        {
            SLOT.Pattern = this;
            SLOT.Position = Pattern_SLOTs.Count + 1;
            if (SLOT.Weight == 0)
            {
                SLOT.Weight = SLOT.Position;
            }
            Pattern_SLOTs.Add(SLOT);
            return SLOT;
        }

        /// <summary>
        /// Adds one relationship to generate: its sides (verb, left, right...).
        /// </summary>
        public void AddRSHPToGenerate(List<Pattern_SLOT_RSHP_Info> Sides)
        {
            rshpsToGenerate.Add(Sides);
        }

        public ReadOnlyCollection<List<Pattern_SLOT_RSHP_Info>> RSHPsToGenerate()
        {
            return rshpsToGenerate.AsReadOnly();
        }

        public void AddMETAPROPERTY(Pattern_METAPROPERTY_Info Info)
        {
            metaProperties.Add(Info);
        }

        /// <summary>
        /// The attribute values the pattern produces. Reload asks to read them again from the
        /// repository; the engine holds them in memory, so it changes nothing here.
        /// </summary>
        public ReadOnlyCollection<Pattern_METAPROPERTY_Info> METAPROPERTIES(bool Reload)
        {
            return metaProperties.AsReadOnly();
        }

        public int CompareTo(Pattern other)
        {
            if (other == null)
            {
                return 1;
            }
            return InternalCode.CompareTo(other.InternalCode);
        }

        public int CompareTo(object obj)
        {
            return CompareTo(obj as Pattern);
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
