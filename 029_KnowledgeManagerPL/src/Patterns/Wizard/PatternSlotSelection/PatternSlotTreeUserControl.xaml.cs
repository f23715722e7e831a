#region Using Directives

using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using KnowledgeManager.PL.Properties;
using Cake.Utilities;
using Cake.DomainReuser.BLL;

#endregion Using Directives

namespace KnowledgeManager.PL.Patterns.Wizard.PatternSlotSelection
{
    /// <summary>
    /// Interaction logic for PatternSlotTreeUserControl.xaml
    /// </summary>
    public partial class PatternSlotTreeUserControl : System.Windows.Controls.UserControl
    {
        #region Events

        /// <summary>
        /// Event handler for when a user double clicks on the pattern slot tree.
        /// </summary>

        public event MouseButtonEventHandler TreeViewMouseDoubleClick;

        /// <summary>
        /// Event handler for when a user hits the enter key while focused on the slot tree.
        /// </summary>
        public event KeyEventHandler TreeViewEnterKey;

        #endregion Events

        #region Properties and Fields

        /// <summary>
        /// Talks to the program Data.
        /// </summary>
        private DataStore dataStore;

        /// <summary>
        /// List of pattern slots which the tree will contain (all possible slots a user can select).
        /// </summary>
        private List<SlotRestrictionSetup> slots;

        /// <summary>
        /// The currently edited metaproperty.
        /// </summary>
        private SlotRestrictionSetup_MetapropertyInfo editingMetaproperty;

        /// <summary>
        /// Exposes the inner tree view so owners can reach it directly, for example to attach
        /// events.
        /// </summary>
        public PatternSlotTreeViewUserControl PatternSlotTree1Property => PatternSlotTree1;
        #endregion Properties and Fields

        #region Construction and Finalization

        /// <summary>
        /// Constructor.
        /// </summary>
        public PatternSlotTreeUserControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes this object with the minimum requirements to operation.
        /// </summary>
        /// <param name="dataStore"> The main data store object for the application.</param>
        public void Init(DataStore dataStore)
        {
            List<SlotRestrictionSetup> slots = new List<SlotRestrictionSetup>();
            // The parameterless setup gives an empty slot list, an empty pattern name, no
            // metaproperty and single selection.
            this.Init(dataStore, string.Empty, slots, null, false);
        }

        /// <summary>
        /// Initializes this object with the minimum requirements to operation.
        /// <param name="dataStore">the main data store object for the application.</param>
        /// <param name="patternName">The name of the pattern the slots belong too.</param>
        /// <param name="slots">List of slots the user can select from.</param>
        /// <param name="editingMetaproperty">The currently edited metaproperty.</param>
        /// <param name="isMultiSelection">Tells us if we are multiselecting a slot or not.</param>
        /// </summary>
        public void Init(DataStore dataStore, string patternName, List<SlotRestrictionSetup> slots, SlotRestrictionSetup_MetapropertyInfo editingMetaproperty, bool isMultiSelection)
        {
            this.dataStore = dataStore;
            // The list is stored by reference, so later changes the caller makes to it are seen
            // here too.
            this.slots = slots;
            this.editingMetaproperty = editingMetaproperty;
            ChangeDomainOrSystem();
            // Headers are set before the inner tree is initialised, so they show even if the
            // tree's Init throws.
            this.PatternSlotTree1.Init(dataStore, patternName, slots, editingMetaproperty, isMultiSelection);

        }

        /// <summary>
        /// Sets the group box headers for the current domain.
        /// </summary>
        internal void ChangeDomainOrSystem()
        {
            this.slotsGroupBox.Header = string.Format(StringFormatter.GetInstance(), PatternSlotSelectionResources.SlotGroupBox_HeaderFormat, Properties.Resources.InferenceRule);
            this.slotFiltersGroupBox.Header = string.Format(StringFormatter.GetInstance(), PatternSlotSelectionResources.SlotFilterGroupBox_HeaderFormat, Properties.Resources.InferenceRule);
        }

        #endregion Construction and Finalization

        #region Methods

        #region Public Functions

        /// <summary>
        /// Gets the currently selected slot.
        /// </summary>
        public SlotRestrictionSetup GetSelectedPatternSlot()
        {
          
            return this.PatternSlotTree1.GetSelectedPatternSlot();
        }

        /// <summary>
        /// Gets the currently selected slot and its ancestors.
        /// </summary>
        public List<SlotRestrictionSetup> GetSelectedPatternSlotPath()
        {
          

            return this.PatternSlotTree1.GetSelectedPatternSlotPath();
        }

        /// <summary>
        /// Gets all the selected Slots.
        /// </summary>
        public List<SlotRestrictionSetup> GetSelectedPatternSlots()
        {
            return this.PatternSlotTree1.GetSelectedPatternSlots();
        }
        #endregion Public Functions

        #region Internal Functions

        /// <summary>
        /// Performs the search logic.
        /// </summary>
        private bool Search()
        {
            // The Boolean result of the search is ignored by both callers in this control.
            return this.PatternSlotTree1.DoSearch(this.SlotTextBox.Text);
        }

        /// <summary>
        /// Sets the inspector tree to show the currently selected slot passed by the path.
        /// </summary>
        /// <param name="pathIdToSelected"> the List with PAths</param>
        public void SetSelectedSlotByPath(List<int> pathIdToSelected)
        {
            this.PatternSlotTree1.SetSelectedSlotByPath(pathIdToSelected);
        }

        /// <summary>
        /// Sets the text of the slot filter box.
        /// </summary>
        /// <param name="slotText">The text to show.</param>
        internal void SetSlotText(string slotText)
        {
            this.SlotTextBox.Text = slotText;
        }

        #endregion Internal Functions

        #endregion Methods

        #region Event Handlers

        /// <summary>
        /// Event handler for when a user clicks the find slot button.
        /// </summary>
        private void filterSlotButton_Click(object sender, RoutedEventArgs e)
        {
            this.Search();
        }

        /// <summary>
        /// Event handler for when a user releases a key press on the slot text box.
        /// </summary>
        private void SlotTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // if they hit that enter key
            if (e.Key == Key.Return)
            {
                this.Search();
                // Marking Enter as handled keeps it from bubbling further up after it has run the
                // filter.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Event handler for when a key is released and the focus is on the pattern slot tree user control.
        /// </summary>
        private void PatternSlotTree1_KeyUp(object sender, KeyEventArgs e)
        {
            // if they hit the enter key fire off a key up event
            if (e.Key == Key.Return)
            {
                // Enter on the tree is passed up as TreeViewEnterKey, which the owning window can
                // handle to accept the selection. It is marked handled so the key is not processed
                // twice further up.
                this.TreeViewEnterKey?.Invoke(this, e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Event handler for when a user double clicks on the pattern slot tree user control.
        /// </summary>
        private void PatternSlotTree1_TreeViewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicks are passed on with this control as the sender rather than the inner
            // tree view.
            this.TreeViewMouseDoubleClick?.Invoke(this,e);
        }

        #endregion Event Handlers
    }
}
