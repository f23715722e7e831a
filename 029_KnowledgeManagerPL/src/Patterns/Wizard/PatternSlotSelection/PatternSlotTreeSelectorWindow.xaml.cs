/*
 * Lets the user pick one or more pattern slots from a tree and hands the choice back through the
 * dialog result and the public properties. The caller constructs the window, then calls the public
 * Init with the data store, pattern name, slot list and metaproperty. Init stores these in fields
 * and loads the tree control using the sub-pattern name of the first slot. The OK button,
 * double-click and Enter-key handlers all run Accept, which rejects an empty selection or one that
 * contains a slot with a sub-pattern. For a list-of-slots metaproperty, Accept asks for a position
 * in a second dialog and adds every selected slot at that position to the metaproperty's list
 * before closing with a true result.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Linq;
using KnowledgeManager.PL.Properties;
using Cake.Utilities;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Patterns.MetaProperties;

#endregion Using Directives

namespace KnowledgeManager.PL.Patterns.Wizard.PatternSlotSelection
{
    /// <summary>
    /// Interaction logic for PatternSlotTreeSelectorWindow.xaml
    /// </summary>
    public partial class PatternSlotTreeSelectorWindow : Window
    {
        #region Class Variable Declarations

        /// <summary>
        /// The data shore just feeds data.
        /// </summary>
        protected DataStore dataStore;

        /// <summary>
        /// Pattern Slot to create bassed on seleceted pattern.
        /// </summary>
        private SlotRestrictionSetup patternSlot = null;

        /// <summary>
        /// Pattern Slots to create bassed on seleceted pattern.
        /// </summary>
        private List<SlotRestrictionSetup> patternSlotsForListOfSlots = null;

        /// <summary>
        /// MetaProperty try to add selected pattern.
        /// </summary>
        private SlotRestrictionSetup_MetapropertyInfo editingMetaproperty = null;

        /// <summary>
        /// Tells us if this is a repetitive slot.
        /// </summary>
        private bool isRepetitiveSlot;

        /// <summary>
        /// ALL Slots in Pattern.
        /// </summary>
        private List<SlotRestrictionSetup> patternSlots = null;

        /// <summary>
        /// Insert or add.
        /// </summary>
        private bool isInsert;

        /// <summary>
        /// If listOfSlots is true or false.
        /// </summary>
        private bool islistOfSlots;

        /// <summary>
        /// Position chosen in the position dialog. It is written only when that dialog returns OK,
        /// and Accept then stamps it on every slot it adds.
        /// </summary>
        private byte position;

        /// <summary>
        /// Current SLOT path.
        /// </summary>
        private string currentPath;

        #endregion Class Variable Declarations

        #region Properties

        /// <summary>
        /// MetaProperty try to add selected pattern.
        /// </summary>
        public SlotRestrictionSetup_MetapropertyInfo EditingMetaproperty
        {
            get
            {
                // Read this back after the dialog closes: in list-of-slots mode Accept creates a
                // new instance when none was passed to Init, so the returned object can differ
                // from the one supplied.
                return editingMetaproperty;
            }

            set
            {
                editingMetaproperty = value;
            }
        }

        /// <summary>
        /// Pattern Slots to create bassed on seleceted pattern.
        /// </summary>
        public List<SlotRestrictionSetup> PatternSlotsForListOfSlots
        {
            get
            {
                // Accept replaces this with a fresh copy of the selection whenever at least one
                // slot is selected. That happens before the sub-pattern check, so the list can
                // hold a selection that Accept then rejected.
                return patternSlotsForListOfSlots;
            }

            set
            {
                patternSlotsForListOfSlots = value;
            }
        }

        /// <summary>
        /// Read-only; set only by the public Init and copied into each entry Accept adds.
        /// </summary>
        public bool IsRepetitiveSlot
        {
            get { return isRepetitiveSlot; }
        }

        #endregion Properties

        #region Methods

        #region Public Functions

        /// <summary>
        /// Gets the currently selected slot.
        /// </summary>
        public SlotRestrictionSetup GetSelectedPatternSlot()
        {
            return PatternSlotTree1.GetSelectedPatternSlot();
        }

        /// <summary>
        /// Gets the currently selected slot and its ancestors.
        /// </summary>
        public List<SlotRestrictionSetup> GetSelectedPatternSlotPath()
        {
            return PatternSlotTree1.GetSelectedPatternSlotPath();
        }

        /// <summary>
        /// Gets all the selected Slots.
        /// </summary>
        public List<SlotRestrictionSetup> GetSelectedPatternSlots()
        {
            return PatternSlotTree1.GetSelectedPatternSlots();
        }

        #endregion Public Functions

        #endregion Methods

        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public PatternSlotTreeSelectorWindow()
        {
            // The slot tree and other named controls exist only after this call, so every later
            // step that touches them must come after it.
            this.InitializeComponent();
            this.ChangeDomainOrSystem();
        }

        /// <summary>
        /// Talks to the program Data.
        /// </summary>
        /// <param name="dataStore">The main data store object for the application.</param>
        private bool Init(DataStore dataStore)
        {
            // On a null data store this returns false and no field is set, so the public Init then
            // skips all of its setup, including loading the tree.
            bool result = false;
            if (dataStore != null)
            {
                this.dataStore = dataStore;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Talks to the program Data.
        /// </summary>
        public bool Init(DataStore dataStore, string patternName, SlotRestrictionSetup slot, List<SlotRestrictionSetup> patternSlots, SlotRestrictionSetup_MetapropertyInfo metaproperty, bool isInsert, bool islistOfSlots, bool isRepetitive)
        {
            bool result = this.Init(dataStore);
            if (result)
            {
                this.isInsert = isInsert;
                this.islistOfSlots = islistOfSlots;
                this.isRepetitiveSlot = isRepetitive;
                this.patternSlot = slot;
                this.patternSlots = patternSlots;
                this.editingMetaproperty = metaproperty;
                // Stays as the no-name resource when no slots are passed in, and the tree is still
                // loaded with that name.
                string subPatternName = Properties.Resources.No_Name;
                if (patternSlots != null && patternSlots.Count > 0)
                {
                    // The first slot in the list replaces the slot argument just stored, so the
                    // list wins whenever it is non-empty.
                    this.patternSlot = patternSlots.First();
                    // Formatting is applied only when the marker text is absent, so a name that
                    // has already been formatted is not wrapped a second time.
                    if (!patternName.Contains(Properties.Resources.ContainsFormattedPattern))
                    {
                        patternName = string.Format(StringFormatter.GetInstance(),
                            Properties.Resources.FormmattedPattern, patternName);
                    }
                    if (patternSlot.SubPattern != null)
                    {
                        subPatternName = patternSlot.SubPattern.Description.GetFormattedPattern();
                    }
                    else
                    {
                        subPatternName = Properties.Resources.No_Name;
                    }
                    this.currentPath = patternName;
                    if (isInsert)
                    {
                        // In insert mode the filter text box is pre-filled with the formatted text
                        // of the slot argument, not the first slot of the list.
                        PatternSlotTree1.SetSlotText(slot.GetFormattedString());
                    }
                }
                // The tree is loaded with the sub-pattern name, not patternName, and with
                // islistOfSlots as its multi-selection flag.
                this.LoadSlotsFromPattern(subPatternName);
            }
            return result;
        }

        #endregion Construction

        #region Event Handlers

        /// <summary>
        /// Accepts the current selections.
        /// </summary>
        private void Accept()
        {
            bool add = false;

            try
            {

                // Always true, so the body always runs.
                if (this.ValidateChildren())
                {
                    this.Cursor = Cursors.Wait;
                    List<SlotRestrictionSetup> _patternSlotsForListOfSlots = PatternSlotTree1.GetSelectedPatternSlots();
                    if (_patternSlotsForListOfSlots.Count == 0)
                    {
                        System.Windows.MessageBox.Show(this, Properties.Resources.NO_SLOT_SELECTED, WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                    else if (_patternSlotsForListOfSlots.Count > 0)
                    {
                        this.patternSlotsForListOfSlots = new List<SlotRestrictionSetup>();
                        this.patternSlotsForListOfSlots.AddRange(_patternSlotsForListOfSlots);
                        // Accepts only when none of the selected slots carries a sub-pattern. For
                        // example, selecting two plain slots passes, but if either has a
                        // sub-pattern the information message below is shown and the dialog stays
                        // open.
                        if (!(patternSlotsForListOfSlots.Cast<SlotRestrictionSetup>().Where(srs => srs.SubPattern != null).Count() > 0) &&
                            patternSlotsForListOfSlots != null && patternSlotsForListOfSlots.Count > 0)
                        {
                            if (islistOfSlots)
                            {
                                if (editingMetaproperty == null)
                                {
                                    editingMetaproperty = new SlotRestrictionSetup_MetapropertyInfo();
                                }
                                if (editingMetaproperty?.VALUE_As_Pattern_SLOT_List == null)
                                {
                                    editingMetaproperty.VALUE_As_Pattern_SLOT_List = new List<SlotRestrictionSetup_AndPosition>();
                                }
                                // One position is asked for, based on the first selected slot, and
                                // it is reused for every selected slot. Cancelling that dialog
                                // leaves add false, so nothing is added and the window stays open.
                                add = GetPositionFromSlot(editingMetaproperty, patternSlotsForListOfSlots.FirstOrDefault());
                                if (add)
                                {
                                    foreach (SlotRestrictionSetup srs in patternSlotsForListOfSlots)
                                    {
                                        editingMetaproperty.VALUE_As_Pattern_SLOT_List.Add(new SlotRestrictionSetup_AndPosition(srs, position,isRepetitiveSlot));
                                    }
                                    // OrderBy is a stable sort, so slots sharing a position keep
                                    // their insertion order. For example, existing positions [1,
                                    // 5] plus slots A and B at position 3 give 1, A, B, 5.
                                    editingMetaproperty.VALUE_As_Pattern_SLOT_List = editingMetaproperty.VALUE_As_Pattern_SLOT_List.OrderBy(p=>p.Position).ToList();
                                }

                            }
                            else
                            {
                                // Outside list-of-slots mode nothing is written to the
                                // metaproperty; the caller reads the selection from
                                // PatternSlotsForListOfSlots.
                                add = true;
                            }
                        }
                        else
                        {
                            string infoLabel = null;
                            infoLabel = Properties.Resources.MUST_BE_SELECT_PATTERN_SLOT_IN_PATTERN;
                            // The message template is filled with the inference-rule resource
                            // text.
                            infoLabel = string.Format(StringFormatter.GetInstance(), infoLabel, Properties.Resources.InferenceRule);
                            MessageBox.Show(this, infoLabel, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                            add = false;
                        }
                    }

                    if (add)
                    {
                        this.Cursor = null;
                        // Setting DialogResult on a window opened with ShowDialog closes it and
                        // returns true to the caller. Any exception this raises is caught below.
                        DialogResult = true;
                    }
                }
                // Resets the wait cursor on every path that does not throw, including the empty
                // and rejected selections.
                this.Cursor = null;
            }

            catch (Exception ex)
            {
                // An exception anywhere in Accept is logged and reported, and the window stays
                // open with the cursor restored.
                LogV15.GetInstance()
                    .WriteException(ex);
                this.Cursor = null;
                System.Windows.MessageBox.Show(this, Properties.Resources.CANNOT_INSERT_METAPROPERTY, WindowExtension.GetCurrentExeTitle(),
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Validates the input; always succeeds.
        /// </summary>
        private bool ValidateChildren()
        {
            return true;
        }

        /// <summary>
        /// Sets the window title for the current domain.
        /// </summary>
        private void ChangeDomainOrSystem()
        {
            // The title template is filled with the inference-rule resource text.
            this.Title = string.Format(StringFormatter.GetInstance(), PatternSlotSelectionResources.Window_TitleFormat, Properties.Resources.InferenceRule);
        }

        /// <summary>
        /// Shows the position dialog for the given metaproperty and slot. It returns true only when
        /// that dialog ends with OK, after storing the chosen value in the position field. A null
        /// metaproperty, a cancel or an exception returns false, and an exception is also logged
        /// and reported.
        /// </summary>
        private bool GetPositionFromSlot(SlotRestrictionSetup_MetapropertyInfo metaproperty, SlotRestrictionSetup patternSlot)
        {
            bool result = false;
            try
            {
                if (metaproperty != null)
                {
                    SelectPosition positionWindow = new MetaProperties.SelectPosition();
                    positionWindow.Init(this.dataStore, metaproperty, patternSlot);
                    // The position dialog reports its result with the Windows Forms DialogResult,
                    // so it is compared against that enum rather than the WPF bool.
                    if (positionWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        position = positionWindow.Position;
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }

                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance()
                    .WriteException(ex);
                System.Windows.MessageBox.Show(this, Properties.Resources.CANNOT_INSERT_POSITION, WindowExtension.GetCurrentExeTitle(),
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            return result;
        }
        #endregion Event Handlers

        /// <summary>
        /// Loads the slots into the navigation tree from the selected pattern name.
        /// </summary>
        /// <param name="patternName">The name of the pattern the slots belong to.</param>
        private void LoadSlotsFromPattern(string patternName)
        {
            // Uses the full slot list given to Init, even when the first slot of that list has
            // already been taken as patternSlot.
            this.PatternSlotTree1.Init(this.dataStore, patternName, this.patternSlots, this.editingMetaproperty, islistOfSlots);
        }

        /// <summary>
        /// Event handler for when one the ok button is clicked on the pattern slot selector window.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.Accept();
        }

        /// <summary>
        /// Event handler for when a user double clicks on the tree view.
        /// </summary>
        private void PatternSlotTree1_TreeViewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The OK button, the tree double-click and the tree Enter key all run the same Accept
            // logic.
            this.Accept();
        }

        /// <summary>
        /// Event handler for when a user hits the enter key.
        /// </summary>
        private void PatternSlotTree1_TreeViewEnterKey(object sender, KeyEventArgs e)
        {
            this.Accept();
        }
    }
}
