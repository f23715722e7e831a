// Example host's thesaurus part (stands in for 017 knowledgeManager's main window opening the thesaurus statistics
// and export): relates terms in the thesaurus of an engine in memory, opens the statistics form on it, writes
// the alphabetical and SKOS reports the export screen offers and exports the alphabetical one through the export dialog;
// then the suggestions grid's answer dialog, approving and rejecting, and the suggestion editor reviewing a new term.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Subdomains.Thesaurus.Export;
using Cake.DomainReuser.Subdomains.Thesaurus.Statistics;
using Cake.DomainReuser.Subdomains.Thesaurus.Suggestions;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.ThesaurusLibrary;
using SuggestionForm = Cake.DomainReuser.Subdomains.Thesaurus.Suggestions.Suggestion;

namespace KnowledgeManagerExample
{
    public static class ThesaurusExample
    {
        /// <summary>
        /// `thesaurus [screenshot.png]`
        /// </summary>
        public static int Run(string[] args)
        {
            string screenshot = args.Length > 1 ? args[1] : null;
            SessionEngine engine = new SessionEngine();
            engine.Semantics_EquivalenceType = engine.AddSemanticItem("Equivalence", null);
            SemanticItem narrower = engine.AddSemanticItem("Narrower", null);
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            ThesaurusRepository thesaurus = dataStore.Vocabulary.ThesaurusRepository;
            Term vehicle = engine.AddTerm("vehicle", engine.NounType);
            Term car = engine.AddTerm("car", engine.NounType);
            thesaurus.RSHP_Add(narrower, null, 0, vehicle, car, false, "1", "1");
            thesaurus.RSHP_Add(narrower, null, 0, vehicle, engine.AddTerm("truck", engine.NounType), false, "1", "1");
            thesaurus.RSHP_Add(engine.Semantics_EquivalenceType, null, 0, car, engine.AddTerm("automobile", engine.NounType), false, "1", "1");
            thesaurus.RSHP_Add(engine.Semantics_AssociationType, null, 0, car, engine.AddTerm("road", engine.NounType), false, "1", "1");

            string folder = Path.Combine(Path.GetTempPath(), "thesaurus-example");
            Directory.CreateDirectory(folder);
            string alphabetical = Path.Combine(folder, "alphabetical.txt"), skos = Path.Combine(folder, "skos.rdf");
            string message = string.Empty;
            thesaurus.Export_Alphabetical(alphabetical, null);
            thesaurus.Export_SkosRdfXml(skos, null, "http://example.org/thesaurus", ref message);
            Console.WriteLine("Alphabetical report ({0}):{1}{2}", alphabetical, Environment.NewLine, File.ReadAllText(alphabetical));
            Console.WriteLine("SKOS report: {0} ({1} bytes)", skos, new FileInfo(skos).Length);

            using (StatisticsForm form = new StatisticsForm())
            {
                Console.WriteLine("StatisticsForm.Init: {0}", form.Init(dataStore));
                form.StartPosition = FormStartPosition.CenterScreen;
                Timer timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    foreach (string name in new[] { "totalConceptosLabel", "numberTopTerms", "numberChildren", "numberAverangeSynonymsForTerm", "numberAverangeRelationshipsForTerm" })
                    {
                        Console.WriteLine("{0}: {1}", name, form.Controls.Find(name, true)[0].Text);
                    }
                    Program.Screenshot(form, screenshot);
                    ((Button)form.Controls.Find("acceptButton", true)[0]).PerformClick();
                };
                timer.Start();
                form.ShowDialog();
                Console.WriteLine("Statistics form closed by Accept");
            }

            // The export dialog: the alphabetical report chosen, saved as a file named in the save dialog, the
            // question to open it declined; the dialog's status bar follows the export.
            string exported = Path.Combine(folder, "export-dialog.txt");
            File.Delete(exported);
            using (ExportForm form = new ExportForm())
            {
                Console.WriteLine("ExportForm.Init: {0}", form.Init(dataStore));
                form.StartPosition = FormStartPosition.CenterScreen;
                StatusStrip status = null;
                Timer timer = new Timer { Interval = 300 };
                int step = 0;
                timer.Tick += (s, e) =>
                {
                    step++;
                    if (step == 1)
                    {
                        status = form.Controls.OfType<StatusStrip>().Single();
                        Console.WriteLine("Export dialog status: {0}", status.Items[0].Text);
                        ((RadioButton)form.Controls.Find("alphabeticalRadioButton", true)[0]).Checked = true;
                        form.BeginInvoke(new Action(() => ((Button)form.Controls.Find("okButton", true)[0]).PerformClick()));
                    }
                    else if (Answer("Save", exported) || Answer("No", null))
                    {
                        Console.WriteLine("Answered the {0} dialog", step);
                    }
                    else if (File.Exists(exported))
                    {
                        timer.Stop();
                        Console.WriteLine("Export dialog status after the export: {0}", status.Items[0].Text);
                        Console.WriteLine("Exported report ({0}):{1}{2}", exported, Environment.NewLine, File.ReadAllText(exported));
                        Program.Screenshot(form, screenshot == null ? null : Path.ChangeExtension(screenshot, ".export.png"));
                        ((Button)form.Controls.Find("closeButton", true)[0]).PerformClick();
                    }
                };
                timer.Start();
                form.ShowDialog();
                Console.WriteLine("Export dialog closed");
            }

            // The answer dialog of the suggestions grid: approving two suggestions with a typed answer, then rejecting one
            // and cancelling.
            foreach (bool approve in new[] { true, false })
            {
                using (SuggestionMessageForm form = new SuggestionMessageForm())
                {
                    form.Init(approve, approve ? 2 : 1);
                    form.StartPosition = FormStartPosition.CenterScreen;
                    Timer timer = new Timer { Interval = 300 };
                    timer.Tick += (s, e) =>
                    {
                        timer.Stop();
                        Console.WriteLine("{0}: {1} suggestion(s), status to '{2}'", form.Text, form.Controls.Find("NumberOfSuggestionTextBox", true)[0].Text, form.Controls.Find("ChangeStatusToTextBox", true)[0].Text);
                        form.Controls.Find("MsgTextBox", true)[0].Text = approve ? "Both fit the domain." : string.Empty;
                        if (approve)
                        {
                            Program.Screenshot(form, screenshot == null ? null : Path.ChangeExtension(screenshot, ".answer.png"));
                        }
                        ((Button)form.Controls.Find(approve ? "myAcceptButton" : "myCancelButton", true)[0]).PerformClick();
                    };
                    timer.Start();
                    Console.WriteLine("Answer dialog: {0}, answer '{1}'", form.ShowDialog(), form.Message);
                }
            }

            // The suggestion editor: a suggested new term reviewed, approved first without an answer (refused), then
            // with one.
            Cake.Engine.Suggestion suggestion = new Cake.Engine.Suggestion { Term1 = engine.AddTerm("lorry", engine.NounType), SuggestedAction = SuggestionAction.Include, Description = "British for truck" };
            using (SuggestionForm form = new SuggestionForm())
            {
                Console.WriteLine("Suggestion.Init: {0}", form.Init(dataStore, SuggestionType.Term, suggestion, true, false));
                form.StartPosition = FormStartPosition.CenterScreen;
                Timer timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    ((ComboBox)form.Controls.Find("statusComboBox", true)[0]).SelectedItem = SuggestionStatus.Approved;
                    Button accept = (Button)form.Controls.Find("acceptButton", true)[0];
                    accept.PerformClick();
                    Console.WriteLine("Approved without an answer: dialog result {0}", form.DialogResult);
                    form.Controls.Find("answerTextBox", true)[0].Text = "Kept as a synonym of truck.";
                    form.Refresh();
                    Program.Screenshot(form, screenshot == null ? null : Path.ChangeExtension(screenshot, ".suggestion.png"));
                    accept.PerformClick();
                };
                timer.Start();
                Console.WriteLine("Suggestion editor: {0}, term '{1}', status {2}, answer '{3}'", form.ShowDialog(), form.Term1.NormalizedName, form.Status, form.Answer);
            }

            // What the suggestions grid does with the data store: a suggestion made by the session's user, answered,
            // duplicated, one deleted; a special sentence made from a suggestion in the special-sentence editor.
            engine.ActiveUser = new UserInfo { Name = "reviewer" };
            Cake.Engine.Suggestion made = new Cake.Engine.Suggestion(engine, engine.AddTerm("pump", engine.NounType), null, null, engine.ActiveUser, DateTime.Now,
                SuggestionAction.Include, "add it", SuggestionStatus.Suggested, null, DateTime.MinValue, false, (byte)SuggestionType.SpecialSentence, null, 3, null);
            Console.WriteLine("Suggestion {0} by {1}: '{2}'", made.InternalCode, made.Author.Name, made.MyTermName);
            Console.WriteLine("Answered: {0}, status {1}, answer date set {2}", dataStore.Suggestions.UpdateSuggestion(made, made.Term1, null, null, null, null, "ok",
                made.Description, SuggestionStatus.Approved, made.SuggestedAction, made.WorkProductID, false), made.Status, made.AnswerDate != DateTime.MinValue);
            Cake.Engine.Suggestion copy = null;
            Console.WriteLine("Duplicated: {0}, copy {1} status {2}", dataStore.Suggestions.DuplicateSuggestion(made, ref copy), copy.InternalCode, copy.Status);
            Console.WriteLine("Copy deleted: {0}, {1} suggestion(s) left", dataStore.Suggestions.ValidateDeleting(copy) && dataStore.Suggestions.DeleteSuggestion(copy), engine.Suggestions.Count);
            using (Cake.SpecialSentenceManager.UI.SpecialSentence form = new Cake.SpecialSentenceManager.UI.SpecialSentence())
            {
                form.Init("Requirement", made.Term1.NormalizedNameFormat + " shall stop.", null);
                form.StartPosition = FormStartPosition.CenterScreen;
                Timer timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    form.Controls.OfType<TextBox>().First().Text = "The pump shall stop within 2 s.";
                    form.Refresh();
                    Program.Screenshot(form, screenshot == null ? null : Path.ChangeExtension(screenshot, ".sentence.png"));
                    form.AcceptButton.PerformClick();
                };
                timer.Start();
                Console.WriteLine("Special-sentence editor: {0}, '{1}', changed {2}", form.ShowDialog(), form.Sentence, form.ChangeSuggestion);
                Console.WriteLine("Inserted: {0}, again: {1}", dataStore.SpecialSentencesRepository.InsertSpecialSentence(form.Sentence, made.WorkProductID, form.ChangeSuggestion, false),
                    dataStore.SpecialSentencesRepository.InsertSpecialSentence(form.Sentence, made.WorkProductID, form.ChangeSuggestion, false));
            }
            return 0;
        }

        /// <summary>
        /// Answers an open modal dialog (Mono's save dialog or message box) with the button of this text, first
        /// typing the file name into its name box; false when none is open.
        /// </summary>
        private static bool Answer(string button, string fileName)
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
            {
                Button target = Descendants(dialog).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button);
                if (target == null || !dialog.Visible)
                {
                    continue;
                }
                if (fileName != null)
                {
                    Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                }
                target.PerformClick();
                return true;
            }
            return false;
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control inner in Descendants(child))
                {
                    yield return inner;
                }
            }
        }
    }
}
