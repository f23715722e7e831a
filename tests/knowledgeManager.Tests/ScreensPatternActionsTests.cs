/*
 * Tests the delegated actions handed to the pattern grids: showing which patterns use a pattern,
 * editing a weight, and opening the new-rule wizard. WhenShown lets a test act on a dialog while
 * the action that opened it is still blocked on it. It also runs the complex wizard over one
 * sentence and checks that its rule is listed among complex patterns only.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.InferenceRules.NewComplexInferenceRuleWizard;
using Cake.Engine;
using Cake.Indexer;
using KnowledgeManager.PL.Patterns;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The actions the pattern grids are handed: the windows they open (WinForms, driven under Xvfb) and the complex
    /// rule the complex wizard writes.
    /// </summary>
    public class ScreensPatternActionsTests
    {
        private readonly SessionEngine engine = new SessionEngine();
        private readonly DataStore dataStore;
        /// <summary>
        /// Set up once for each test instance; every test uses the same actions object.
        /// </summary>
        private readonly PatternsDatagrid_DelegatedActions actions = PatternsDelegatedActions.CreateNew();

        /// <summary>
        /// The nouns pump and fuel and the verb supply give the complex wizard's sentence known
        /// terms. The store holds an indexer built on the same engine, together with its
        /// configuration.
        /// </summary>
        public ScreensPatternActionsTests()
        {
            engine.AddTerm("pump", engine.NounType);
            engine.AddTerm("fuel", engine.NounType);
            engine.AddTerm("supply", engine.VerbType);
            Indexer indexer = new Indexer(engine, new IndexerConfiguration(engine));
            dataStore = new DataStore(engine, null, indexer, indexer.IndexConfiguration, DateTime.Now);
        }

        /// <summary>
        /// Runs the action that shows a dialog and, once the dialog is up, what the user does in it.
        /// </summary>
        private static void WhenShown(Action<Form> user, Action showing)
        {
            // The timer ticks on the UI thread only while a message loop runs; while showing() is
            // blocked, the dialog's own loop provides it. Each tick looks for the last visible
            // open form. The timer stops before calling user, so the user step runs once even if
            // it closes the form. If no form ever shows, showing() returns and the timer is
            // disposed.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Stop();
                    user(form);
                }
            };
            timer.Start();
            showing();
            timer.Dispose();
        }

        [Fact]
        public void UsedByListsTheRulesUsingTheRuleAndEditWeightAnswersTheWeightTyped()
        {
            Pattern sub = engine.AddPattern("<noun>");
            Pattern user = engine.AddPattern("<noun> shall <verb>");
            // Restricting a slot of user to sub is what makes user count as a pattern using sub.
            user.AddSLOT(new Pattern_SLOT { PatternRestriction = sub });
            Pattern_Group group = new Pattern_Group(engine, 1, "Requirements");

            object[] listed = null;
            WhenShown(form =>
            {
                listed = ((ListBox)form.Controls.Find("usedByListBox", true).Single()).Items.Cast<object>().ToArray();
                form.Close();
            }, () => actions.ShowUsedByPatternsDelegate(dataStore, sub));
            // The list box items are expected to be the pattern objects themselves, with user as
            // the only one.
            Assert.Equal(new object[] { user }, listed);

            DelegateResult result = null;
            WhenShown(form =>
            {
                ((NumericUpDown)form.Controls.Find("weightNumericUpDown", true).Single()).Value = 7;
                ((Button)form.Controls.Find("okButton", true).Single()).PerformClick();
            }, () => result = actions.EditWeightDelegate(dataStore, group, user, 3));
            Assert.Equal(DialogResult.OK, result.DialogResult);
            Assert.Equal(7, result.Weight);
            Assert.Same(user, result.Pattern);
        }

        [Fact]
        public void TheAddActionOpensTheWizardAndTheComplexWizardWritesARuleTheComplexFilterLists()
        {
            string opened = null;
            WhenShown(form =>
            {
                opened = form.Name;
                form.Close();
            }, () => Assert.Equal(DialogResult.Cancel, actions.AddPatternDelegate(dataStore, true).DialogResult));
            Assert.Equal("NewInferenceRuleWizardStep1", opened);

            NewComplexBoilerPlateWizardController wizard = new NewComplexBoilerPlateWizardController(null, dataStore, null);
            // The sentence uses only terms known to the engine: pump and fuel as nouns, supply as
            // a verb.
            Assert.True(wizard.AnalyseSentence("The pump shall supply fuel."));
            Pattern rule = wizard.CreatePattern(GetType());

            // With all ten filters null, exactly one complex row is expected, and it holds the new
            // rule. The empty standard grid shows that the rule was not stored as a standard
            // pattern.
            Assert.Same(rule, dataStore.Patterns.GetComplexPatternsForDataGridView(null, null, null, null, null, null, null, null, null, null)
                .Cast<PatternsDataSet.PatternRow>().Single().Pattern);
            Assert.Empty(dataStore.Patterns.GetStandardPatternsForDataGridView(false, null, null, null).Rows);
        }
    }
}
