// The pattern grids' messages that 029 reads as Properties.InferenceRuleResources: plain
// texts, the counts and patterns filled in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cake.Engine;

namespace KnowledgeManager.PL.Properties
{
    public static class InferenceRuleResources
    {
        internal static string GetCannotAddInferenceRule()
        {
            return "The pattern cannot be added.";
        }

        internal static string GetCannotAddInferenceRuleToInferenceRuleGroupMessage()
        {
            return "The patterns cannot be added to the pattern group.";
        }

        public static string GetCannotEditInferenceRuleMessage()
        {
            return "The pattern cannot be edited.";
        }

        internal static string GetNoInferenceRuleSelectedMessage()
        {
            return "No pattern is selected.";
        }

        internal static string GetDeletingInferenceRulesMessage()
        {
            return "Deleting patterns...";
        }

        internal static string GetCannotDeleteInferenceRules(int count)
        {
            return String.Format("{0} pattern(s) cannot be deleted.", count);
        }

        /// <summary>
        /// The question before deleting the patterns and the message shown once they are deleted.
        /// </summary>
        internal static void GetDeleteInferenceRulesQuestionMessage(int count, ref string successMessage, ref string question)
        {
            question = String.Format("Delete {0} pattern(s)?", count);
            successMessage = String.Format("{0} pattern(s) deleted.", count);
        }

        /// <summary>
        /// The question before taking the patterns out of the group and the message shown once they are out.
        /// </summary>
        internal static void GetExcludePatternsFromPatternGroupQuestionMessage(int count, ref string successMessage, ref string question)
        {
            question = String.Format("Take {0} pattern(s) out of the pattern group?", count);
            successMessage = String.Format("{0} pattern(s) taken out of the pattern group.", count);
        }

        /// <summary>
        /// How many of the patterns were deleted, and for each one that was not, the patterns that use it and what
        /// else holds it.
        /// </summary>
        internal static string GetCannotDeleteInferenceRuleDueToRelatedEntitiesReason(int count, int deleted, HashSet<Pattern> errorPatterns,
            Dictionary<Pattern, List<Pattern>> usedBy, Dictionary<Pattern, string> otherRelated)
        {
            StringBuilder message = new StringBuilder(String.Format("{0} of {1} pattern(s) deleted.", deleted, count));
            foreach (Pattern pattern in errorPatterns ?? new HashSet<Pattern>())
            {
                message.AppendLine().Append(String.Format("'{0}' cannot be deleted", pattern.Description));
                List<Pattern> users;
                if (usedBy != null && usedBy.TryGetValue(pattern, out users) && users.Count > 0)
                {
                    message.Append(": used by ").Append(String.Join(", ", users.Select(p => "'" + p.Description + "'")));
                }
                string other;
                if (otherRelated != null && otherRelated.TryGetValue(pattern, out other))
                {
                    message.Append("; ").Append(other);
                }
                message.Append('.');
            }
            return message.ToString();
        }
    }
}
