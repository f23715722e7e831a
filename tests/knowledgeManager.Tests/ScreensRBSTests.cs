/*
 * Drives the RBS rules view model over a fresh engine that holds one term, pump. The model's
 * compiler is the test's own, and its run method stores each rule's return value in result. One
 * test creates a rule, fails it with an undefined name, fixes and runs it, and deletes it. The
 * other runs a broken rule and expects the WinForms tasks panel to list that run with its error.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.RBS.Compiler;
using Cake.RBS.PL.RBS;
using Cake.RBS.PL.RBS.Tasks;
using Core.Enums;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The main window's RBS rules panel (WPF: through its list's model, with the compiler and run method the panel
    /// gives it) and tasks panel (WinForms, under Xvfb).
    /// </summary>
    public class ScreensRBSTests
    {
        private readonly SessionEngine engine = new SessionEngine();
        private readonly RBS_EngineRuleCompiler compiler = new RBS_EngineRuleCompiler();
        private readonly RBSRulesViewModel rules;
        private object result;

        public ScreensRBSTests()
        {
            engine.AddTerm("pump", engine.NounType);
            // LoadCompiler and CustomRunMethod must be set before LoadRules, because rules are
            // compiled and run through them; the value a rule returns is then read from result.
            rules = new RBSRulesViewModel { Repository = engine, LoadCompiler = () => compiler, CustomRunMethod = compiled => result = compiler.Run(compiled, engine) };
            rules.LoadRules();
        }

        [Fact]
        public void ARuleIsCreatedCompiledRunAndDeleted()
        {
            // The name is expected to be trimmed.
            RBS_Rule rule = rules.CreateRule(" Terms ");
            Assert.Equal("Terms", Assert.Single(rules.Rows).Name);

            rules.EditCode(rule, rule.UsingCode, "return engine.Terms.Count;\r\nint count = missing;");
            List<RuleCompilationError> errors;
            Assert.Null(rules.CompileRule(rule, out errors));
            Assert.StartsWith("Condition (2): CS0103", Assert.Single(errors).ToString());

            rules.EditCode(rule, rule.UsingCode, "return engine.Terms.Values.Count(term => term.Name.StartsWith(\"p\"));");
            Assert.NotNull(rules.CompileRule(rule, out errors));
            Assert.True(rules.RunRule(rule).Succeeded);
            // Only pump starts with "p", so the count the rule returns is 1.
            Assert.Equal(1, result);

            rules.DeleteRule(rule);
            Assert.Empty(rules.Rows);
            // Deleting the rule must remove it from the engine as well as from the list's rows.
            Assert.Null(engine.RBS_RuleFromCode(rule.InternalCode));
        }

        [Fact]
        public void TheTasksPanelListsTheRunsOfTheEnginesRules()
        {
            RBS_Rule rule = rules.CreateRule("Broken");
            rules.EditCode(rule, rule.UsingCode, "return missing;");
            // Running a rule whose code does not compile still records a run, which the tasks
            // panel is expected to list.
            rules.RunRule(rule);

            using (RBS_TasksUserControl_Winforms tasks = new RBS_TasksUserControl_Winforms())
            {
                tasks.Init(new DataStore(engine, null, null, null, System.DateTime.Now), RQSApp.Factory);
                ListViewItem task = ((ListView)tasks.Controls[0]).Items.Cast<ListViewItem>().Single();
                Assert.Equal("Broken", task.Text);
                // The fifth column of the task row is expected to carry the compiler error.
                Assert.Contains("CS0103", task.SubItems[4].Text);
            }
        }
    }
}
