using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The multiplicity that stands for "no upper bound" ("n" or "*" as the user writes it).
        /// </summary>
        public const double UnboundedMultiplicity = -1;

        /// <summary>
        /// The relationship type of synonymy (equivalent terms), set where the engine's content defines it.
        /// </summary>
        public SemanticItem Semantics_EquivalenceType { get; set; }

        /// <summary>
        /// Feature-model relationships join variability terms (variants of the terms), not the terms themselves.
        /// </summary>
        public bool MustUseVariabilityTerms(SemanticItem RSHP_Type)
        {
            return RSHP_Type != null && RSHP_Type.IsFeatureModel;
        }

        /// <summary>
        /// A multiplicity as the user writes it: "n" when unbounded, else the number.
        /// </summary>
        public string SCM_GetTextValueFromMultiplicityDouble(double Multiplicity)
        {
            return Multiplicity < 0 ? "n" : Multiplicity.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// A multiplicity from the user's text: unbounded for "n" or "*", the number otherwise; null when it is
        /// neither.
        /// </summary>
        public double? SCM_GetMultiplicityDoubleFromTextValue(string Text)
        {
            if (Text == null)
            {
                return null;
            }
            string text = Text.Trim();
            if (string.Equals(text, "n", StringComparison.OrdinalIgnoreCase) || text == "*")
            {
                return UnboundedMultiplicity;
            }
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) && value >= 0 ? value : (double?)null;
        }

        /// <summary>
        /// Sets the multiplicity of the destination side of the relationship (how many destinations one source
        /// has). The texts that are no multiplicity leave that bound as it was.
        /// </summary>
        public void SCM_AddMultiplicityToDestinationKE(RSHP Rshp, Term Source, Term Destination, string Minimum, string Maximum)
        {
            KE destination = Rshp == null ? null : Rshp.KEs.FirstOrDefault(ke => ke.Term == Destination && ke.Concept_order == 2)
                ?? Rshp.KEs.FirstOrDefault(ke => ke.Term == Destination);
            if (destination == null)
            {
                return;
            }
            double? minimum = SCM_GetMultiplicityDoubleFromTextValue(Minimum);
            double? maximum = SCM_GetMultiplicityDoubleFromTextValue(Maximum);
            if (minimum.HasValue)
            {
                destination.MinimumMultiplicity = minimum.Value;
            }
            if (maximum.HasValue)
            {
                destination.MaximumMultiplicity = maximum.Value;
            }
            if (Rshp.State != CAKEElementState.NEW)
            {
                Rshp.State = CAKEElementState.Modified;
            }
        }

        public bool SCM_TermIsRoot(IEnumerable<Term> RootTerms, Term Term)
        {
            return Term != null && RootTerms != null && RootTerms.Contains(Term);
        }

        /// <summary>
        /// The word type with that description (any case when IgnoreCase); null when there is none.
        /// </summary>
        public Term_Tag Term_TagFromName(string Name, bool IgnoreCase)
        {
            if (string.IsNullOrWhiteSpace(Name))
            {
                return null;
            }
            StringComparison comparison = IgnoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
            return Term_Tags.Values.FirstOrDefault(tag => string.Equals(tag.Description, Name.Trim(), comparison));
        }

        /// <summary>
        /// The live term with that name and word type in the language; null when there is none.
        /// </summary>
        public Term Term(string Name, Term_Tag Kind, bool IgnoreAccents, Language Language)
        {
            return Term(Name, true, IgnoreAccents).Values.FirstOrDefault(term => term.Kind == Kind && (Language == null || term.Language == Language));
        }

        /// <summary>
        /// The live terms with that name in any language and of any word type.
        /// </summary>
        public IEnumerable<Term> TermFromName(string Name)
        {
            return Term(Name, true, false).Values;
        }
    }
}
