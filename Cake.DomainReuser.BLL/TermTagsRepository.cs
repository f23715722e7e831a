using System;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine's term tags: listing, the checks of an edited tag, insert and update.
    /// </summary>
    public partial class TermTagsRepository
    {
        private readonly CAKEEngine engine;

        public TermTagsRepository(CAKEEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>
        /// The tags whose name holds the text (every tag for a blank text), deleted ones only when asked.
        /// </summary>
        public Rules_FamiliesDataSet.TermTagsDataTable GetTermTagsForDataGridView(string termTag, bool showDeletions, bool onlyConfigurationManaged)
        {
            Rules_FamiliesDataSet.TermTagsDataTable table = new Rules_FamiliesDataSet.TermTagsDataTable();
            foreach (Term_Tag tag in engine.Term_Tags.Values.OrderBy(t => t.Description, StringComparer.CurrentCultureIgnoreCase))
            {
                if ((showDeletions || tag.State != CAKEElementState.Deleted)
                    && (string.IsNullOrWhiteSpace(termTag) || (tag.Description ?? string.Empty).IndexOf(termTag.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0))
                {
                    table.AddTermTagsRow(tag);
                }
            }
            return table;
        }

        /// <summary>
        /// Whether a tag (the edited one, or a new one when termTag is null) may take these values: a name no
        /// other tag has, a code (JC, 0 for none) no other tag has, and a parent that is not the tag itself nor
        /// one of its descendants. The tag that stands in the way is handed back in invalidTermTag.
        /// </summary>
        public bool ValidateTermTag(Term_Tag termTag, string name, Term_Tag parent, int jc, double probDomain, int appDomain,
            double probBaseCorpus, int appBaseCorpus, ref Term_Tag invalidTermTag)
        {
            invalidTermTag = null;
            if (string.IsNullOrWhiteSpace(name))
            {
                return false;
            }
            string trimmed = name.Trim();
            invalidTermTag = engine.Term_Tags.Values.FirstOrDefault(t => t != termTag
                && (string.Compare(t.Description, trimmed, StringComparison.CurrentCultureIgnoreCase) == 0 || (jc != 0 && t.JC == jc)));
            if (invalidTermTag != null)
            {
                return false;
            }
            if (termTag != null && parent != null && (parent == termTag || parent.IsTerm_TagWithinMyAncestors(termTag)))
            {
                invalidTermTag = parent;
                return false;
            }
            return probDomain >= 0 && appDomain >= 0 && probBaseCorpus >= 0 && appBaseCorpus >= 0;
        }

        /// <summary>
        /// Writes the values into the tag once they pass the checks.
        /// </summary>
        public bool UpdateTermTag(Term_Tag termTag, string name, Term_Tag parent, int jc, double probDomain, int appDomain,
            double probBaseCorpus, int appBaseCorpus, bool nounType, bool verbType, string comments, ref Term_Tag invalidTermTag)
        {
            if (termTag == null || !ValidateTermTag(termTag, name, parent, jc, probDomain, appDomain, probBaseCorpus, appBaseCorpus, ref invalidTermTag))
            {
                return false;
            }
            termTag.Description = name.Trim();
            termTag.Parent = parent;
            if (!termTag.IsNative)
            {
                termTag.JC = jc;
            }
            termTag.Prob_Domain = probDomain;
            termTag.App_Domain = appDomain;
            termTag.Prob_BaseCorpus = probBaseCorpus;
            termTag.App_BaseCorpus = appBaseCorpus;
            termTag.Noun_Type = nounType;
            termTag.Verb_type = verbType;
            termTag.Comments = comments;
            SubstitutesRepository.MarkModified(termTag);
            return true;
        }

        /// <summary>
        /// Adds a tag with these values to the engine once they pass the checks; the new tag is handed back
        /// in termTag.
        /// </summary>
        public bool InsertTermTag(string name, Term_Tag parent, int jc, double probDomain, int appDomain, double probBaseCorpus,
            int appBaseCorpus, bool nounType, bool verbType, string comments, ref Term_Tag termTag, ref Term_Tag invalidTermTag)
        {
            if (!ValidateTermTag(null, name, parent, jc, probDomain, appDomain, probBaseCorpus, appBaseCorpus, ref invalidTermTag))
            {
                return false;
            }
            Term_Tag newTag = engine.AddTerm_Tag(name.Trim(), parent, jc);
            newTag.Prob_Domain = probDomain;
            newTag.App_Domain = appDomain;
            newTag.Prob_BaseCorpus = probBaseCorpus;
            newTag.App_BaseCorpus = appBaseCorpus;
            newTag.Noun_Type = nounType;
            newTag.Verb_type = verbType;
            newTag.Comments = comments;
            termTag = newTag;
            return true;
        }
    }
}
