using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.RBS.Compiler;
using Cake.RBS.PL.RBS.Tasks;

namespace Cake.RBS.PL.RBS
{
    /// <summary>
    /// The rule list's content: the engine's live rules (of one type when a type is given) in name order,
    /// the rows the search text lets through, and the saving of the rows' edits; rules created (with the compiler's
    /// templates), deleted, their code edited, compiled with the compiler and rule parameters given and run (each run
    /// a task) with the run method given.
    /// </summary>
    public class RBSRulesViewModel
    {
        private List<RBSRuleRow> rows = new List<RBSRuleRow>();

        public CAKEEngine Repository { get; set; }

        public RBSRuleType? TypeToUse { get; set; }

        public string SearchText { get; set; }

        public Func<RBS_RuleCompiler> LoadCompiler { get; set; }

        public Func<List<RuleParameter>> LoadRuleParameters { get; set; }

        /// <summary>
        /// Runs a compiled rule (an instance of the class compiled from it).
        /// </summary>
        public Action<object> CustomRunMethod { get; set; }

        public IList<RBSRuleRow> Rows
        {
            get { return rows; }
        }

        public void LoadRules()
        {
            rows = new List<RBSRuleRow>();
            if (Repository == null)
            {
                return;
            }
            rows = Repository.RBS_Rules.Values
                .Where(r => r.State != CAKEElementState.Deleted && r.State != CAKEElementState.REMOVED)
                .Where(r => TypeToUse == null || r.Type == TypeToUse.Value)
                .OrderBy(r => r.Name, StringComparer.CurrentCultureIgnoreCase)
                .Select(r => new RBSRuleRow(r))
                .ToList();
        }

        /// <summary>
        /// The rows whose name or description holds the search text (any case); all rows without one.
        /// </summary>
        public IEnumerable<RBSRuleRow> VisibleRows
        {
            get
            {
                if (string.IsNullOrWhiteSpace(SearchText))
                {
                    return rows;
                }
                string text = SearchText.Trim();
                return rows.Where(r => Contains(r.Name, text) || Contains(r.Description, text));
            }
        }

        /// <summary>
        /// Saves every edited row; returns how many rules were written.
        /// </summary>
        public int SaveChanges()
        {
            return rows.Count(r => r.Save());
        }

        /// <summary>
        /// A new rule of the list's type (the first type when the list shows all) with the compiler's templates.
        /// </summary>
        public RBS_Rule CreateRule(string name)
        {
            RBS_Rule rule = Repository.AddRBS_Rule(name.Trim(), TypeToUse ?? default(RBSRuleType));
            RBS_RuleCompiler compiler = LoadCompiler == null ? null : LoadCompiler();
            if (compiler != null)
            {
                rule.UsingCode = compiler.DefaultUsingCodeTemplate;
                rule.ConditionCode = compiler.DefaultConditionCodeTemplate;
            }
            LoadRules();
            return rule;
        }

        public void DeleteRule(RBS_Rule rule)
        {
            rule.State = CAKEElementState.Deleted;
            LoadRules();
        }

        public void EditCode(RBS_Rule rule, string usingCode, string conditionCode)
        {
            rule.UsingCode = usingCode;
            rule.ConditionCode = conditionCode;
            if (rule.State != CAKEElementState.NEW)
            {
                rule.State = CAKEElementState.Modified;
            }
        }

        /// <summary>
        /// The class compiled from the rule; null with the errors (or with none when there is no C# compiler).
        /// </summary>
        public Type CompileRule(RBS_Rule rule, out List<RuleCompilationError> errors)
        {
            errors = new List<RuleCompilationError>();
            CSharpCompilerBase compiler = LoadCompiler == null ? null : LoadCompiler() as CSharpCompilerBase;
            return compiler == null ? null
                : compiler.CompileRule(LoadRuleParameters == null ? null : LoadRuleParameters(), rule.UsingCode, rule.ConditionCode, out errors);
        }

        /// <summary>
        /// Compiles the rule and hands an instance of its class to the run method: a task that succeeds, or fails with
        /// the compiler's errors, without a compiler or run method, or with the run's exception.
        /// </summary>
        public RBSTask RunRule(RBS_Rule rule)
        {
            RBSTask task = new RBSTask(rule);
            List<RuleCompilationError> errors;
            Type compiled = CompileRule(rule, out errors);
            if (compiled == null || CustomRunMethod == null)
            {
                task.Finish(false, compiled == null ? string.Join(Environment.NewLine, errors.Select(e => e.ToString()).DefaultIfEmpty("The rule was not compiled.")) : "No run method.");
                return task;
            }
            try
            {
                CustomRunMethod(Activator.CreateInstance(compiled));
                task.Finish(true, "Run.");
            }
            catch (Exception ex)
            {
                task.Finish(false, (ex.InnerException ?? ex).Message);
            }
            return task;
        }

        private static bool Contains(string value, string text)
        {
            return value != null && value.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
    }
}
