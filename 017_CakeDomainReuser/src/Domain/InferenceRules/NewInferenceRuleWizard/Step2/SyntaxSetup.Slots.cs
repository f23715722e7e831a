/*
 * Builds and edits a pattern's slots in a grid with one column per slot and three rows: the slot's
 * restrictions, its advanced-setup button and its tokens of the sample sentence. Init turns the
 * given slot setups into columns and sets the non-existing ones aside. From then on the grid
 * itself is the record of the shown slots: every edit changes its controls and every read walks
 * its columns. Whatever the code can't produce, such as new restrictions, example tokens or the
 * deletion of linked items, it asks for through events. Each edit calls MarkChanges and then
 * refreshes the example text.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.GraphicTokenWpf;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.SlotsWpf;
using Cake.Engine;
using Cake.Indexer;
using Cake.Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.Step2
{
    /// <summary>
    /// The WPF syntax setup's slots (the half its view names): the pattern grid has the row labels in its first column,
    /// one column per slot and the add-slot button in its last column; a slot shows its restrictions (swap buttons between
    /// them) in the pattern row, its advanced-setup button in the row below and its tokens of the sample sentence under it.
    /// The slots the example doesn't show (non-existing) are kept aside and handed back after the shown ones.
    /// </summary>
    public partial class SyntaxSetup
    {
        /// <summary>
        /// Progress runs in three steps: one init call with the number of steps, one call per item,
        /// then one finalize call.
        /// </summary>
        public delegate void InitProgressEventHandler(int maximum);

        public delegate void NextProgressBarValueEventHandler();

        public delegate void FinalizeProgressBarValueEventHandler();

        public delegate void SetStatusEventHandler(string status);

        /// <summary>
        /// The handler returns true to accept and fills args with the new restriction setup and its
        /// tokens. False, null args or a null setup leave the grid untouched.
        /// </summary>
        public delegate bool NewSlotRestrictionEventHandler(object sender, out NewSlotRestrictionEventArgs args);

        /// <summary>
        /// The handler receives the restriction's current setup and tokens in originalArgs and,
        /// when it returns true, gives the replacement back in newArgs.
        /// </summary>
        public delegate bool ChangeSlotRestrictionEventHandler(object sender, NewSlotRestrictionEventArgs originalArgs, out NewSlotRestrictionEventArgs newArgs);

        /// <summary>
        /// Returns one example token for a restriction setup; a null result keeps the tokens
        /// already shown.
        /// </summary>
        public delegate SyntaxInputInfo GetNewTokenExampleFromSlotRestrictionSetupEventHandler(object sender, GetNewTokenExampleFromSlotRestrictionSetupEventArgs e);

        /// <summary>
        /// Raised only after the user has agreed to drop the metaproperties linked to the given
        /// setup.
        /// </summary>
        public delegate Dictionary<SlotRestrictionSetup, List<SlotRestrictionSetup_MetapropertyInfo>> DeleteMetapropertiesWithSlotRestrictionSetupEventHandler(SlotRestrictionSetup oldSlotRestrictionSetup);

        public delegate Dictionary<SlotRestrictionSetup, List<Pattern_SLOT_RSHP_Info>> DeleteRelationshipsWithSlotRestrictionSetupEventHandler(SlotRestrictionSetup oldSlotRestrictionSetup);

        /// <summary>
        /// Every event is checked for a handler before it is raised. With no handler attached, the
        /// progress calls do nothing and the edits that need a handler's answer are skipped.
        /// </summary>
        public event InitProgressEventHandler InitProgressNeeded;

        public event NextProgressBarValueEventHandler NextProgressBarValueNeeded;

        public event FinalizeProgressBarValueEventHandler FinalizeProgressBarValueNeeded;

        public event SetStatusEventHandler SetStatusNeeded;

        public event NewSlotRestrictionEventHandler NewSlotRestrictionNeeded;

        public event ChangeSlotRestrictionEventHandler ChangeSlotRestrictionNeeded;

        public event GetNewTokenExampleFromSlotRestrictionSetupEventHandler GetNewTokenExampleFromSlotRestrictionSetup;

        public event DeleteMetapropertiesWithSlotRestrictionSetupEventHandler DeleteMetapropertiesWithSlotRestrictionSetupNeeded;

        public event DeleteRelationshipsWithSlotRestrictionSetupEventHandler DeleteRelationshipsWithSlotRestrictionSetupNeeded;

        /// <summary>
        /// These are the rows of patternGrid. Every lookup by position uses them, so a slot's three
        /// controls are found by its column alone.
        /// </summary>
        private readonly int patternRow = 0;

        private readonly int slotAdvancedSetupRow = 1;

        private readonly int sampleSentenceRow = 2;

        /// <summary>
        /// These controls span the whole grid instead of sitting in one slot's column. AddSlot
        /// leaves their column alone when it shifts controls and stretches their span to the new
        /// column count.
        /// </summary>
        private readonly List<Control> resizableControls;

        private DataStore dataStore;

        private bool isReadOnly;

        private Cake.Engine.Pattern pattern;

        /// <summary>
        /// Holds the slots whose setup reports IsNonExisting; they never get a column. Their
        /// analysis and tokens sit at the same index in the two lists below.
        /// </summary>
        private List<SlotSetup> notExistingSlots;

        private List<List<SyntaxAnalysis>> notExistingSemanticAnalisysList;

        private List<List<SyntaxInputInfo>> notExistingTokenList;

        /// <summary>
        /// Records which restriction setups have metaproperties linked to them. An entry is removed
        /// once its linked items are deleted, so the question isn't asked again for that setup.
        /// </summary>
        private Dictionary<SlotRestrictionSetup, List<SlotRestrictionSetup_MetapropertyInfo>> slotRestrictionSetupsWithMetaproperties;

        private Dictionary<SlotRestrictionSetup, List<Pattern_SLOT_RSHP_Info>> slotRestrictionSetupsWithRelationships;

        public SyntaxSetup()
        {
            this.InitializeComponent();
            // Built after InitializeComponent, which is what assigns the named separator line and
            // example box; before that call both fields are null.
            this.resizableControls = new List<Control> { this.bottomSampleSentenceSeparatorLine, this.exampleTextBox };
        }

        /// <summary>
        /// Something was changed since Init.
        /// </summary>
        public bool PendingChanges { get; private set; }

        public List<SlotAdvancedSetup> SlotAdvancedSetups
        {
            get
            {
                return this.GetSlotSetups().Select(slotSetup => slotSetup.AdvancedSetup).ToList();
            }
        }

        public List<SlotSetup> SlotSetups
        {
            get
            {
                return this.GetSlotSetups();
            }
        }

        public List<List<SyntaxAnalysis>> SemanticAnalysisSlotRestriction
        {
            get
            {
                return this.GetSemanticAnalysis();
            }
        }

        public List<List<SyntaxInputInfo>> TokensSlotRestriction
        {
            get
            {
                return this.GetTokens();
            }
        }

        /// <summary>
        /// The sample sentence: the tokens of the slots shown, in order.
        /// </summary>
        public string Example
        {
            get
            {
                // Joins every token of the sample-sentence row with single spaces, column by
                // column from left to right, skipping null tokens. For example, slots showing
                // [the, red] and [car] give "the red car". Non-existing slots have no column and
                // add nothing.
                List<List<SyntaxInputInfo>> tokenss = GetTokens(this.patternGrid, this.sampleSentenceRow);
                return tokenss == null ? string.Empty : string.Join(" ", tokenss.SelectMany(tokens => tokens).Where(token => token != null).Select(token => token.GetText()));
            }
        }

        public bool Init(DataStore dataStore, List<List<SyntaxAnalysis>> semanticAnalysisss, List<SlotSetup> slotSetups, List<List<SyntaxInputInfo>> tokenList,
            Cake.Engine.Pattern pattern, bool isNewSlotRestriction, bool isReadOnly,
            Dictionary<SlotRestrictionSetup, List<SlotRestrictionSetup_MetapropertyInfo>> slotRestrictionSetupsWithMetaproperties,
            Dictionary<SlotRestrictionSetup, List<Pattern_SLOT_RSHP_Info>> slotRestrictionSetupsWithRelationships,
            Dictionary<SlotRestrictionSetup, List<Formalization>> otherAffectedRelationships,
            Dictionary<SlotRestrictionSetup, List<Formalization>> otherAffectedMetaproperties)
        {
            // A null store rejects the call before any field changes, so a failed Init leaves the
            // previous state in place.
            if (dataStore == null)
            {
                return false;
            }

            this.dataStore = dataStore;
            this.pattern = pattern;
            this.isReadOnly = isReadOnly;
            // Null dictionaries become empty ones, so the removals after a deletion never meet
            // null.
            this.slotRestrictionSetupsWithMetaproperties = slotRestrictionSetupsWithMetaproperties ?? new Dictionary<SlotRestrictionSetup, List<SlotRestrictionSetup_MetapropertyInfo>>();
            this.slotRestrictionSetupsWithRelationships = slotRestrictionSetupsWithRelationships ?? new Dictionary<SlotRestrictionSetup, List<Pattern_SLOT_RSHP_Info>>();
            this.notExistingSlots = new List<SlotSetup>();
            this.notExistingSemanticAnalisysList = new List<List<SyntaxAnalysis>>();
            this.notExistingTokenList = new List<List<SyntaxInputInfo>>();
            // Read-only mode blocks adding slots here. Through isReadOnly it also disables every
            // editing menu item and swap button built later.
            this.addSlotButton.IsEnabled = !isReadOnly;

            if (slotSetups != null)
            {
                this.InitProgressNeeded_Internal(slotSetups.Count);
                for (int i = 0; i < slotSetups.Count; i++)
                {
                    // The analysis and token lists line up with slotSetups by index. A shorter or
                    // null list gives null for the slots past its end, and AddSlot turns those
                    // nulls into empty lists.
                    List<SyntaxAnalysis> semanticAnalysis = semanticAnalysisss != null && i < semanticAnalysisss.Count ? semanticAnalysisss[i] : null;
                    List<SyntaxInputInfo> tokens = tokenList != null && i < tokenList.Count ? tokenList[i] : null;
                    // A null setup gets no column and isn't kept aside, but it still advances the
                    // progress bar, so the bar always takes exactly Count steps.
                    if (slotSetups[i] != null && slotSetups[i].IsNonExisting())
                    {
                        this.notExistingSlots.Add(slotSetups[i]);
                        this.notExistingSemanticAnalisysList.Add(semanticAnalysis);
                        this.notExistingTokenList.Add(tokens);
                    }
                    else if (slotSetups[i] != null)
                    {
                        // Inserting at the last column each time puts the slots in their given
                        // order and keeps the last column last.
                        this.AddSlot(this.patternGrid.ColumnDefinitions.Count - 1, slotSetups[i].SlotRestrictions, slotSetups[i].AdvancedSetup, semanticAnalysis, tokens);
                    }

                    this.NextProgressBarValueNeeded_Internal();
                }

                this.FinalizeProgressBarValueNeeded_Internal();
            }

            // Loading the slots counts as a change only when isNewSlotRestriction says so, which
            // is why this doesn't go through MarkChanges.
            this.PendingChanges = isNewSlotRestriction;
            this.RefreshExample();
            return true;
        }

        private void MarkChanges()
        {
            this.PendingChanges = true;
        }

        /// <summary>
        /// Recomputes the text box from the grid, so it must run after any change to tokens or
        /// slots.
        /// </summary>
        private void RefreshExample()
        {
            this.exampleTextBox.Text = this.Example;
        }

        #region PROGRESS AND STATUS

        private void InitProgressNeeded_Internal(int maximum)
        {
            if (this.InitProgressNeeded != null)
            {
                this.InitProgressNeeded(maximum);
            }
        }

        private void NextProgressBarValueNeeded_Internal()
        {
            if (this.NextProgressBarValueNeeded != null)
            {
                this.NextProgressBarValueNeeded();
            }
        }

        private void FinalizeProgressBarValueNeeded_Internal()
        {
            if (this.FinalizeProgressBarValueNeeded != null)
            {
                this.FinalizeProgressBarValueNeeded();
            }
        }

        private void SetStatusNeeded_Internal(string status)
        {
            if (this.SetStatusNeeded != null)
            {
                this.SetStatusNeeded(status);
            }
        }

        #endregion

        #region SLOTS IN THE GRID

        private void AddSlot(int column, List<SlotRestrictionSetup> slotRestrictionSetups, SlotAdvancedSetup slotAdvancedSetup, List<SyntaxAnalysis> semanticAnalysis, List<SyntaxInputInfo> tokens)
        {
            // For example, with three columns (0 to 2) the column passed is 2. The new column is
            // inserted at 2, and every control that sat in column 2 or beyond moves one to the
            // right, so the last column stays last. The resizable controls are skipped here
            // because their span is reset below.
            this.patternGrid.ColumnDefinitions.Insert(column, new ColumnDefinition { Width = GridLength.Auto });
            foreach (UIElement child in this.patternGrid.Children)
            {
                if (!this.resizableControls.Contains(child as Control) && Grid.GetColumn(child) >= column)
                {
                    Grid.SetColumn(child, Grid.GetColumn(child) + 1);
                }
            }

            // The slot's semantic analysis is stored in the restriction grid's Tag and is never
            // null there; GetSemanticAnalysis reads it back from the Tag. None of the restriction
            // edits below changes it.
            Grid slotRestrictionGrid = new Grid { Tag = semanticAnalysis ?? new List<SyntaxAnalysis>(), Margin = new Thickness(2), VerticalAlignment = VerticalAlignment.Top };
            if (slotRestrictionSetups != null)
            {
                foreach (SlotRestrictionSetup slotRestrictionSetup in slotRestrictionSetups)
                {
                    this.AddSlotRestriction(slotRestrictionGrid, slotRestrictionSetup);
                }
            }

            // Each part is added to the grid before the refresh at the end runs, because that
            // refresh finds the button and the restriction grid by their position in this column.
            this.PlaceAt(slotRestrictionGrid, column, this.patternRow);

            // A slot without an advanced setup gets a default one, so for a slot built here the
            // button's SlotConfiguration is never null.
            SlotAdvancedSetupButton slotAdvancedSetupButton = new SlotAdvancedSetupButton { SlotConfiguration = slotAdvancedSetup ?? new SlotAdvancedSetup() };
            slotAdvancedSetupButton.Click += (sender, e) => this.ShowHideSlotAdvancedControl((SlotAdvancedSetupButton)sender);
            this.PlaceAt(slotAdvancedSetupButton, column, this.slotAdvancedSetupRow);

            GraphicTokens graphicTokens = new GraphicTokens { Tokens = tokens ?? new List<SyntaxInputInfo>() };
            this.PlaceAt(graphicTokens, column, this.sampleSentenceRow);
            // This also rebuilds the advanced setup's restriction lists from the restrictions just
            // added, replacing whatever lists it arrived with. It fades the tokens when the slot
            // is optional.
            this.RefreshGraphicTokensWhenTheSlotAdvancedSetupIsChanged(slotAdvancedSetupButton.SlotConfiguration, column, graphicTokens);

            foreach (Control resizableControl in this.resizableControls)
            {
                Grid.SetColumnSpan(resizableControl, this.patternGrid.ColumnDefinitions.Count);
            }

            // The separator line shows only once the grid has more than one column.
            this.bottomSampleSentenceSeparatorLine.Visibility = GetVisibilityFromBoolean(this.patternGrid.ColumnDefinitions.Count > 1);
        }

        private void PlaceAt(UIElement element, int column, int row)
        {
            Grid.SetColumn(element, column);
            Grid.SetRow(element, row);
            this.patternGrid.Children.Add(element);
        }

        private void AddSlotRestriction(Grid slotRestrictionGrid, SlotRestrictionSetup slotRestrictionSetup)
        {
            // From the second restriction on, a swap-button row goes in first. Restrictions
            // therefore sit on even rows and swap buttons on odd ones: three restrictions take
            // rows 0, 2 and 4, with swaps at 1 and 3. Row 0 always holds the first restriction,
            // and ChangeSlotRestriction and RefreshGraphicTokenAtSlotIndex rely on that.
            if (slotRestrictionGrid.RowDefinitions.Count > 0)
            {
                SwapVertically swapVertically = new SwapVertically { IsEnabled = !this.isReadOnly };
                swapVertically.Click += (sender, e) => this.SwapVertically((SwapVertically)sender);
                slotRestrictionGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                Grid.SetRow(swapVertically, slotRestrictionGrid.RowDefinitions.Count - 1);
                slotRestrictionGrid.Children.Add(swapVertically);
            }

            // A pattern restriction gets the SlotsWpf.Pattern control, which is also a
            // SlotRestriction; that type is what adds the Open item to its menu. A null setup gets
            // the plain control.
            SlotRestriction slotRestriction = slotRestrictionSetup != null && slotRestrictionSetup.GetSlotRestrictionType() == SlotRestrictionType.Pattern
                                                  ? new SlotsWpf.Pattern(slotRestrictionSetup)
                                                  : new SlotRestriction(slotRestrictionSetup);
            slotRestriction.ContextMenu = this.GetSlotRestrictionContextMenu(slotRestriction);
            slotRestrictionGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            Grid.SetRow(slotRestriction, slotRestrictionGrid.RowDefinitions.Count - 1);
            slotRestrictionGrid.Children.Add(slotRestriction);
        }

        /// <summary>
        /// Each item keeps the restriction it was built for, and its handler reads it back from the
        /// sender. A menu therefore belongs to one control and must be rebuilt for any replacement
        /// control. In read-only mode every editing item is disabled, leaving only Open usable.
        /// </summary>
        private ContextMenu GetSlotRestrictionContextMenu(SlotRestriction slotRestriction)
        {
            ContextMenu contextMenu = new ContextMenu();
            if (slotRestriction is SlotsWpf.Pattern)
            {
                ChangeSlotRestrictionMenuItem openMenuItem = new ChangeSlotRestrictionMenuItem(slotRestriction, "Open");
                openMenuItem.Click += (sender, e) => this.OpenToolStripMenuItem((SlotsWpf.Pattern)((ChangeSlotRestrictionMenuItem)sender).SlotRestriction);
                contextMenu.Items.Add(openMenuItem);
            }

            ChangeSlotRestrictionMenuItem addMenuItem = new ChangeSlotRestrictionMenuItem(slotRestriction, "Add restriction") { IsEnabled = !this.isReadOnly };
            addMenuItem.Click += (sender, e) => this.AddSlotRestrictionToSlot(((ChangeSlotRestrictionMenuItem)sender).SlotRestriction);
            contextMenu.Items.Add(addMenuItem);

            ChangeSlotRestrictionMenuItem changeMenuItem = new ChangeSlotRestrictionMenuItem(slotRestriction, "Change") { IsEnabled = !this.isReadOnly };
            changeMenuItem.Click += (sender, e) => this.ChangeSlotRestriction(((ChangeSlotRestrictionMenuItem)sender).SlotRestriction);
            contextMenu.Items.Add(changeMenuItem);

            ChangeSlotRestrictionMenuItem deleteMenuItem = new ChangeSlotRestrictionMenuItem(slotRestriction, "Delete") { IsEnabled = !this.isReadOnly };
            deleteMenuItem.Click += (sender, e) => this.DeleteSlotRestriction((ChangeSlotRestrictionMenuItem)sender);
            contextMenu.Items.Add(deleteMenuItem);

            contextMenu.Items.Add(new Separator());

            ChangeSlotRestrictionMenuItem deleteSlotMenuItem = new ChangeSlotRestrictionMenuItem(slotRestriction, "Delete slot") { IsEnabled = !this.isReadOnly };
            deleteSlotMenuItem.Click += (sender, e) => this.DeleteSlotOf(((ChangeSlotRestrictionMenuItem)sender).SlotRestriction);
            contextMenu.Items.Add(deleteSlotMenuItem);

            // This item acts on the whole grid, so unlike the others it carries no restriction.
            MenuItem deleteAllSlotsMenuItem = new MenuItem { Header = "Delete all slots", IsEnabled = !this.isReadOnly };
            deleteAllSlotsMenuItem.Click += (sender, e) =>
                {
                    this.MarkChanges();
                    this.RemoveAllSlots();
                    this.RefreshExample();
                };
            contextMenu.Items.Add(deleteAllSlotsMenuItem);
            return contextMenu;
        }

        private int? GetSlotColumn(SlotRestriction slotRestriction)
        {
            // A restriction's parent is its slot's restriction grid, and that grid's column in
            // patternGrid is the slot's column. The result is null when the restriction or its
            // grid sits outside the pattern grid.
            Grid slotRestrictionGrid = slotRestriction != null ? slotRestriction.Parent as Grid : null;
            GridCellPosition columnPosition = slotRestrictionGrid != null ? this.patternGrid.GetCellPosition(slotRestrictionGrid) : null;
            return columnPosition != null ? columnPosition.Column : (int?)null;
        }

        private void addSlotButton_Click(object sender, RoutedEventArgs e)
        {
            NewSlotRestrictionEventArgs newSlotRestrictionEventArgs;
            // Short-circuiting means the out argument is read only when a handler ran and returned
            // true.
            if (this.NewSlotRestrictionNeeded != null && this.NewSlotRestrictionNeeded(this, out newSlotRestrictionEventArgs) &&
                newSlotRestrictionEventArgs != null && newSlotRestrictionEventArgs.SlotRestrictionSetup != null)
            {
                this.MarkChanges();
                // The new slot starts with only this one restriction, a default advanced setup, an
                // empty analysis list and the handler's tokens.
                this.AddSlot(this.patternGrid.ColumnDefinitions.Count - 1, new List<SlotRestrictionSetup> { newSlotRestrictionEventArgs.SlotRestrictionSetup },
                             null, null, newSlotRestrictionEventArgs.Tokens);
                this.RefreshExample();
            }
        }

        private void AddSlotRestrictionToSlot(SlotRestriction slotRestriction)
        {
            int? column = this.GetSlotColumn(slotRestriction);
            NewSlotRestrictionEventArgs newSlotRestrictionEventArgs;
            if (column.HasValue && this.NewSlotRestrictionNeeded != null && this.NewSlotRestrictionNeeded(this, out newSlotRestrictionEventArgs) &&
                newSlotRestrictionEventArgs != null && newSlotRestrictionEventArgs.SlotRestrictionSetup != null)
            {
                this.MarkChanges();
                // The new restriction is appended below the slot's existing ones, so the first
                // restriction, and with it the tokens and the example, stay as they are. Only the
                // advanced lists need rebuilding.
                this.AddSlotRestriction((Grid)slotRestriction.Parent, newSlotRestrictionEventArgs.SlotRestrictionSetup);
                this.RefreshAdvancedSlotRestrictionSetupAtColumn(column.Value);
            }
        }

        private void ChangeSlotRestriction(SlotRestriction slotRestriction)
        {
            int? column = this.GetSlotColumn(slotRestriction);
            // Nothing happens for a restriction outside the grid, one without a setup, or when no
            // handler is attached to supply the replacement.
            if (!column.HasValue || slotRestriction.SlotRestrictionSetup == null || this.ChangeSlotRestrictionNeeded == null)
            {
                return;
            }

            GraphicTokens graphicTokens = this.patternGrid.GetControlFromPosition(column.Value, this.sampleSentenceRow) as GraphicTokens;
            // The handler receives the current setup and the slot's current tokens.
            NewSlotRestrictionEventArgs originalArgs = new NewSlotRestrictionEventArgs(slotRestriction.SlotRestrictionSetup, graphicTokens != null ? graphicTokens.Tokens : null);
            NewSlotRestrictionEventArgs newArgs;
            if (this.ChangeSlotRestrictionNeeded(this, originalArgs, out newArgs) && newArgs != null && newArgs.SlotRestrictionSetup != null)
            {
                SlotRestrictionSetup oldSlotRestrictionSetup = slotRestriction.SlotRestrictionSetup;
                string msgMetaproperties;
                string msgRelationships;
                // The change-worded questions are asked only after the handler accepts,
                // metaproperties first. A No to either ends the method with nothing changed.
                // Because of the short-circuit, the relationships question is skipped once the
                // first is refused.
                bool hasLinkedMetaproperties = this.GetLinkedMetapropertiesQuestion(oldSlotRestrictionSetup, false, out msgMetaproperties);
                bool hasLinkedRelationships = this.GetLinkedRelationshipsQuestion(oldSlotRestrictionSetup, false, out msgRelationships);
                if ((hasLinkedMetaproperties && MessageBox.Show(Window.GetWindow(this), msgMetaproperties, Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes) ||
                    (hasLinkedRelationships && MessageBox.Show(Window.GetWindow(this), msgRelationships, Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes))
                {
                    return;
                }

                // Linked items are deleted only after both answers are Yes, so a refusal never
                // leaves one kind deleted and the other kept.
                if (hasLinkedMetaproperties)
                {
                    this.DeleteMetapropertiesWithSlotRestrictionSetupNeeded_Internal(oldSlotRestrictionSetup);
                }

                if (hasLinkedRelationships)
                {
                    this.DeleteRelationshipsWithSlotRestrictionSetupNeeded_Internal(oldSlotRestrictionSetup);
                }

                this.MarkChanges();
                // The new control takes the old one's row, so the order of the restrictions and
                // the swap buttons between them stays as it was. It needs its own context menu
                // because the old menu's items point at the removed control.
                Grid slotRestrictionGrid = (Grid)slotRestriction.Parent;
                int row = Grid.GetRow(slotRestriction);
                slotRestrictionGrid.Children.Remove(slotRestriction);
                SlotRestriction newSlotRestriction = newArgs.SlotRestrictionSetup.GetSlotRestrictionType() == SlotRestrictionType.Pattern
                                                         ? new SlotsWpf.Pattern(newArgs.SlotRestrictionSetup)
                                                         : new SlotRestriction(newArgs.SlotRestrictionSetup);
                newSlotRestriction.ContextMenu = this.GetSlotRestrictionContextMenu(newSlotRestriction);
                Grid.SetRow(newSlotRestriction, row);
                slotRestrictionGrid.Children.Add(newSlotRestriction);
                // Only the first restriction drives the tokens. The handler's tokens are used when
                // given; otherwise one example token is requested. A change further down leaves
                // the tokens alone.
                if (row == 0 && graphicTokens != null && newArgs.Tokens != null)
                {
                    graphicTokens.Tokens = newArgs.Tokens;
                }
                else if (row == 0)
                {
                    this.RefreshGraphicTokenAtSlotIndex(column.Value);
                }

                this.RefreshAdvancedSlotRestrictionSetupAtColumn(column.Value);
                this.RefreshExample();
            }
        }

        private void DeleteSlotOf(SlotRestriction slotRestriction)
        {
            // The change is marked before the removal is tried, so a refused removal still sets
            // PendingChanges. The range from the slot's column to itself covers just that slot.
            int? column = this.GetSlotColumn(slotRestriction);
            if (column.HasValue)
            {
                this.MarkChanges();
                if (!this.RemoveSelectedSlots(column.Value, column.Value))
                {
                    MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_1_SLOT, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }

                this.RefreshExample();
            }
        }

        /// <summary>
        /// The restrictions of a slot changed: its advanced setup's restriction lists are rebuilt from them.
        /// </summary>
        private void RefreshAdvancedSlotRestrictionSetupAtColumn(int column)
        {
            // The button's SlotConfiguration is changed in place, so everything holding that
            // object sees the new lists. Exactly one slot setup must come back, which happens only
            // when the column holds a restriction grid.
            SlotAdvancedSetupButton slotAdvancedSetupButton = this.patternGrid.GetControlFromPosition(column, this.slotAdvancedSetupRow) as SlotAdvancedSetupButton;
            List<SlotSetup> slotSetups = GetSlotSetups(this.patternGrid, this.patternRow, this.slotAdvancedSetupRow, this.sampleSentenceRow, column, column);
            if (slotAdvancedSetupButton != null && slotAdvancedSetupButton.SlotConfiguration != null && slotSetups != null && slotSetups.Count == 1)
            {
                SlotAdvancedSetup slotAdvancedSetup = slotAdvancedSetupButton.SlotConfiguration;
                slotAdvancedSetup.NameRestriction.Clear();
                slotAdvancedSetup.TermRestriction.Clear();
                slotAdvancedSetup.TermTagRestriction.Clear();
                slotAdvancedSetup.SemanticRestriction.Clear();
                slotAdvancedSetup.PatternRestriction.Clear();
                // Each restriction feeds the list for its type; a semantic-and-tag restriction
                // feeds two lists, and a type not listed feeds none. For example, one Term and one
                // SemanticAndTermTag restriction leave one term, one tag and one semantic entry.
                foreach (SlotRestrictionSetup slotRestrictionSetup in slotSetups[0].SlotRestrictions.Where(srs => srs != null))
                {
                    switch (slotRestrictionSetup.GetSlotRestrictionType())
                    {
                        case SlotRestrictionType.Term:
                            slotAdvancedSetup.TermRestriction.Add(slotRestrictionSetup.Term);
                            break;
                        case SlotRestrictionType.Tag:
                            slotAdvancedSetup.TermTagRestriction.Add(slotRestrictionSetup.TermTag);
                            break;
                        case SlotRestrictionType.SemanticCluster:
                            slotAdvancedSetup.SemanticRestriction.Add(slotRestrictionSetup.Semantic);
                            break;
                        case SlotRestrictionType.SemanticAndTermTag:
                            slotAdvancedSetup.SemanticRestriction.Add(slotRestrictionSetup.Semantic);
                            slotAdvancedSetup.TermTagRestriction.Add(slotRestrictionSetup.TermTag);
                            break;
                        case SlotRestrictionType.Pattern:
                            slotAdvancedSetup.PatternRestriction.Add(slotRestrictionSetup.SubPattern);
                            break;
                        case SlotRestrictionType.Text:
                            slotAdvancedSetup.NameRestriction.Add(slotRestrictionSetup.Text);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The first restriction of a slot changed: its tokens become the example the wizard gives for it.
        /// </summary>
        private void RefreshGraphicTokenAtSlotIndex(int column)
        {
            Grid slotRestrictionGrid = this.patternGrid.GetControlFromPosition(column, this.patternRow) as Grid;
            GraphicTokens graphicTokens = this.patternGrid.GetControlFromPosition(column, this.sampleSentenceRow) as GraphicTokens;
            // Cell 0,0 of the restriction grid always holds the first restriction, since
            // AddSlotRestriction never puts a swap button on row 0.
            SlotRestriction firstSlotRestriction = slotRestrictionGrid != null ? slotRestrictionGrid.GetControlFromPosition(0, 0) as SlotRestriction : null;
            if (graphicTokens != null && firstSlotRestriction != null && firstSlotRestriction.SlotRestrictionSetup != null && this.GetNewTokenExampleFromSlotRestrictionSetup != null)
            {
                SyntaxInputInfo token = this.GetNewTokenExampleFromSlotRestrictionSetup(this, new GetNewTokenExampleFromSlotRestrictionSetupEventArgs(firstSlotRestriction.SlotRestrictionSetup));
                // A null token leaves the shown tokens and the example as they were.
                if (token != null)
                {
                    graphicTokens.Tokens = new List<SyntaxInputInfo> { token };
                    this.RefreshExample();
                }
            }
        }

        /// <summary>
        /// A slot's new advanced setup takes the slot's restriction lists, and an optional slot's tokens are shown faded.
        /// </summary>
        private void RefreshGraphicTokensWhenTheSlotAdvancedSetupIsChanged(SlotAdvancedSetup newSlotAdvancedSetup, int? column, GraphicTokens graphicTokens)
        {
            if (graphicTokens != null && newSlotAdvancedSetup != null && column.HasValue)
            {
                this.RefreshAdvancedSlotRestrictionSetupAtColumn(column.Value);
                // Only the opacity changes, so an optional slot's tokens still count in the
                // example text.
                graphicTokens.Opacity = newSlotAdvancedSetup.IsOptional ? 0.6 : 1.0;
            }
        }

        #endregion

        #region LINKED METAPROPERTIES AND RELATIONSHIPS

        private bool GetLinkedMetapropertiesQuestion(SlotRestrictionSetup slotRestrictionSetup, bool isDeletion, out string question)
        {
            question = null;
            List<SlotRestrictionSetup_MetapropertyInfo> linked;
            // Returns true only when the setup has an entry with at least one linked item. A null
            // setup, a missing entry, or a null or empty list all return false with a null
            // question.
            if (slotRestrictionSetup != null && this.slotRestrictionSetupsWithMetaproperties != null &&
                this.slotRestrictionSetupsWithMetaproperties.TryGetValue(slotRestrictionSetup, out linked) && linked != null && linked.Count > 0)
            {
                // isDeletion picks the delete or the change wording. Both formats get the
                // restriction's formatted text and the number of linked metaproperties.
                question = string.Format(isDeletion ? Cake.DomainReuser.Properties.Resources.SLOT_RESTRICTION_WITH_METAPROPERTY_LINKED_DELETE_QUESTION_FORMAT : Cake.DomainReuser.Properties.Resources.SLOT_RESTRICTION_WITH_METAPROPERTY_LINKED_CHANGE_QUESTION_FORMAT,
                                         slotRestrictionSetup.GetFormattedString(), linked.Count);
                return true;
            }

            return false;
        }

        private bool GetLinkedRelationshipsQuestion(SlotRestrictionSetup slotRestrictionSetup, bool isDeletion, out string question)
        {
            question = null;
            List<Pattern_SLOT_RSHP_Info> linked;
            // Uses the same check and the same outcomes as the metaproperties question, applied to
            // the relationship links.
            if (slotRestrictionSetup != null && this.slotRestrictionSetupsWithRelationships != null &&
                this.slotRestrictionSetupsWithRelationships.TryGetValue(slotRestrictionSetup, out linked) && linked != null && linked.Count > 0)
            {
                question = string.Format(isDeletion ? Cake.DomainReuser.Properties.Resources.SLOT_RESTRICTION_WITH_RELATIONSHIPS_LINKED_DELETE_QUESTION_FORMAT : Cake.DomainReuser.Properties.Resources.SLOT_RESTRICTION_WITH_RELATIONSHIPS_LINKED_CHANGE_QUESTION_FORMAT,
                                         slotRestrictionSetup.GetFormattedString(), linked.Count);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The wizard drops the metaproperties linked to the restriction; they are no longer linked here.
        /// </summary>
        private void DeleteMetapropertiesWithSlotRestrictionSetupNeeded_Internal(SlotRestrictionSetup slotRestrictionSetup)
        {
            if (this.DeleteMetapropertiesWithSlotRestrictionSetupNeeded != null)
            {
                this.DeleteMetapropertiesWithSlotRestrictionSetupNeeded(slotRestrictionSetup);
            }

            // The entry is removed even when no handler is attached, so the restriction counts as
            // unlinked from then on.
            this.slotRestrictionSetupsWithMetaproperties.Remove(slotRestrictionSetup);
        }

        /// <summary>
        /// The wizard drops the relationships linked to the restriction; they are no longer linked here.
        /// </summary>
        private void DeleteRelationshipsWithSlotRestrictionSetupNeeded_Internal(SlotRestrictionSetup slotRestrictionSetup)
        {
            if (this.DeleteRelationshipsWithSlotRestrictionSetupNeeded != null)
            {
                this.DeleteRelationshipsWithSlotRestrictionSetupNeeded(slotRestrictionSetup);
            }

            this.slotRestrictionSetupsWithRelationships.Remove(slotRestrictionSetup);
        }

        #endregion

        #region READING THE GRID

        private static List<SlotSetup> GetSlotSetups(Grid patternGrid, int patternRow, int slotAdvancedSetupRow, int sampleSentenceRow)
        {
            // Covers every column from first to last. A column whose restriction cell holds no
            // Grid adds no entry.
            return GetSlotSetups(patternGrid, patternRow, slotAdvancedSetupRow, sampleSentenceRow, 0, patternGrid.ColumnDefinitions.Count - 1);
        }

        /// <summary>
        /// The slots of the columns from first to last (inclusive): their restrictions top down and their advanced setup.
        /// </summary>
        private static List<SlotSetup> GetSlotSetups(Grid patternGrid, int patternRow, int slotAdvancedSetupRow, int sampleSentenceRow, int firstColumn, int lastColumn)
        {
            List<SlotSetup> slotSetups = new List<SlotSetup>();
            // The Count guard makes a last column past the grid's end harmless, and a first column
            // past it gives an empty list.
            for (int column = firstColumn; column <= lastColumn && column < patternGrid.ColumnDefinitions.Count; column++)
            {
                Grid slotRestrictionGrid = patternGrid.GetControlFromPosition(column, patternRow) as Grid;
                if (slotRestrictionGrid != null)
                {
                    SlotAdvancedSetupButton slotAdvancedSetupButton = patternGrid.GetControlFromPosition(column, slotAdvancedSetupRow) as SlotAdvancedSetupButton;
                    slotSetups.Add(new SlotSetup
                                       {
                                           SlotRestrictions = slotRestrictionGrid.Children.OfType<SlotRestriction>().OrderBy(Grid.GetRow).Select(slotRestriction => slotRestriction.SlotRestrictionSetup).ToList(),
                                           AdvancedSetup = slotAdvancedSetupButton != null ? slotAdvancedSetupButton.SlotConfiguration : null
                                       });
                }
            }

            return slotSetups;
        }

        /// <summary>
        /// Reads each slot's analysis back from its restriction grid's Tag, giving one entry per
        /// slot column from left to right, over the same columns GetSlotSetups walks.
        /// </summary>
        private static List<List<SyntaxAnalysis>> GetSemanticAnalysis(Grid patternGrid, int patternRow)
        {
            List<List<SyntaxAnalysis>> syntaxAnalysisss = new List<List<SyntaxAnalysis>>();
            for (int column = 0; column < patternGrid.ColumnDefinitions.Count; column++)
            {
                Grid slotRestrictionGrid = patternGrid.GetControlFromPosition(column, patternRow) as Grid;
                if (slotRestrictionGrid != null)
                {
                    syntaxAnalysisss.Add(slotRestrictionGrid.Tag as List<SyntaxAnalysis>);
                }
            }

            return syntaxAnalysisss;
        }

        /// <summary>
        /// Gives one entry per column that holds GraphicTokens, from left to right. Each entry is
        /// whatever list the control holds, which may be null.
        /// </summary>
        private static List<List<SyntaxInputInfo>> GetTokens(Grid patternGrid, int sampleSentenceRow)
        {
            List<List<SyntaxInputInfo>> tokenss = new List<List<SyntaxInputInfo>>();
            for (int column = 0; column < patternGrid.ColumnDefinitions.Count; column++)
            {
                GraphicTokens graphicTokens = patternGrid.GetControlFromPosition(column, sampleSentenceRow) as GraphicTokens;
                if (graphicTokens != null)
                {
                    tokenss.Add(graphicTokens.Tokens);
                }
            }

            return tokenss;
        }

        #endregion
    }
}
