/*
 * Drives the single-bigram editor form on an engine that already holds the bigram Component
 * followed by Verb for the working language. The form refuses a pair with one tag missing and
 * refuses that existing pair. It accepts Component followed by Noun, closing with OK and adding
 * the pair to the engine's bigram statistics.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.Tagging.DisambiguationBigrams;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The single-bigram editor: a pair of tags that another bigram of the language has is refused, a free pair is
    /// added; both tags must be chosen.
    /// </summary>
    public class BigramEditorTests
    {
        [Fact]
        public void PairOfAnotherBigramIsRefusedAndAFreePairIsAdded()
        {
            SessionEngine engine = new SessionEngine();
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            engine.AddBigramStatistics(component, engine.VerbType, engine.WorkingLanguage);
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            using (DisambiguationBigram form = new DisambiguationBigram())
            {
                Assert.True(form.Init(dataStore, null, true));
                form.Show();
                ComboBox first = (ComboBox)form.Controls["firstTermTagComboBox"];
                ComboBox second = (ComboBox)form.Controls["secondTermTagComboBox"];
                Button accept = (Button)form.Controls["acceptButton"];
                first.SelectedItem = component;
                // Only the first tag is chosen, so accepting leaves EditingBigram null.
                accept.PerformClick();
                Assert.Null(form.EditingBigram);
                second.SelectedItem = engine.VerbType;
                // Component with Verb already exists, so nothing is added and the count stays at
                // 1.
                accept.PerformClick();
                Assert.Null(form.EditingBigram);
                Assert.Equal(1, engine.BigramsStatistics.Count);
                second.SelectedItem = engine.NounType;
                // A free pair closes the form with OK and is added, which brings the count to 2.
                accept.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Same(engine.NounType, form.EditingBigram.Term_Tag2);
                Assert.Equal(2, engine.BigramsStatistics.Count);
            }
        }
    }
}
