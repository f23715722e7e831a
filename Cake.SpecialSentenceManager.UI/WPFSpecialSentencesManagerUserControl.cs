/*
 * A WPF control that lists the engine's live special sentences, sorted by type and then text, and
 * offers a type box and a text box for adding one. Init stores the indexer, hides the add row when
 * readOnly is set, and loads the list. After a successful insert through SpecialSentencesBl, the
 * text box is cleared and both the list and the type choices are rebuilt from the engine.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.SpecialSentenceManager.UI.Bll;
using Core.Enums;

namespace Cake.SpecialSentenceManager.UI
{
    /// <summary>
    /// The special sentences of the indexer's engine, by type: a new sentence is added under the type picked (not
    /// when read only), and the indexer then reads its indexable patterns again.
    /// </summary>
    public class WPFSpecialSentencesManagerUserControl : UserControl
    {
        private readonly ListView sentencesListView;
        /// <summary>
        /// The box is editable so any integer can be typed. AddSentence parses its Text, not the
        /// selected item.
        /// </summary>
        private readonly ComboBox typeComboBox = new ComboBox { IsEditable = true, MinWidth = 80, Margin = new Thickness(0, 0, 4, 0) };
        private readonly TextBox sentenceTextBox = new TextBox();
        private readonly DockPanel addPanel = new DockPanel { Margin = new Thickness(0, 0, 0, 8) };
        private Indexer.Indexer indexer;

        public WPFSpecialSentencesManagerUserControl()
        {
            GridView gridView = new GridView();
            // The bindings read TypeId and Sentence from the Special_Sentence objects added as
            // list items.
            gridView.Columns.Add(new GridViewColumn { Header = "Type", DisplayMemberBinding = new Binding("TypeId") });
            gridView.Columns.Add(new GridViewColumn { Header = "Sentence", DisplayMemberBinding = new Binding("Sentence"), Width = 400 });
            sentencesListView = new ListView { View = gridView };
            Button add = new Button { Content = "Add", MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
            // Clicks before Init do nothing, because AddSentence returns while indexer is null.
            add.Click += (s, e) => AddSentence();
            DockPanel.SetDock(typeComboBox, Dock.Left);
            DockPanel.SetDock(add, Dock.Right);
            addPanel.Children.Add(typeComboBox);
            addPanel.Children.Add(add);
            // Added last, so it fills the space between the docked type box and button.
            addPanel.Children.Add(sentenceTextBox);
            DockPanel panel = new DockPanel { Margin = new Thickness(8) };
            DockPanel.SetDock(addPanel, Dock.Top);
            panel.Children.Add(addPanel);
            // As the last child, the list fills everything below the add panel.
            panel.Children.Add(sentencesListView);
            Content = panel;
        }

        public void Init(Indexer.Indexer indexer, RQSApp app, bool readOnly)
        {
            this.indexer = indexer;
            // Read-only only hides the add row; the list still loads.
            addPanel.Visibility = readOnly ? Visibility.Collapsed : Visibility.Visible;
            LoadSentences();
        }

        private void LoadSentences()
        {
            // Both lists are cleared first, so with no indexer the control shows nothing.
            sentencesListView.Items.Clear();
            typeComboBox.Items.Clear();
            if (indexer == null)
            {
                return;
            }
            // Deleted and REMOVED sentences are hidden, and sorting by TypeId first groups the
            // list by type.
            Special_Sentence[] sentences = indexer.Engine.SpecialSentences.Values.Where(sentence => sentence.State != CAKEElementState.Deleted && sentence.State != CAKEElementState.REMOVED)
                .OrderBy(sentence => sentence.TypeId).ThenBy(sentence => sentence.Sentence).ToArray();
            foreach (Special_Sentence sentence in sentences)
            {
                sentencesListView.Items.Add(sentence);
            }
            // The choices come from existing sentences, so a type with no sentences is not
            // offered, though it can still be typed.
            foreach (int typeId in sentences.Select(sentence => sentence.TypeId).Distinct())
            {
                typeComboBox.Items.Add(typeId);
            }
        }

        private void AddSentence()
        {
            int typeId;
            // A type that is not an integer, such as "abc" or an empty box, cancels the add
            // without a message.
            if (indexer == null || !int.TryParse(typeComboBox.Text, out typeId))
            {
                return;
            }
            // If the insert returns false, the typed text stays in the box and the list is not
            // reloaded.
            if (new SpecialSentencesBl(indexer).InsertSpecialSentence(sentenceTextBox.Text, typeId, false, true))
            {
                sentenceTextBox.Clear();
                LoadSentences();
            }
        }
    }
}
