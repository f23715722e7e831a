// Example host's copy-database part (stands in for 017 knowledgeManager's main window running the copy wizard, whose
// step 3, Program's connection form, is WPF and does not run under Mono): the wizard's WinForms steps 1 and 2 driven
// (a partial copy; a word type and a pattern picked, with the word type's terms), the picked entities copied into an
// empty engine as step 3 copies them, then a complete copy into another empty engine with its configuration's word
// types rebuilt.
using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Configuration.Configuration.CopyDatabase;
using Cake.Engine;
using Cake.Indexer;

namespace KnowledgeManagerExample
{
    public static class CopyDatabaseExample
    {
        /// <summary>
        /// `copy-database [screenshot.png]`
        /// </summary>
        public static int Run(string[] args)
        {
            string screenshot = args.Length > 1 ? args[1] : null;
            SessionEngine source = new SessionEngine();
            Term_Tag component = source.AddTerm_Tag("Component", source.NounType, 101);
            source.AddTerm("pump", component);
            source.AddTerm("valve", component);
            Term_Tag action = source.AddTerm_Tag("Action", source.VerbType, 102);
            source.AddTerm("open", action);
            Pattern pattern = source.AddPattern("<component> shall <action>");
            pattern.AddSLOT(new Pattern_SLOT { TermTagRestriction = component });
            pattern.AddSLOT(new Pattern_SLOT { TermTagRestriction = action });
            IndexerConfiguration configuration = new IndexerConfiguration(source) { Name = "components", Term_Tag_ToConnectNouns = action.InternalCode };
            configuration.ClassifiableTags.Clear();
            configuration.ClassifiableTags.Add(action.InternalCode);
            configuration.Save();
            DataStore dataStore = new DataStore(source, null, null, null, DateTime.Now);

            using (Step1_CopyOption step1 = new Step1_CopyOption())
            {
                step1.Init(dataStore, true, false);
                Drive(step1, () => ((RadioButton)step1.Controls.Find("partialRadioButton", true)[0]).Checked = true, null);
                Console.WriteLine("Step 1: {0}, complete copy {1}, database cleared {2}", step1.DialogResult, step1.Complete, step1.DatabaseCleared);
            }

            CopyPartialEntities picked;
            using (Step2_SelectivePartialCopyForm step2 = new Step2_SelectivePartialCopyForm())
            {
                step2.Init(dataStore, null);
                Drive(step2, () =>
                {
                    CheckedListBox types = (CheckedListBox)step2.Controls.Find("Term types", true)[0];
                    types.SetItemChecked(types.Items.IndexOf(component), true);
                    ((CheckedListBox)step2.Controls.Find("Patterns", true)[0]).SetItemChecked(0, true);
                    ((CheckBox)step2.Controls.Find("IncludedTermsFromTermTags", true)[0]).Checked = true;
                }, screenshot);
                picked = step2.InformationCopyEntities;
                Console.WriteLine("Step 2: {0}, picked: {1}; {2}", step2.DialogResult,
                    string.Join(", ", picked.SelectedTerm_Tags.Select(t => t.Description).Concat(picked.SelectedPatterns.Select(p => p.Description))),
                    picked.IncludedTermsFromTermTags ? "with the terms of the word types" : "alone");
            }

            CAKEEngine partialTarget = new SessionEngine();
            NotOntologySourceAndTargetCorrespondence correspondence = new NotOntologySourceAndTargetCorrespondence();
            ThingsToCopy things = new ThingsToCopy(picked.SelectedTerms, picked.SelectedTerm_Tags, picked.SelectedClusters, picked.SelectedRelationshipTypes,
                picked.SelectedPatterns, picked.SelectedPatternGroups, picked.SelectedTokenizationRules, picked.SelectedAffixes, picked.SelectedNormalizationRules,
                picked.SelectedDisambiguationRules, picked.SelectedBigrams, picked.SelectedIndexingConfigurations, picked.SelectedRetrievalConfigurations,
                picked.SelectedTermSuggestions, picked.SelectedRSHPSuggestions, picked.SelectedPatternSuggestions, picked.SelectedClassificationClusters,
                picked.SelectedOrganizationalViewRSHPs, picked.SelectedPBSViewRSHPs, picked.SelectedHumanAssymetricalSemanticViewRSHPs, picked.SelectedArtifactTypes)
            { IncludedTermsFromTermTags = picked.IncludedTermsFromTermTags };
            Console.WriteLine("Partial copy: {0}", source.CopyEntities(ref partialTarget, CopyEntitiesMode.copyCompleteDontDeleteOtherDatabase, things, ref correspondence));
            Console.WriteLine("  copied: {0}", string.Join("; ", partialTarget.VerboseOfCopyToProcess));

            CAKEEngine completeTarget = new SessionEngine();
            correspondence = new NotOntologySourceAndTargetCorrespondence();
            Console.WriteLine("Complete copy: {0}", source.CopyTo_CompleteV18(completeTarget, true, true, ref correspondence));
            IndexerConfiguration.RebuildReferencesAfterCopy(completeTarget, correspondence.TermTagsCorrespondence, correspondence.AIsCorrespondence.Values.ToList());
            Console.WriteLine("  terms: {0}", string.Join(", ", completeTarget.Terms.Values.Select(t => t.Name + "/" + t.Kind.Description)));
            Console.WriteLine("  patterns: {0}", string.Join(", ", completeTarget.Patterns.Values.Select(p => p.Description)));
            int code;
            IndexerConfiguration copied = IndexerConfiguration.Load(completeTarget, correspondence.AIsCorrespondence.Values.Single().InternalCode, out code);
            Console.WriteLine("  configuration '{0}': classifiable word type {1} (source's code {2}, target's 'Action' {3})", copied.Name,
                copied.ClassifiableTags.Single(), action.InternalCode, completeTarget.Term_Tags.Values.Single(t => t.Description == "Action").InternalCode);
            return 0;
        }

        /// <summary>
        /// Shows the step, makes the choices, takes the screenshot if one is asked and presses Next.
        /// </summary>
        private static void Drive(Form step, Action choose, string screenshot)
        {
            Timer timer = new Timer { Interval = 400 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                choose();
                Application.DoEvents();
                Program.Screenshot(step, screenshot);
                ((Button)step.Controls.Find("nextButton", true)[0]).PerformClick();
            };
            timer.Start();
            step.ShowDialog();
        }
    }
}
