/*
 * Drives two WinForms dialogs by control name: the Suggestion editor and SuggestionMessageForm.
 * OpenEditor gives the editor a DataStore over the shared engine, the suggestion type, the
 * suggestion to edit (null for a new one) and whether it is an existing one, then shows it. Accept
 * optionally types an answer, clicks accept and returns the DialogResult, which stays None when
 * the editor refuses to close. The EngineSuggestion alias keeps the engine's Suggestion apart from
 * the Suggestion form class.
 */
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.DomainReuser.Subdomains.Thesaurus.Suggestions;
using Cake.Engine.Enums;
using Xunit;
using EngineSuggestion = Cake.Engine.Suggestion;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The suggestion editor and the suggestions grid's answer dialog: a suggestion approved with the reviewer's
    /// answer, one rejected; a rename needs its new name.
    /// </summary>
    public class SuggestionsTests
    {
        private readonly SessionEngine engine = new SessionEngine();

        private Suggestion OpenEditor(SuggestionType kind, EngineSuggestion suggestion)
        {
            Suggestion form = new Suggestion();
            // Init must succeed before the form is shown. The fourth argument is true exactly when
            // a suggestion is passed in.
            Assert.True(form.Init(new DataStore(engine, null, null, null, System.DateTime.Now), kind, suggestion, suggestion != null, false));
            form.Show();
            return form;
        }

        private static DialogResult Accept(Suggestion form, string answer)
        {
            // A null answer leaves the text box as it is, for tests where only other fields are
            // being checked.
            if (answer != null)
                form.Controls.Find("answerTextBox", true)[0].Text = answer;
            ((Button)form.Controls.Find("acceptButton", true)[0]).PerformClick();
            return form.DialogResult;
        }

        [Fact]
        public void AReviewedSuggestionIsApprovedOrRejectedOnlyWithAnAnswer()
        {
            EngineSuggestion suggestion = new EngineSuggestion { Term1 = engine.AddTerm("pump", engine.NounType), SuggestedAction = SuggestionAction.Include };
            using (Suggestion form = OpenEditor(SuggestionType.Term, suggestion))
            {
                ((ComboBox)form.Controls.Find("statusComboBox", true)[0]).SelectedItem = SuggestionStatus.Approved;
                // A whitespace-only answer is refused for Approved, so the dialog stays open with
                // DialogResult None. A real answer closes it with OK and is exposed unchanged
                // through Answer.
                Assert.Equal(DialogResult.None, Accept(form, " "));
                Assert.Equal(DialogResult.OK, Accept(form, "in the domain now"));
                Assert.Equal(SuggestionStatus.Approved, form.Status);
                Assert.Equal("in the domain now", form.Answer);
            }
            // A fresh editor on the same suggestion shows that Rejected with an answer also closes
            // with OK.
            using (Suggestion form = OpenEditor(SuggestionType.Term, suggestion))
            {
                ((ComboBox)form.Controls.Find("statusComboBox", true)[0]).SelectedItem = SuggestionStatus.Rejected;
                Assert.Equal(DialogResult.OK, Accept(form, "out of scope"));
                Assert.Equal(SuggestionStatus.Rejected, form.Status);
            }
        }

        [Fact]
        public void ANewRenameSuggestionNeedsANewNameOtherThanTheTerms()
        {
            engine.AddTerm("valve", engine.NounType);
            using (Suggestion form = OpenEditor(SuggestionType.Term, null))
            {
                // A new suggestion opens as Suggested.
                Assert.Equal(SuggestionStatus.Suggested, form.Status);
                ComboBox term = (ComboBox)form.Controls.Find("term1ComboBox", true)[0];
                term.SelectedItem = term.Items.Cast<Cake.Engine.Term>().Single(t => t.NormalizedName == "valve");
                ((ComboBox)form.Controls.Find("actionComboBox", true)[0]).SelectedItem = SuggestionAction.Rename;
                // A rename to the term's own name keeps the dialog open. A different name closes
                // it, and the form reports that new name through RelationshipRole.
                form.Controls.Find("termReplacementTextBox", true)[0].Text = "valve";
                Assert.Equal(DialogResult.None, Accept(form, null));
                form.Controls.Find("termReplacementTextBox", true)[0].Text = "check valve";
                Assert.Equal(DialogResult.OK, Accept(form, null));
                Assert.Equal("check valve", form.RelationshipRole);
            }
        }

        [Fact]
        public void ApprovingTakesTheTypedAnswerAndRejectingNamesTheRejectedStatus()
        {
            using (SuggestionMessageForm form = new SuggestionMessageForm())
            {
                // Init(true, 2) sets up approval of two suggestions: the status box shows the
                // approved label and the count box shows 2. The typed message comes back through
                // Message once the form is accepted.
                form.Init(true, 2);
                form.Show();
                Assert.Equal(DatagridResources.ContextMenuApprovedMenuItem, form.Controls.Find("ChangeStatusToTextBox", true)[0].Text);
                Assert.Equal("2", form.Controls.Find("NumberOfSuggestionTextBox", true)[0].Text);
                form.Controls.Find("MsgTextBox", true)[0].Text = "fits the domain";
                ((Button)form.Controls.Find("myAcceptButton", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("fits the domain", form.Message);
            }
            using (SuggestionMessageForm form = new SuggestionMessageForm())
            {
                // Init(false, ...) sets up rejection: the title and the status box take the reject
                // labels, and cancel closes the form with DialogResult Cancel.
                form.Init(false, 1);
                form.Show();
                Assert.Equal(DatagridResources.ContextMenuRejectSuggestionMenuItem, form.Text);
                Assert.Equal(DatagridResources.ContextMenuRejectedMenuItem, form.Controls.Find("ChangeStatusToTextBox", true)[0].Text);
                ((Button)form.Controls.Find("myCancelButton", true)[0]).PerformClick();
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
        }
    }
}
