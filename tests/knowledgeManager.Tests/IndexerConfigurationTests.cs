/*
 * Drives the indexer configuration form on an engine held in memory by setting controls found by
 * name and pressing OK. It then checks what was stored among the engine's AIs by loading it back
 * through IndexerConfiguration.Load or RetrievalConfiguration.Load. Open calls Init, which must
 * succeed, and shows the form before the test edits it. Store gives each test a fresh engine
 * holding one stop-word tag, which serves as the word type that joins nouns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Xunit;
using IndexerForm = Cake.DomainReuser.Configuration.Configuration.Indexer.IndexerConfigurationForm;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The indexer configuration form (017's IndexerConfigurationForm) on an engine in memory: OK stores the
    /// configuration in the engine, where the indexer's Load reads it back; an empty name or a missing noun-joining
    /// word type is refused; an edit keeps the configuration's code; a retrieval configuration goes the same way.
    /// </summary>
    public class IndexerConfigurationTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            // The search includes nested controls. Single fails the test if the name matches no
            // control or several.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static IndexerForm Open(DataStore dataStore, AI ai, IndexerConfiguration indexer, RetrievalConfiguration retrieval, bool isNew)
        {
            IndexerForm form = new IndexerForm();
            Assert.True(form.Init(dataStore, ai, indexer, retrieval, isNew, false, false));
            form.Show();
            return form;
        }

        private static DataStore Store(out Term_Tag of)
        {
            SessionEngine engine = new SessionEngine();
            of = engine.AddTerm_Tag("Preposition of", engine.StopWordType, 30);
            return new DataStore(engine, null, null, null, DateTime.Now);
        }

        [Fact]
        public void OkStoresTheConfigurationThatTheIndexerLoads()
        {
            DataStore dataStore = Store(out Term_Tag of);
            using (IndexerForm form = Open(dataStore, null, new IndexerConfiguration(dataStore.Engine) { Term_Tag_ToConnectNouns = of.InternalCode }, null, true))
            {
                // The text box named gbSemantics holds the configuration's name.
                Find<TextBox>(form, "gbSemantics").Text = "No relationships";
                Find<CheckBox>(form, "generateRshpCheckBox").Checked = false;
                Find<NumericUpDown>(form, "nGramNumericUpDown").Value = 4;
                Find<Button>(form, "okButton").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // Exactly one AI exists after OK, and its code is the one Load hands back through its
            // out parameter.
            AI ai = dataStore.Engine.AIs.Values.Single();
            IndexerConfiguration loaded = IndexerConfiguration.Load(dataStore.Engine, ai.InternalCode, out int code);
            Assert.Equal(ConfigurationType.Indexer, ai.Type);
            Assert.Equal(ai.InternalCode, code);
            Assert.Equal("No relationships", loaded.Name);
            Assert.False(loaded.GenerateRSHPs);
            Assert.Equal(4, loaded.Spell_nGram);
            Assert.Equal(of.InternalCode, loaded.Term_Tag_ToConnectNouns);
            // Values the form was not asked to change come back equal to a new configuration's
            // defaults.
            Assert.Equal(new IndexerConfiguration(dataStore.Engine).ClassifiableTags, loaded.ClassifiableTags);
        }

        [Fact]
        public void AnEmptyNameOrNoNounJoiningWordTypeIsRefused()
        {
            DataStore dataStore = Store(out Term_Tag of);
            using (IndexerForm form = Open(dataStore, null, new IndexerConfiguration(dataStore.Engine), null, true))
            {
                // The first press has neither a name nor a noun-joining word type; the second has
                // a name of one space. Both leave DialogResult at None, and nothing is stored.
                Find<Button>(form, "okButton").PerformClick();
                Assert.Equal(DialogResult.None, form.DialogResult);
                Find<TextBox>(form, "gbSemantics").Text = " ";
                Find<Button>(form, "okButton").PerformClick();
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
            Assert.Empty(dataStore.Engine.AIs);
        }

        [Fact]
        public void AnEditKeepsTheStoredConfigurationsCode()
        {
            DataStore dataStore = Store(out Term_Tag of);
            // Save returns the stored AI, which the form then opens for editing with isNew false.
            AI ai = new IndexerConfiguration(dataStore.Engine) { Name = "Default", Term_Tag_ToConnectNouns = of.InternalCode }.Save();
            using (IndexerForm form = Open(dataStore, ai, null, null, false))
            {
                Find<CheckBox>(form, "removeAccentsCheckBox").Checked = true;
                Find<Button>(form, "okButton").PerformClick();
            }
            // The edit rewrites the same entry: there is still one AI, and loading its code shows
            // the new RemoveAccents value.
            Assert.Single(dataStore.Engine.AIs);
            Assert.True(IndexerConfiguration.Load(dataStore.Engine, ai.InternalCode, out int code).RemoveAccents);
        }

        [Fact]
        public void ARetrievalConfigurationIsStoredAndLoaded()
        {
            DataStore dataStore = Store(out Term_Tag of);
            using (IndexerForm form = Open(dataStore, null, null, new RetrievalConfiguration { Name = "Strict" }, true))
            {
                // The form for a retrieval configuration has no formalization tab page.
                Assert.Empty(form.Controls.Find("formalizationTabPage", true));
                Find<NumericUpDown>(form, "SemanticThreshold").Value = 0.8M;
                Find<Button>(form, "okButton").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            int code = 0;
            // The only AI's key is cast to byte for Load, which also writes a code through its ref
            // parameter. Loading that code as an indexer configuration yields one named Default.
            RetrievalConfiguration loaded = RetrievalConfiguration.Load(dataStore.Engine, (byte)dataStore.Engine.AIs.Keys.Single(), ref code);
            Assert.Equal("Strict", loaded.Name);
            Assert.Equal(0.8D, loaded.SemanticAcceptanceThreshold);
            Assert.Equal("Default", IndexerConfiguration.Load(dataStore.Engine, (byte)code, out code).Name);
        }

        [Fact]
        public void TheNumberWordsAreCreatedOnce()
        {
            DataStore dataStore = Store(out Term_Tag of);
            string error = null;
            // Before CreateABCsForAlgorithm runs, validation reports the number words missing. A
            // second creation succeeds without adding any, so the count taken after the first
            // creation still holds.
            Assert.False(dataStore.Abc.ValidateExistsAbcsInEngine());
            Assert.True(dataStore.Abc.CreateABCsForAlgorithm(ref error));
            int count = dataStore.Engine.Abcs.Count;
            Assert.True(dataStore.Abc.ValidateExistsAbcsInEngine());
            Assert.True(dataStore.Abc.CreateABCsForAlgorithm(ref error));
            Assert.Equal(count, dataStore.Engine.Abcs.Count);
            // With the number words in place, WordsToNumbers turns "twenty one" into the digits
            // 21.
            Assert.Equal("21", new Cake.Indexer.WordsToNumbers.WordsToNumbers(dataStore.Engine).ConvertWordsToNumberFromString("twenty one"));
        }
    }
}
