/*
 * A WinForms dialog that builds its checked list and OK and Cancel buttons in code. The engine
 * overload of Init wraps the engine in a new DataStore, adds the weight and result columns in
 * ViewResults mode, and fills the list with the semantic items of one type. OK gathers the checked
 * rows into SelectedSemantics, and Cancel leaves that set alone. The DataStore overload instead
 * removes the list and the buttons and puts the semantics editor in their place, so that form
 * never fills or sets SelectedSemantics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Domain.LightOntology.Semantics
{
    /// <summary>
    /// The engine's semantic items of one kind (clusters or relationship types), with check boxes: chosen (Choose:
    /// OK hands back SelectedSemantics) or shown with their results (ViewResults: weight, concrete and abstract results
    /// by item); or, Init with the data store only, edited in the semantics editor (the semantics screen).
    /// </summary>
    public class ClusterSelectorForm : KnowledgeManagerBaseForm
    {
        private readonly ListView semanticsList = new ListView();

        private readonly Button acceptButton = new Button { Text = "OK", Dock = DockStyle.Right };

        private readonly Button cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Right };

        /// <summary>
        /// Holds the same set passed to Init until OK replaces it with a new set; after Cancel it
        /// is still the caller's set, or null.
        /// </summary>
        private HashSet<SemanticItem> selectedSemantics;

        public ClusterSelectorForm()
        {
            semanticsList.Dock = DockStyle.Fill;
            semanticsList.View = View.Details;
            semanticsList.CheckBoxes = true;
            semanticsList.FullRowSelect = true;
            semanticsList.Columns.Add("Name", 250);

            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(acceptButton);
            buttons.Controls.Add(cancelButton);
            acceptButton.Click += AcceptButton_Click;
            // Cancel closes without touching the selected set.
            cancelButton.Click += (sender, e) => { DialogResult = DialogResult.Cancel; Close(); };

            Controls.Add(semanticsList);
            Controls.Add(buttons);
            Width = 500;
            Height = 450;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// The items checked when the dialog was accepted.
        /// </summary>
        public HashSet<SemanticItem> SelectedSemantics
        {
            get { return selectedSemantics; }
        }

        /// <summary>
        /// Edits the data store engine's items of the kind: the semantics editor in place of the list.
        /// </summary>
        public bool Init(DataStore dataStore, SemanticType semanticType)
        {
            // Only when the base Init succeeds are the list and the buttons removed for the
            // editor; the result returned is then the editor's own Init result.
            bool result = base.Init(dataStore);
            if (result)
            {
                Semantics editor = new Semantics { Dock = DockStyle.Fill };
                Controls.Clear();
                Controls.Add(editor);
                Width = 800;
                Height = 600;
                result = editor.Init(dataStore, semanticType);
            }
            return result;
        }

        public bool Init(CAKEEngine engine, SemanticType semanticType, EnumThesaurusSelector enumTS, Dictionary<SemanticItem, int> weights,
            Dictionary<SemanticItem, int> concreteResults, Dictionary<SemanticItem, int> abstractResults, HashSet<SemanticItem> selectedSemantics, bool threeState)
        {
            // Semantic items are read through this new DataStore, built around the given engine.
            bool result = base.Init(new DataStore(engine, null, null, null, DateTime.Now));
            if (result)
            {
                this.selectedSemantics = selectedSemantics;
                // Only ViewResults mode adds the three result columns; otherwise only the name
                // column is shown.
                if (enumTS == EnumThesaurusSelector.ViewResults)
                {
                    semanticsList.Columns.Add("Weight", 80);
                    semanticsList.Columns.Add("Concrete", 80);
                    semanticsList.Columns.Add("Abstract", 80);
                }
                Fill(semanticType, weights, concreteResults, abstractResults, selectedSemantics);
            }
            return result;
        }

        private void Fill(SemanticType semanticType, Dictionary<SemanticItem, int> weights, Dictionary<SemanticItem, int> concreteResults,
            Dictionary<SemanticItem, int> abstractResults, HashSet<SemanticItem> selected)
        {
            semanticsList.BeginUpdate();
            semanticsList.Items.Clear();
            // Only items of the requested type are listed, in name order. An item is checked when
            // it is in the selected set, and with no set nothing is checked.
            foreach (SemanticItem item in dataStore.Engine.Semantics.Values.Where(s => s.Type == semanticType).OrderBy(s => s.Name))
            {
                ListViewItem row = semanticsList.Items.Add(item.Name);
                row.Tag = item;
                row.Checked = selected != null && selected.Contains(item);
                // The three result cells are added only when weights are given; the concrete and
                // abstract results may still be null.
                if (weights != null)
                {
                    row.SubItems.Add(Result(weights, item));
                    row.SubItems.Add(Result(concreteResults, item));
                    row.SubItems.Add(Result(abstractResults, item));
                }
            }
            semanticsList.EndUpdate();
        }

        private static string Result(Dictionary<SemanticItem, int> results, SemanticItem item)
        {
            int value;
            // A missing dictionary or a missing item gives an empty cell. For example, weights
            // holding only A at 3 show "3" for A and nothing for B.
            return results != null && results.TryGetValue(item, out value) ? value.ToString() : string.Empty;
        }

        private void AcceptButton_Click(object sender, EventArgs e)
        {
            // Builds a new set from the Tag of each checked row, replacing the reference held from
            // Init.
            selectedSemantics = new HashSet<SemanticItem>(semanticsList.CheckedItems.Cast<ListViewItem>().Select(row => (SemanticItem)row.Tag));
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
