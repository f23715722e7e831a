using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cake.Engine;

namespace Cake.DomainReuser.Properties
{
    /// <summary>
    /// The term grid's texts made from the terms (the deletion report).
    /// </summary>
    internal static class TermResources
    {
        /// <summary>
        /// How many of the terms were deleted and, for each one that was not, the elements that hold it (the lists
        /// go by the not-deleted terms' order).
        /// </summary>
        internal static string GetDeleteErrorMessageForTerms(int totalTerms, int deletedTerms, List<Term> notDeletedTerms,
            List<List<Special_Sentence>> specialSentences, List<List<Contraction>> contractions, List<List<S_Exception>> substitutesExceptions,
            List<List<ClarifierRule>> clarifierRules, List<List<Pattern_SLOT>> boilerplates, List<List<Qualification>> qualifications,
            List<List<Suggestion>> suggestions, List<List<Term>> subArtifactsTerms, List<string> quarinorErrorMessages)
        {
            StringBuilder message = new StringBuilder();
            message.AppendFormat("{0} of {1} terms deleted.", deletedTerms, totalTerms).AppendLine();
            for (int i = 0; i < notDeletedTerms.Count; i++)
            {
                message.AppendLine();
                message.AppendFormat("{0} is used by:", notDeletedTerms[i].NormalizedNameFormat).AppendLine();
                AppendUses(message, "Special sentences", specialSentences[i].Select(s => s.Sentence));
                AppendUses(message, "Contractions", contractions[i].Select(c => c.ToString()));
                AppendUses(message, "Substitute exceptions", substitutesExceptions[i].Select(e => e.Substitute != null ? e.Substitute.ToString() : e.ToString()));
                AppendUses(message, "Clarifier rules", clarifierRules[i].Select(r => r.Name));
                AppendUses(message, "Boilerplates", boilerplates[i].Select(slot => slot.ToString()));
                AppendUses(message, "Qualifications", qualifications[i].Select(q => q.ToString()));
                AppendUses(message, "Suggestions", suggestions[i].Select(s => s.ToString()));
                AppendUses(message, "Attributes of the terms", subArtifactsTerms[i].Select(t => t.NormalizedNameFormat));
                if (!string.IsNullOrEmpty(quarinorErrorMessages[i]))
                {
                    message.AppendLine("  " + quarinorErrorMessages[i]);
                }
            }
            return message.ToString();
        }

        private static void AppendUses(StringBuilder message, string kind, IEnumerable<string> uses)
        {
            List<string> names = uses.ToList();
            if (names.Count > 0)
            {
                message.AppendFormat("  {0}: {1}", kind, string.Join(", ", names)).AppendLine();
            }
        }
    }
}
