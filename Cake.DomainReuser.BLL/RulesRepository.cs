using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine's stemming rules: the pickers' list, the checks of an edited rule, insert, update,
    /// duplicate and delete.
    /// </summary>
    public class RulesRepository
    {
        private readonly CAKEEngine engine;

        public RulesRepository(CAKEEngine engine)
        {
            this.engine = engine;
        }

        public RulesDataSet.RULESDataTable GetRulesForDataGridView(bool showDeletions)
        {
            RulesDataSet.RULESDataTable table = new RulesDataSet.RULESDataTable();
            foreach (Rule rule in engine.Rules.Values.Where(r => showDeletions || r.State != CAKEElementState.Deleted)
                .OrderBy(r => r.Name, StringComparer.CurrentCultureIgnoreCase))
            {
                table.AddRULESRow(rule);
            }
            return table;
        }

        /// <summary>
        /// Adds an empty rule that the editor then fills.
        /// </summary>
        public Rule InsertBlankRule()
        {
            return engine.AddRule(string.Empty, null);
        }

        /// <summary>
        /// Whether the rule may take these values: a description no other rule has.
        /// </summary>
        public bool ValidateRules(Rule rule, string name, Term_Tag termTag, bool enabled)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return false;
            }
            string trimmed = name.Trim();
            return !engine.Rules.Values.Any(other => other != rule && other.State != CAKEElementState.Deleted
                && string.Compare(other.Name, trimmed, StringComparison.CurrentCultureIgnoreCase) == 0);
        }

        public bool UpdateRules(Rule rule, string name, Term_Tag termTag, bool enabled)
        {
            if (rule == null || !ValidateRules(rule, name, termTag, enabled))
            {
                return false;
            }
            rule.Name = name.Trim();
            rule.Term_Tag = termTag;
            rule.Enabled = enabled;
            SubstitutesRepository.MarkModified(rule);
            return true;
        }

        /// <summary>
        /// Whether the rule can go: not while tagging rules or inference rules (patterns) use it; those are
        /// handed back.
        /// </summary>
        public bool ValidateDeleting(Rule rule, out List<ClarifierRule> clarifierRules, out List<Pattern> patterns)
        {
            clarifierRules = engine.ClarifierRules.Values.Where(clarifierRule => clarifierRule.Bits.Any(bit => Uses(bit, rule))).ToList();
            patterns = engine.Patterns.Values.Where(pattern => pattern.Pattern_SLOTs.Any(slot => slot.Tag_Rules.Any(bit => Uses(bit, rule)))).ToList();
            return rule != null && clarifierRules.Count == 0 && patterns.Count == 0;
        }

        /// <summary>
        /// Takes the rule out of the engine; its substitutes keep no rule.
        /// </summary>
        public bool DeleteRule(Rule rule)
        {
            if (rule == null || !engine.Rules.ContainsKey(rule.InternalCode))
            {
                return false;
            }
            foreach (Substitute substitute in engine.Substitutes.Values.Where(s => s.Rule == rule))
            {
                substitute.Rule = null;
            }
            engine.Rules.Remove(rule.InternalCode);
            rule.State = CAKEElementState.Deleted;
            return true;
        }

        /// <summary>
        /// Adds a copy of the rule with its substitutes; the copy's description gets a numbered suffix so that it
        /// does not clash (mergedWithAnother: the copy was not merged into an existing rule, so false).
        /// </summary>
        public bool DuplicateRule(Rule rule, out Rule newRule, out bool mergedWithAnother)
        {
            newRule = null;
            mergedWithAnother = false;
            if (rule == null)
            {
                return false;
            }
            newRule = engine.AddRule(SubstitutesRepository.CopyName(rule.Name, name => ValidateRules(null, name, rule.Term_Tag, rule.Enabled)), rule.Term_Tag);
            newRule.Enabled = rule.Enabled;
            foreach (Substitute substitute in engine.Substitutes.Values.Where(s => s.Rule == rule).ToList())
            {
                SubstitutesRepository.CopySubstitute(engine, substitute, substitute.Affix, newRule);
            }
            return true;
        }

        private static bool Uses(ClarifierRule_BIT bit, Rule rule)
        {
            return bit.SubsRules.Any(subsRule => subsRule.Substitute_Rule == rule);
        }
    }
}
