// Example host's thesaurus-editor part (stands in for 017 knowledgeManager's main window and its thesaurus tree):
// relates terms in an engine in memory, prints the generalization tree the thesaurus selector shows (roots and
// children from the engine), merges a term with two parents as the editor does (the parent chooser picks the one it
// becomes a synonym of), and opens the term tooltip's options (WinForms) to change what a tooltip shows: a change
// accepted is saved, a change cancelled is not; adds a web search engine at a local address (the search menu's add
// screen, WinForms; its shot beside the first, "-websearch") and lists the engines kept for deleting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Subdomains.Thesaurus;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Browsers;
using Cake.Engine;
using Cake.ThesaurusLibrary;

namespace KnowledgeManagerExample
{
    public static class ThesaurusEditorExample
    {
        /// <summary>
        /// `thesaurus-editor [screenshot.png]`
        /// </summary>
        public static int Run(string[] args)
        {
            string screenshot = args.Length > 1 ? args[1] : null;
            string folder = Path.Combine(Path.GetTempPath(), "thesaurus-editor-example");
            Directory.CreateDirectory(folder);
            GenericLog.GetInstance().LogPath = Path.Combine(folder, "Cake.Engine.log");
            File.Delete(GenericLog.GetTooltipSettingsFromTermFileName());
            TermTooltipSettings.ClearTermToolTipSettingCache();

            SessionEngine engine = new SessionEngine();
            engine.Semantics_GeneralizationSpecialization = engine.AddSemanticItem("Generalization", null);
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            ThesaurusRepository thesaurus = dataStore.Vocabulary.ThesaurusRepository;
            Term vehicle = engine.AddTerm("vehicle", engine.NounType);
            Term car = engine.AddTerm("car", engine.NounType);
            thesaurus.RSHP_Add(engine.Semantics_GeneralizationSpecialization, null, 0, vehicle, car, false, "1", "1");
            thesaurus.RSHP_Add(engine.Semantics_GeneralizationSpecialization, null, 0, vehicle, engine.AddTerm("truck", engine.NounType), false, "1", "1");
            thesaurus.RSHP_Add(engine.Semantics_GeneralizationSpecialization, null, 0, car, engine.AddTerm("taxi", engine.NounType), false, "1", "1");

            SemanticItem generalization = engine.Semantics_GeneralizationSpecialization;
            Console.WriteLine("Generalization tree (as the thesaurus selector shows it):");
            foreach (var root in engine.SCM_GetKEsForRelationship_Type(generalization).Values.Where(ke => engine.SCM_TermIsRoot(generalization, ke.Term)).GroupBy(ke => ke.Term))
            {
                PrintTree(root.First(), 1);
            }

            Term taxi = engine.Terms.Values.Single(t => t.NormalizedNameFormat == "taxi");
            thesaurus.RSHP_Add(generalization, null, 0, engine.AddTerm("public transport", engine.NounType), taxi, false, "1", "1");
            var parents = new HashSet<KE>(engine.SCM_GetKEsForRelationship_Type(generalization).Values
                .Where(ke => ke.Concept_order == 1 && ke.HierarchyChildrenTerms.Any(child => child.Term == taxi)));
            KE chosen = ChooseParent(dataStore, parents, "public transport");
            string error;
            Console.WriteLine("Merge taxi into '{0}': {1} {2}", chosen.Term.NormalizedNameFormat,
                thesaurus.MergeTerms(thesaurus.KEOfTerm(taxi), chosen, true, out error), error);
            Console.WriteLine("Synonyms of public transport: {0}", string.Join(", ", engine.Terms.Values.Where(t => t.HeadTerms.Contains(chosen.Term)).Select(t => t.NormalizedNameFormat)));

            Console.WriteLine("Tooltip shows synonyms: {0}, classifier: {1}", TermTooltipSettings.ShowSynonyms(), TermTooltipSettings.ShowClassifier());
            ShowTooltipOptions(dataStore, screenshot, true);
            Console.WriteLine("After Accept: synonyms {0}, classifier {1}; settings file:{2}{3}", TermTooltipSettings.ShowSynonyms(), TermTooltipSettings.ShowClassifier(),
                Environment.NewLine, File.ReadAllText(GenericLog.GetTooltipSettingsFromTermFileName()).Trim());
            ShowTooltipOptions(dataStore, null, false);
            Console.WriteLine("After Cancel: synonyms {0}, classifier {1}", TermTooltipSettings.ShowSynonyms(), TermTooltipSettings.ShowClassifier());

            File.Delete(GenericLog.GetWebBrowserFileName());
            AddSearchEngine(dataStore, screenshot == null ? null : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(screenshot)),
                Path.GetFileNameWithoutExtension(screenshot) + "-websearch.png"));
            using (DeleteBrowser form = new DeleteBrowser())
            {
                form.Init(ThesaurusWebSearchBrowsers.GetBrowsers(GenericLog.GetWebBrowserFileName()));
                CheckedListBox list = (CheckedListBox)form.Controls["browsersListBox"];
                Console.WriteLine("Engines offered for deleting: {0}", string.Join(", ", list.Items.Cast<string>()));
            }
            return 0;
        }

        /// <summary>
        /// Opens the add screen, types a name and a local address (the stand-in for an outside search host) and accepts.
        /// </summary>
        private static void AddSearchEngine(DataStore dataStore, string screenshot)
        {
            using (AddBrowser form = new AddBrowser())
            {
                form.Init(dataStore);
                form.addNewBrowser += name => Console.WriteLine("Search engine added: {0} -> {1}", name,
                    TooltipSettings.GetSetting(GenericLog.GetWebBrowserFileName(), name));
                form.StartPosition = FormStartPosition.CenterScreen;
                Timer timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    form.Controls["nameTextBox"].Text = "Local stand-in";
                    form.Controls["addressTextBox"].Text = "http://localhost:8080/search?q=";
                    Application.DoEvents();
                    Program.Screenshot(form, screenshot);
                    ((Button)form.Controls["acceptButton"]).PerformClick();
                };
                form.Shown += (s, e) => timer.Start();
                Console.WriteLine("Add search engine: {0}", form.ShowDialog());
            }
            Console.WriteLine("Web search engines' file:{0}{1}", Environment.NewLine, File.ReadAllText(GenericLog.GetWebBrowserFileName()).Trim());
        }

        /// <summary>
        /// Opens the parent chooser on the parents, prints them, picks the named one and accepts.
        /// </summary>
        private static KE ChooseParent(DataStore dataStore, HashSet<KE> parents, string name)
        {
            using (SelectParentThesaurusTerm form = new SelectParentThesaurusTerm())
            {
                Console.WriteLine("SelectParentThesaurusTerm.Init: {0}", form.Init(dataStore, parents));
                Timer timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    ListBox list = (ListBox)form.Controls["parentsListBox"];
                    Button accept = (Button)form.Controls["acceptButton"];
                    Console.WriteLine("Parents offered: {0}; Accept enabled: {1}", string.Join(", ", list.Items.Cast<object>().Select(list.GetItemText)), accept.Enabled);
                    list.SelectedIndex = list.FindStringExact(name);
                    accept.PerformClick();
                };
                form.Shown += (s, e) => timer.Start();
                Console.WriteLine("Parent chooser: {0}", form.ShowDialog());
                return form.SelectedKE;
            }
        }

        private static void PrintTree(KE ke, int level)
        {
            Console.WriteLine("{0}{1}", new string(' ', 2 * level), ke.Term.NormalizedNameFormat);
            foreach (KE child in ke.HierarchyChildrenTerms.OrderBy(c => c.Term.NormalizedNameFormat))
            {
                PrintTree(child, level + 1);
            }
        }

        /// <summary>
        /// Opens the options, prints the boxes as loaded, flips the synonyms and classifier boxes and accepts or cancels.
        /// </summary>
        private static void ShowTooltipOptions(DataStore dataStore, string screenshot, bool accept)
        {
            using (TooltipOptions form = new TooltipOptions())
            {
                Console.WriteLine("TooltipOptions.Init: {0}", form.Init(dataStore));
                form.StartPosition = FormStartPosition.CenterScreen;
                Timer timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    CheckBox Box(string name) => (CheckBox)form.Controls.Find(name, true)[0];
                    Console.WriteLine("Loaded boxes: synonyms {0}, classifier {1}, parents {2}", Box("synonymsCheckBox").Checked, Box("classifierCheckBox").Checked, Box("parentsCheckBox").Checked);
                    Box("synonymsCheckBox").Checked = !Box("synonymsCheckBox").Checked;
                    Box("classifierCheckBox").Checked = !Box("classifierCheckBox").Checked;
                    Application.DoEvents();
                    Program.Screenshot(form, screenshot);
                    ((Button)form.Controls.Find(accept ? "acceptButton" : "cancelButton", true)[0]).PerformClick();
                };
                form.Shown += (s, e) => timer.Start();
                Console.WriteLine("{0}: {1}", accept ? "Accept" : "Cancel", form.ShowDialog());
            }
        }
    }
}
