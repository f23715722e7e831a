using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.ClarifierRulesDAL;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine's tagging (clarifier) rules as the tagging-rule screens edit them: a rule (weight, description,
    /// enabled) and its elements (what each checks at a position around the word the rule tags).
    /// </summary>
    public class ClarifierRulesRepository
    {
        private static readonly Tuple<ClarifierRuleBitKind, string>[] Kinds =
        {
            Tuple.Create(ClarifierRuleBitKind.POSITIVE_LEXICAL_EVIDENCE, "Positive lexical evidence"),
            Tuple.Create(ClarifierRuleBitKind.NEGATIVE_LEXICAL_EVIDENCE, "Negative lexical evidence"),
            Tuple.Create(ClarifierRuleBitKind.LEXICAL_CONSTRAIN, "Lexical constraint"),
            Tuple.Create(ClarifierRuleBitKind.SEMANTIC_EVIDENCE, "Semantic evidence"),
            Tuple.Create(ClarifierRuleBitKind.MORPHO_SYNTACTIC_EVIDENCE, "Morpho-syntactic evidence"),
            Tuple.Create(ClarifierRuleBitKind.GRAMMATICAL_CONSTRAIN, "Grammatical constraint")
        };

        public ClarifierRulesRepository(CAKEEngine engine)
        {
            Engine = engine;
        }

        public CAKEEngine Engine { get; private set; }

        /// <summary>
        /// The kinds an element can be of (Id: the kind's number, Name: what it shows).
        /// </summary>
        public ClarifierRulesDataSet.ClarifierRuleTypeDataTable GetClarifierRuleTypes()
        {
            ClarifierRulesDataSet.ClarifierRuleTypeDataTable types = new ClarifierRulesDataSet.ClarifierRuleTypeDataTable();
            foreach (Tuple<ClarifierRuleBitKind, string> kind in Kinds)
            {
                types.AddClarifierRuleTypeRow((int)kind.Item1, kind.Item2);
            }
            return types;
        }

        /// <summary>
        /// A new rule, enabled, weighing one more than the heaviest rule; the screen fills it in or deletes it.
        /// </summary>
        public ClarifierRule InsertBlankClarifierRule()
        {
            long weight = LiveRules().Select(rule => rule.Rule_Weight).DefaultIfEmpty(0).Max() + 1;
            ClarifierRule rule = Engine.AddClarifierRule(string.Empty);
            rule.Description = string.Empty;
            rule.Rule_Weight = weight;
            rule.Enabled = true;
            return rule;
        }

        /// <summary>
        /// False when another rule already has the description.
        /// </summary>
        public bool ValidateClarifierRule(ClarifierRule rule, int weight, string description, bool enabled)
        {
            return !LiveRules().Any(other => other != rule && string.Equals(other.Description?.Trim(), description?.Trim(), StringComparison.CurrentCultureIgnoreCase));
        }

        public bool UpdateClarifierRule(ClarifierRule rule, int weight, string description, bool enabled)
        {
            rule.Rule_Weight = weight;
            rule.Description = description;
            rule.Enabled = enabled;
            SubstitutesRepository.MarkModified(rule);
            return true;
        }

        /// <summary>
        /// A copy of the rule and its elements. success is false when the copy (same weight and description as
        /// the rule) must be changed before it can stay.
        /// </summary>
        public bool DuplicateClarifierRule(ClarifierRule rule, out ClarifierRule copy, out bool success)
        {
            copy = Engine.AddClarifierRule(rule.Name);
            copy.Description = rule.Description;
            copy.Rule_Weight = rule.Rule_Weight;
            copy.Enabled = rule.Enabled;
            foreach (ClarifierRule_BIT bit in rule.Bits.ToList())
            {
                ClarifierRule_BIT newBit = null;
                DuplicateClarifierRuleBit(bit, copy, ref newBit);
            }
            success = ValidateClarifierRule(copy, (int)copy.Rule_Weight, copy.Description, copy.Enabled)
                && !Engine.ClarifierRules_IsThereAnyRuleWithTheSameWeight(copy, copy.Rule_Weight);
            return true;
        }

        /// <summary>
        /// False, with the rules whose elements substitute it, when other rules rest on the rule.
        /// </summary>
        public bool ValidateDeleting(ClarifierRule rule, out List<ClarifierRule> relatedEntities)
        {
            relatedEntities = LiveRules().Where(other => other != rule && other.Bits.Any(bit => bit.Substitute_Rule == rule)).ToList();
            return relatedEntities.Count == 0;
        }

        public static bool DeleteClarifierRule(ClarifierRule rule)
        {
            if (rule == null || rule.Engine == null)
            {
                return false;
            }
            rule.State = CAKEElementState.Deleted;
            return rule.Engine.ClarifierRules.Remove(rule.InternalCode);
        }

        /// <summary>
        /// The rule's elements, one row each.
        /// </summary>
        public ClarifierRulesDataSet.ClarifierRulesBitDataTable GetClarifierRulesBitForDataGridViewFromClarifierRule(ClarifierRule rule)
        {
            ClarifierRulesDataSet.ClarifierRulesBitDataTable table = new ClarifierRulesDataSet.ClarifierRulesBitDataTable();
            foreach (ClarifierRule_BIT bit in rule.Bits)
            {
                table.AddClarifierRulesBitRow(bit);
            }
            return table;
        }

        public ClarifierRule_BIT InsertBlankClarifierRuleBit(ClarifierRule rule)
        {
            return Engine.AddClarifierRule_BIT(rule);
        }

        /// <summary>
        /// False when the kind is undefined, when what the kind checks is not given (a term for a lexical
        /// constraint, a term tag for semantic evidence, a semantic for morpho-syntactic evidence, both for a
        /// grammatical constraint, a term or a term tag for lexical evidence), or when another element of the rule
        /// checks the same at the same position.
        /// </summary>
        public bool ValidateClarifierRuleBit(ClarifierRule_BIT bit, ClarifierRuleBitKind kind, Term term, Term_Tag termTag, SemanticItem semantic, decimal position, bool deny)
        {
            bool complete;
            switch (kind)
            {
                case ClarifierRuleBitKind.POSITIVE_LEXICAL_EVIDENCE:
                case ClarifierRuleBitKind.NEGATIVE_LEXICAL_EVIDENCE:
                    complete = term != null || termTag != null;
                    break;
                case ClarifierRuleBitKind.LEXICAL_CONSTRAIN:
                    complete = term != null;
                    break;
                case ClarifierRuleBitKind.SEMANTIC_EVIDENCE:
                    complete = termTag != null;
                    break;
                case ClarifierRuleBitKind.MORPHO_SYNTACTIC_EVIDENCE:
                    complete = semantic != null;
                    break;
                case ClarifierRuleBitKind.GRAMMATICAL_CONSTRAIN:
                    complete = termTag != null && semantic != null;
                    break;
                default:
                    complete = false;
                    break;
            }
            ClarifierRule rule = bit.Rule;
            return complete && (rule == null || !rule.Bits.Any(other => other != bit && other.Type == (int)kind
                && other.Term == term && other.Term_Tag == termTag && other.SemanticItemRestriction == semantic
                && other.Position == (int)position && other.Deny == deny));
        }

        public bool UpdateClarifierRuleBit(ClarifierRule_BIT bit, ClarifierRuleBitKind kind, Term term, Term_Tag termTag, SemanticItem semantic, decimal position, bool deny)
        {
            bit.Type = (int)kind;
            bit.Term = term;
            bit.Term_Tag = termTag;
            bit.SemanticItemRestriction = semantic;
            bit.Position = (int)position;
            bit.Deny = deny;
            SubstitutesRepository.MarkModified(bit);
            return true;
        }

        /// <summary>
        /// A copy of the element (and its stemming rules) under the given rule.
        /// </summary>
        public bool DuplicateClarifierRuleBit(ClarifierRule_BIT bit, ClarifierRule rule, ref ClarifierRule_BIT newBit)
        {
            newBit = Engine.AddClarifierRule_BIT(rule);
            newBit.Substitute_Rule = bit.Substitute_Rule;
            UpdateClarifierRuleBit(newBit, (ClarifierRuleBitKind)(bit.Type ?? 0), bit.Term, bit.Term_Tag, bit.SemanticItemRestriction, bit.Position, bit.Deny);
            foreach (Clarifier_Rules_BIT_Subs_Rule subRule in bit.SubsRules)
            {
                Engine.AddClarifier_Rules_BIT_Subs_Rule(newBit, subRule.Substitute_Rule);
            }
            return true;
        }

        public static bool DeleteClarifierRuleBit(ClarifierRule_BIT bit)
        {
            if (bit == null || bit.Rule == null)
            {
                return false;
            }
            bit.State = CAKEElementState.Deleted;
            return bit.Rule.Bits.Remove(bit);
        }

        /// <summary>
        /// The element's stemming rules, one row each.
        /// </summary>
        public ClarifierRulesDataSet.ClarifierRulesBitSubsRulesDataTable GetClarifierRulesBitSubsRulesForDataGridViewFromClarifierRuleBit(ClarifierRule_BIT bit)
        {
            ClarifierRulesDataSet.ClarifierRulesBitSubsRulesDataTable table = new ClarifierRulesDataSet.ClarifierRulesBitSubsRulesDataTable();
            foreach (Clarifier_Rules_BIT_Subs_Rule subRule in bit.SubsRules)
            {
                table.AddClarifierRulesBitSubsRulesRow(subRule);
            }
            return table;
        }

        /// <summary>
        /// False (and no sub-rule) when the element already has the stemming rule.
        /// </summary>
        public bool AddSubRuleToClarifierRuleBit(ClarifierRule_BIT bit, Rule stemmingRule, out Clarifier_Rules_BIT_Subs_Rule newSubRule)
        {
            newSubRule = null;
            if (stemmingRule == null || bit.SubsRules.Any(subRule => subRule.Substitute_Rule == stemmingRule))
            {
                return false;
            }
            newSubRule = Engine.AddClarifier_Rules_BIT_Subs_Rule(bit, stemmingRule);
            SubstitutesRepository.MarkModified(bit);
            return true;
        }

        public static bool DeleteClarifierRuleBitSubRule(Clarifier_Rules_BIT_Subs_Rule subRule)
        {
            if (subRule == null || subRule.ClarifierRule_BIT == null)
            {
                return false;
            }
            subRule.State = CAKEElementState.Deleted;
            return subRule.ClarifierRule_BIT.SubsRules.Remove(subRule);
        }

        private IEnumerable<ClarifierRule> LiveRules()
        {
            return Engine.ClarifierRules.Values.Where(rule => rule.State != CAKEElementState.Deleted && rule.State != CAKEElementState.REMOVED);
        }
    }
}
