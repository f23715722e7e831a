/*
 * Creates tagging-rule bits, their substitute rules, stemming rules and bigram statistics, each
 * with a fresh code from NextCode. It also checks live clarifier rules for a clashing weight. The
 * two dictionaries here are created empty on first access.
 */
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private CakeIntegerDictionary<BigramStatistics> bigramsStatistics;
        private CakeIntegerDictionary<Rule> stemmingRules;

        /// <summary>
        /// The disambiguation bigrams by code.
        /// </summary>
        public CakeIntegerDictionary<BigramStatistics> BigramsStatistics
        {
            get { return bigramsStatistics ?? (bigramsStatistics = new CakeIntegerDictionary<BigramStatistics>()); }
        }

        /// <summary>
        /// The stemming rules by code.
        /// </summary>
        public CakeIntegerDictionary<Rule> StemmingRules
        {
            get { return stemmingRules ?? (stemmingRules = new CakeIntegerDictionary<Rule>()); }
        }

        public ClarifierRule_BIT AddClarifierRule_BIT(ClarifierRule Rule)
        {
            // The bit is kept only in its rule's Bits, not in an engine dictionary; the element
            // tables reach bits through ClarifierRules.
            ClarifierRule_BIT bit = new ClarifierRule_BIT(this, NextCode(), Rule, null);
            Rule.Bits.Add(bit);
            return bit;
        }

        public Clarifier_Rules_BIT_Subs_Rule AddClarifier_Rules_BIT_Subs_Rule(ClarifierRule_BIT Bit, Rule Substitute_Rule)
        {
            // Likewise, a substitute rule is reachable only through its bit's SubsRules.
            Clarifier_Rules_BIT_Subs_Rule subRule = new Clarifier_Rules_BIT_Subs_Rule(this, NextCode(), Bit, Substitute_Rule);
            Bit.SubsRules.Add(subRule);
            return subRule;
        }

        public Rule AddStemmingRule(string Name)
        {
            Rule rule = new Rule(this, NextCode(), Name);
            StemmingRules.Add(rule.InternalCode, rule);
            return rule;
        }

        public BigramStatistics AddBigramStatistics(Term_Tag FirstTermTag, Term_Tag SecondTermTag, Language Language)
        {
            BigramStatistics bigram = new BigramStatistics(this, NextCode(), FirstTermTag, SecondTermTag, Language);
            BigramsStatistics.Add(bigram.InternalCode, bigram);
            return bigram;
        }

        /// <summary>
        /// Whether another live tagging rule of the engine has the given weight.
        /// </summary>
        public bool ClarifierRules_IsThereAnyRuleWithTheSameWeight(ClarifierRule Rule, long Weight)
        {
            // Rule itself is skipped by reference, so a rule never clashes with its own weight.
            // Deleted and REMOVED rules are ignored, and any other state counts. Example: a live
            // rule A with weight 3 makes a check of another rule against 3 return true.
            return ClarifierRules.Values.Any(other => other != Rule
                && other.State != CAKEElementState.Deleted && other.State != CAKEElementState.REMOVED
                && other.Rule_Weight == Weight);
        }
    }
}
