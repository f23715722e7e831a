using System;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine's stemming affixes: the checks of an edited affix, insert, update, duplicate and delete.
    /// </summary>
    public class AffixesRepository
    {
        private readonly CAKEEngine engine;

        public AffixesRepository(CAKEEngine engine)
        {
            this.engine = engine;
        }

        public SubstitutesDataSet.AffixTypeDataTable GetAffixesTypesForComboBox()
        {
            return new SubstitutesRepository(engine).GetAffixTypes();
        }

        /// <summary>
        /// Adds an empty suffix that the editor then fills.
        /// </summary>
        public Affix InsertBlankAffix()
        {
            return engine.AddAffix(string.Empty, SubstitutesRepository.SuffixType);
        }

        /// <summary>
        /// Whether the affix may take these values: a text, a known type, and no other affix of that type with
        /// the same text.
        /// </summary>
        public bool ValidateAffixes(Affix affix, string item, string type)
        {
            if (string.IsNullOrWhiteSpace(item) || (type != SubstitutesRepository.SuffixType && type != SubstitutesRepository.PrefixType))
            {
                return false;
            }
            string trimmed = item.Trim();
            return !engine.Affixes.Values.Any(other => other != affix && other.State != CAKEElementState.Deleted && other.Type == type
                && string.Compare(other.Item, trimmed, StringComparison.CurrentCultureIgnoreCase) == 0);
        }

        public bool UpdateAffixes(Affix affix, string item, string type)
        {
            if (affix == null || !ValidateAffixes(affix, item, type))
            {
                return false;
            }
            affix.Item = item.Trim();
            affix.Type = type;
            SubstitutesRepository.MarkModified(affix);
            return true;
        }

        /// <summary>
        /// Adds a copy of the affix with its substitutes. The copy's text gets a numbered suffix so that it does
        /// not clash; duplicatedWithoutDelta tells that the copy is complete as it is (it always needs its text
        /// tuned here, so it is false).
        /// </summary>
        public bool DuplicateAffix(Affix affix, out Affix newAffix, out bool duplicatedWithoutDelta)
        {
            newAffix = null;
            duplicatedWithoutDelta = false;
            if (affix == null)
            {
                return false;
            }
            newAffix = engine.AddAffix(SubstitutesRepository.CopyName(affix.Item, item => ValidateAffixes(null, item, affix.Type)), affix.Type);
            foreach (Substitute substitute in affix.Substitutes(false))
            {
                SubstitutesRepository.CopySubstitute(engine, substitute, newAffix, substitute.Rule);
            }
            return true;
        }

        /// <summary>
        /// Takes the affix out of the engine; refused while it still has substitutes.
        /// </summary>
        public bool DeleteAffix(Affix affix)
        {
            if (affix == null || !engine.Affixes.ContainsKey(affix.InternalCode) || affix.Substitutes(false).Count > 0)
            {
                return false;
            }
            engine.Affixes.Remove(affix.InternalCode);
            affix.State = CAKEElementState.Deleted;
            return true;
        }
    }
}
