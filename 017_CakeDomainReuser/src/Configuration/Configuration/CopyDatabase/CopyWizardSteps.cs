using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Configuration.Configuration.CopyDatabase
{
    /// <summary>
    /// The copy wizard's steps, as the controller shows them. Each step closes with OK (Next), Retry (Back) or Cancel.
    /// </summary>
    public class CopyWizardStepForm : KnowledgeManagerBaseForm
    {
        protected readonly FlowLayoutPanel content = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true, WrapContents = false };

        public CopyWizardStepForm(string title, bool withBack)
        {
            Text = title;
            Width = 520;
            Height = 480;
            StartPosition = FormStartPosition.CenterScreen;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button nextButton = new Button { Name = "nextButton", Text = "Next >", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(nextButton);
            if (withBack)
            {
                buttons.Controls.Add(new Button { Name = "backButton", Text = "< Back", DialogResult = DialogResult.Retry });
            }
            AcceptButton = nextButton;
            CancelButton = cancelButton;
            Controls.Add(content);
            Controls.Add(buttons);
        }

        protected CheckBox AddCheckBox(string name, string text, bool value)
        {
            CheckBox box = new CheckBox { Name = name, Text = text, Checked = value, AutoSize = true };
            content.Controls.Add(box);
            return box;
        }
    }

    /// <summary>
    /// Step 1: a complete or a partial copy, and whether the target database is cleared first.
    /// </summary>
    public class Step1_CopyOption : CopyWizardStepForm
    {
        private readonly RadioButton completeRadioButton = new RadioButton { Name = "completeRadioButton", Text = "Complete copy", AutoSize = true };
        private readonly RadioButton partialRadioButton = new RadioButton { Name = "partialRadioButton", Text = "Partial copy (the entities picked)", AutoSize = true };
        private readonly CheckBox databaseClearedCheckBox;

        public Step1_CopyOption() : base("Copy database: copy option", false)
        {
            content.Controls.Add(completeRadioButton);
            content.Controls.Add(partialRadioButton);
            databaseClearedCheckBox = AddCheckBox("databaseClearedCheckBox", "The target database is cleared", false);
        }

        public void Init(DataStore dataStore, bool complete, bool databaseCleared)
        {
            Init(dataStore);
            completeRadioButton.Checked = complete;
            partialRadioButton.Checked = !complete;
            databaseClearedCheckBox.Checked = databaseCleared;
        }

        public bool Complete
        {
            get { return completeRadioButton.Checked; }
        }

        public bool DatabaseCleared
        {
            get { return databaseClearedCheckBox.Checked; }
        }
    }

    /// <summary>
    /// The older step 2: a yes/no per kind of knowledge (the options of CopyPartial).
    /// </summary>
    public class Step2_OptionCopyPartial : CopyWizardStepForm
    {
        public Step2_OptionCopyPartial() : base("Copy database: what to copy", true)
        {
            foreach (PropertyInfo option in typeof(CopyPartial).GetProperties())
            {
                AddCheckBox(option.Name, option.Name, false);
            }
        }

        public CopyPartial InformationCopyPartial
        {
            get
            {
                CopyPartial options = new CopyPartial();
                foreach (PropertyInfo option in typeof(CopyPartial).GetProperties())
                {
                    option.SetValue(options, ((CheckBox)content.Controls[option.Name]).Checked, null);
                }
                return options;
            }
        }
    }

    /// <summary>
    /// Step 2: the engine's word types, terms, clusters, relationship types, patterns and stored configurations
    /// to copy, and how far the copy reaches from them.
    /// </summary>
    public class Step2_SelectivePartialCopyForm : CopyWizardStepForm
    {
        private readonly Dictionary<string, CheckedListBox> lists = new Dictionary<string, CheckedListBox>();
        private readonly Dictionary<string, CheckBox> flags = new Dictionary<string, CheckBox>();

        public Step2_SelectivePartialCopyForm() : base("Copy database: entities to copy", true)
        {
        }

        public void Init(DataStore dataStore, CopyPartialEntities previous)
        {
            Init(dataStore);
            previous = previous ?? new CopyPartialEntities();
            CAKEEngine engine = dataStore.Engine;
            AddList("Term types", engine.Term_Tags.Values, t => t.Description, previous.SelectedTerm_Tags);
            AddList("Terms", engine.Terms.Values, t => t.Name, previous.SelectedTerms);
            AddList("Clusters", engine.Semantics.Values, s => s.Name, previous.SelectedClusters);
            AddList("Relationship types", engine.TermRelations.Select(r => r.Item3).Where(s => s != null).Distinct(), s => s.Name, previous.SelectedRelationshipTypes);
            AddList("Patterns", engine.Patterns.Values, p => p.Description, previous.SelectedPatterns);
            AddList("Indexing configurations", engine.AIs.Values.Where(a => a.Type == Cake.Engine.Enums.ConfigurationType.Indexer), a => a.Name, previous.SelectedIndexingConfigurations);
            AddList("Retrieval configurations", engine.AIs.Values.Where(a => a.Type == Cake.Engine.Enums.ConfigurationType.Retrieval), a => a.Name, previous.SelectedRetrievalConfigurations);
            foreach (PropertyInfo flag in typeof(CopyPartialEntities).GetProperties().Where(p => p.PropertyType == typeof(bool)))
            {
                flags[flag.Name] = AddCheckBox(flag.Name, flag.Name, (bool)flag.GetValue(previous, null));
            }
        }

        private void AddList<T>(string title, IEnumerable<T> items, Func<T, string> text, List<T> selected)
        {
            content.Controls.Add(new Label { Text = title, AutoSize = true });
            CheckedListBox list = new CheckedListBox { Name = title, Width = 460, Height = 90, CheckOnClick = true };
            list.Format += (s, e) => e.Value = text((T)e.ListItem);
            foreach (T item in items)
            {
                list.Items.Add(item, selected.Contains(item));
            }
            lists[title] = list;
            content.Controls.Add(list);
        }

        private List<T> Checked<T>(string title)
        {
            return lists[title].CheckedItems.Cast<T>().ToList();
        }

        public CopyPartialEntities InformationCopyEntities
        {
            get
            {
                CopyPartialEntities entities = new CopyPartialEntities
                {
                    SelectedTerm_Tags = Checked<Term_Tag>("Term types"),
                    SelectedTerms = Checked<Term>("Terms"),
                    SelectedClusters = Checked<SemanticItem>("Clusters"),
                    SelectedRelationshipTypes = Checked<SemanticItem>("Relationship types"),
                    SelectedPatterns = Checked<Pattern>("Patterns"),
                    SelectedIndexingConfigurations = Checked<AI>("Indexing configurations"),
                    SelectedRetrievalConfigurations = Checked<AI>("Retrieval configurations")
                };
                foreach (KeyValuePair<string, CheckBox> flag in flags)
                {
                    typeof(CopyPartialEntities).GetProperty(flag.Key).SetValue(entities, flag.Value.Checked, null);
                }
                return entities;
            }
        }
    }
}
