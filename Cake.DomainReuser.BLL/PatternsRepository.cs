using System.Collections.Generic;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine's inference rules (patterns): here the restrictions of a slot being set up, its stemming rules and
    /// the terms it excludes.
    /// </summary>
    public partial class PatternsRepository
    {
        private readonly CAKEEngine engine;

        public PatternsRepository(CAKEEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>
        /// Adds the term to those the slot excludes (once). False without a setup or a term.
        /// </summary>
        public static bool AddNewExcludedTermToSlotAdvancedSetup(SlotAdvancedSetup slotAdvancedSetup, Term term)
        {
            return AddOnce(slotAdvancedSetup?.ExcludedTerms, term);
        }

        /// <summary>
        /// Adds the stemming rule to those the slot accepts (once). False without a setup or a rule.
        /// </summary>
        public bool AddNewStemminRuleRestictionToSlotAdvancedSetup(SlotAdvancedSetup slotAdvancedSetup, Rule rule)
        {
            return AddOnce(slotAdvancedSetup?.Tag_Rules, rule);
        }

        /// <summary>
        /// Takes the stemming rule out of the slot's; false if the slot did not hold it.
        /// </summary>
        public bool DeletePatternSlotTagRules(SlotAdvancedSetup slotAdvancedSetup, Rule rule)
        {
            return slotAdvancedSetup?.Tag_Rules != null && slotAdvancedSetup.Tag_Rules.Remove(rule);
        }

        /// <summary>
        /// Takes the term out of those the slot excludes; false if the slot did not exclude it.
        /// </summary>
        public bool DeletePatternSlotExcludedTerm(SlotAdvancedSetup slotAdvancedSetup, Term term)
        {
            return slotAdvancedSetup?.ExcludedTerms != null && slotAdvancedSetup.ExcludedTerms.Remove(term);
        }

        /// <summary>
        /// The slot's stemming rules, one row each.
        /// </summary>
        public RulesDataSet.RULESDataTable GetRulesForDataGridView(SlotAdvancedSetup slotAdvancedSetup)
        {
            RulesDataSet.RULESDataTable table = new RulesDataSet.RULESDataTable();
            if (slotAdvancedSetup?.Tag_Rules != null)
            {
                foreach (Rule rule in slotAdvancedSetup.Tag_Rules)
                {
                    table.AddRULESRow(rule);
                }
            }
            return table;
        }

        private static bool AddOnce<T>(List<T> list, T item) where T : class
        {
            if (list == null || item == null)
            {
                return false;
            }
            if (!list.Contains(item))
            {
                list.Add(item);
            }
            return true;
        }
    }
}
