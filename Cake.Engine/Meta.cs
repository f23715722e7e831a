/*
 * Holds one attribute value found in an artifact: a tag given as either a term or a string, and a
 * value stored in whichever typed property fits, plus where a pattern matched it. The constructor
 * can register the meta in its artifact's MetaProperties. Remove takes it out again and marks it
 * removed. CopyInfoFrom copies every field except the artifact link and state, so the same data
 * can be given to another meta.
 */
using System;

namespace Cake.Engine
{
    /// <summary>
    /// An attribute value found in an input: its tag (a term or a string) and its value, typed.
    /// </summary>
    public partial class Meta : CAKEElement
    {
        public Meta(Artifact Artifact, bool AddToArtifact, int InternalCode)
            : base(Artifact != null ? Artifact.Engine : null, InternalCode)
        {
            this.Artifact = Artifact;
            // When AddToArtifact is false, the meta keeps its artifact link but is not placed in
            // that artifact's MetaProperties.
            if (AddToArtifact && Artifact != null)
            {
                Artifact.MetaProperties.Add(this);
            }
        }

        public Artifact Artifact { get; private set; }

        public Pattern Pattern { get; set; }

        public Term TagAsTerm { get; set; }

        public string TagAsString { get; set; }

        public Term ValueAsTerm { get; set; }

        public string ValueAsString { get; set; }

        public int ValueAsInteger { get; set; }

        public decimal ValueAsDecimal { get; set; }

        public double ValueAsDouble { get; set; }

        public bool ValueAsBoolean { get; set; }

        public DateTime ValueAsDate { get; set; }

        public int? AdditionalInfo { get; set; }

        public Enums.CAKEOperation OperationType { get; set; }

        public int? ComplexMetaID { get; set; }

        public string MatchedTextFromPatternInstance { get; set; }

        public int PatternInstanceStartIndex { get; set; }

        public int PatternInstanceEndIndex { get; set; }

        /// <summary>
        /// Takes the meta out of its artifact.
        /// </summary>
        public void Remove()
        {
            if (Artifact != null)
            {
                Artifact.MetaProperties.Remove(this);
            }
            // State is set even when there is no artifact, so a detached meta is still marked
            // REMOVED.
            State = Enums.CAKEElementState.REMOVED;
        }

        public void CopyInfoFrom(Meta Other)
        {
            // Copies every property except Artifact and State, which stay with this meta; Other
            // must not be null.
            Pattern = Other.Pattern;
            TagAsTerm = Other.TagAsTerm;
            TagAsString = Other.TagAsString;
            ValueAsTerm = Other.ValueAsTerm;
            ValueAsString = Other.ValueAsString;
            ValueAsInteger = Other.ValueAsInteger;
            ValueAsDecimal = Other.ValueAsDecimal;
            ValueAsDouble = Other.ValueAsDouble;
            ValueAsBoolean = Other.ValueAsBoolean;
            ValueAsDate = Other.ValueAsDate;
            AdditionalInfo = Other.AdditionalInfo;
            OperationType = Other.OperationType;
            ComplexMetaID = Other.ComplexMetaID;
            MatchedTextFromPatternInstance = Other.MatchedTextFromPatternInstance;
            PatternInstanceStartIndex = Other.PatternInstanceStartIndex;
            PatternInstanceEndIndex = Other.PatternInstanceEndIndex;
        }

        public override string ToString()
        {
            // The tag uses TagAsTerm's name when it is set and otherwise TagAsString, and the
            // value uses ValueAsTerm's name or otherwise ValueAsString. Typed values such as
            // ValueAsInteger are not shown.
            return string.Format("{0} = {1}", TagAsTerm != null ? TagAsTerm.Name : TagAsString, ValueAsTerm != null ? ValueAsTerm.Name : ValueAsString);
        }
    }
}
