// Example host's libraries part (stands in for 017 knowledgeManager's main window and its library menu): names the
// engine's configuration as a library through "my configuration as library", imports that library into an empty
// engine after the comments form, then creates a baseline there and compares the engine with it after one change.
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Libraries;
using Cake.Engine;
using Cake.Engine.Enums;

namespace KnowledgeManagerExample
{
    public static class LibrariesExample
    {
        /// <summary>
        /// `libraries [screenshot.png]`
        /// </summary>
        public static int Run(string[] args)
        {
            string screenshot = args.Length > 1 ? args[1] : null;
            SessionEngine library = new SessionEngine();
            Term_Tag component = library.AddTerm_Tag("Component", library.NounType, 101);
            Term pump = library.AddTerm("pump", component);
            Term valve = library.AddTerm("valve", component);
            Term open = library.AddTerm("open", library.VerbType);
            library.AddRSHP(library.DomainArtifact, library.AddSemanticItem("part of", null), valve, pump);
            Pattern pattern = library.AddPattern("<component> shall open");
            pattern.AddSLOT(new Pattern_SLOT { TermTagRestriction = component });
            pattern.AddSLOT(new Pattern_SLOT { TermRestriction = open });
            DataStore libraryStore = new DataStore(library, null, null, null, DateTime.Now);

            using (MyConfigurationAsLibraryForm form = new MyConfigurationAsLibraryForm())
            {
                Console.WriteLine("MyConfigurationAsLibraryForm.Init: {0}", form.Init(libraryStore, true));
                form.StartPosition = FormStartPosition.CenterScreen;
                Timer timer = new Timer { Interval = 300 };
                int step = 0;
                timer.Tick += (s, e) =>
                {
                    if (step == 0)
                    {
                        form.Controls.Find("uriTextBox", true)[0].Text = "hydraulics";
                        form.Controls.Find("descriptionTextBox", true)[0].Text = "Pumps and valves";
                        ((ComboBox)form.Controls.Find("typeComboBox", true)[0]).SelectedValue = LibType.Definitions;
                        ((NumericUpDown)form.Controls.Find("versionNumericUpDown", true)[0]).Value = 2.5m;
                    }
                    else
                    {
                        timer.Stop();
                        Program.Screenshot(form, screenshot);
                        ((Button)form.Controls.Find("okButton", true)[0]).PerformClick();
                    }
                    step++;
                };
                timer.Start();
                Console.WriteLine("My configuration as library: {0}", form.ShowDialog());
            }
            LibDef definition = LibrariesRepository.GetLibraryDefinitionAIOrCreateItIfDoesNotExist(library, false);
            AI definitionAI = library.AIFromCode(definition.InternalCode);
            Console.WriteLine("Library definition: '{0}' {1} version {2} ('{3}'), stored as configuration '{4}' (type {5})",
                definition.Uri, definition.Type.GetLibTypeName(), definition.Version, definition.Description, definitionAI.Name, definitionAI.Type);
            Console.WriteLine("History: {0}", definition.History.First());

            SessionEngine engine = new SessionEngine();
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            string comments = null;
            using (LibraryCommentsForm form = new LibraryCommentsForm())
            {
                Console.WriteLine("LibraryCommentsForm.Init: {0}", form.Init(dataStore, definition));
                form.StartPosition = FormStartPosition.CenterScreen;
                Timer timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    Console.WriteLine("Comments form shows: '{0}', {1}, version {2}", form.Controls.Find("nameTextBox", true)[0].Text,
                        form.Controls.Find("typeTextBox", true)[0].Text, form.Controls.Find("versionTextBox", true)[0].Text);
                    form.Controls.Find("commentsTextBox", true)[0].Text = "  reviewed by ana  ";
                    ((Button)form.Controls.Find("closeButton", true)[0]).PerformClick();
                };
                timer.Start();
                Console.WriteLine("Comments form: {0}", form.ShowDialog());
                comments = form.Controls.Find("commentsTextBox", true)[0].Text.Trim();
            }

            int processed;
            string error;
            Stopwatch watch;
            bool imported = engine.ImportLibrary(library, true, definition.Type, definition.Uri, definition.Description, definition.Version, 1, comments, false,
                out processed, out error, out watch, true);
            Library entry = engine.Libraries.Values.Single();
            Console.WriteLine("Import into an empty engine: {0}, {1} terms taken; library '{2}' {3} version {4}, comments '{5}'",
                imported, processed, entry.LibUri, entry.Type, entry.Version, entry.Comments);
            Console.WriteLine("Engine now: terms {0}; patterns {1}; relationships {2}",
                string.Join(", ", engine.Terms.Values.Select(t => t.Name + " (" + t.Kind.Description + ")")),
                string.Join(", ", engine.Patterns.Values.Select(p => p.Description + " [" + p.Pattern_SLOTs.Count + " slots]")),
                engine.DomainArtifact.RSHPs.Count);

            Stopwatch total = new Stopwatch();
            Stopwatch metrics = new Stopwatch();
            int baselineId = 0;
            Console.WriteLine("Baseline created: {0} (code {1}, '{2}')", engine.CM_CreateBaseline("ana", "After import", false, false, ref total, ref metrics, ref baselineId, ref error),
                baselineId, engine.Baselines[baselineId].Identifier);
            Term changed = engine.Terms.Values.First(t => t.Name == "valve");
            changed.Kind = engine.Unclassified_NounType;
            CAKEEngine baselineEngine = null;
            ChangesOnCMElements changes = null;
            engine.CM_PrepareEngineFromBaselineId(baselineId, ref baselineEngine, ref error);
            engine.CM_GetDifferencesForCAKEElements(baselineEngine, engine.Baselines[baselineId], null, null, ref changes, ref error, null);
            foreach (ModifiedCMElement modified in changes.ModifiedTerms.Values)
            {
                Console.WriteLine("Changed since the baseline: '{0}' was {1}, is {2}", ((Term)modified.Element).Name,
                    ((Term)modified.ComparedElement).Kind.Description, ((Term)modified.Element).Kind.Description);
            }
            return 0;
        }
    }
}
