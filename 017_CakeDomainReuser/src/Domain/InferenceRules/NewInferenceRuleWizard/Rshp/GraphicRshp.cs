/*
 * Lets the user assemble one rshp for the new-inference-rule wizard by dragging graphic tokens or
 * existing RshpSide controls into a verb panel and into left and right side columns, with a row of
 * connector lines kept aligned under them. Data the control cannot produce itself (roles, term
 * tags, semantics, slot restriction setups, sub-position kinds, slot indexes) comes from the host
 * through the many "Needed" events; each RshpSide created here is wired to private relay methods
 * that re-raise them with this control as sender. LoadRshp rebuilds the controls from a
 * Rshp_PatternSlotSetup and GetRshpSetup reads them back, stamping the given rshp index on every
 * part. Successful drops and loads call ValidateAllRshps, while deletions and semantic picks call
 * ValidateRshp. Paint and resize both run RePaint, which adds, removes and moves the connector
 * lines to match the current columns.
 */
using Ascend;
using Ascend.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Cake.Utilities;
using KnowledgeManager.PL.Patterns.Wizard.GraphicToken;
using KnowledgeManager.PL.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.Rshp
{
    /// <summary>
    /// Rshp that can be modified by the user with Drag & Drop
    /// Elements that can be dragged must exist in the pattern setup listview - Restrictions tab
    /// </summary>
    public partial class GraphicRshp : KnowledgeManagerBaseUserControl
    {
        #region Events
        /// <summary>
        /// Asked by the verb semantic and sub-semantic pickers; returning true with args filled
        /// means a semantic was chosen, while false with args.Cancel set is treated as a user
        /// cancel and suppresses the warning box.
        /// </summary>
        public delegate bool NewSemanticEventHandler(object sender, out NewSemanticEventArgs args);
        /// <summary>
        /// Shared by AddVerbSemantic and AddSubSemantic, so one handler serves both the verb
        /// semantic and the sub-semantic pickers.
        /// </summary>
        public event NewSemanticEventHandler NewSemanticNeeded = null;
        /// <summary>
        /// Asked by the add-term buttons inside side1Panel and side2Panel; the returned Token
        /// becomes a new RshpSide for a term that is not yet a slot of the linked pattern.
        /// </summary>
        public delegate bool NewTermEventHandler(object sender, out NewTermEventArgs args);
        public event NewTermEventHandler NewTermNeeded = null;
        /// <summary>
        /// Asked by the verb panel's add-term button; the returned Token becomes the verb side,
        /// created with role Semantic.
        /// </summary>
        public delegate bool NewVerbEventHandler(object sender, out NewVerbEventArgs args);
        public event NewVerbEventHandler NewVerbNeeded = null;
        /// <summary>
        /// Builds a slot restriction for a term that has no slot in the pattern yet; isVerb and
        /// isLeft tell the host which panel the term goes to.
        /// </summary>
        public delegate SlotRestrictionSetup SlotRestrictionSetupFromNonExistingTermEventHandler(Term term, bool isVerb, bool isLeft);
        /// <summary>
        /// Consulted only by GetSlotRestrictionSetupFromNonExistingToken and
        /// GetSlotRestrictionSetupFromNonExistingTerm; with no handler those return null.
        /// </summary>
        public event SlotRestrictionSetupFromNonExistingTermEventHandler SlotRestrictionSetupFromNonExistingTermNeeded = null;
        /// <summary>
        /// Used by GetRshpSetup when the verb has a semantic but no slot setup, to build the single
        /// restriction of a new SlotSetup.
        /// </summary>
        public delegate SlotRestrictionSetup SlotRestrictionSetupFromNonExistingSemanticForAVerbSideEventHandler(SemanticItem semantic);
        public event SlotRestrictionSetupFromNonExistingSemanticForAVerbSideEventHandler SlotRestrictionSetupFromNonExistingSemanticForAVerbSideNeeded = null;
        /// <summary>
        /// This and the following events are relayed for the RshpSide controls: each side created
        /// in GetRshpSideFromTokenAndSlotIndex subscribes to a private relay method that forwards
        /// the call here with this control as sender.
        /// </summary>
        public delegate PatternsDataSet.RSHPSubPositionKindsDataTable RSHPSubPositionKindsEventHandler(object sender, EventArgs e);
        public event RSHPSubPositionKindsEventHandler RSHPSubPositionKindsNeeded;
        /// <summary>
        /// Relayed from each RshpSide through rshpSide_RoleNeeded; with no host handler the side
        /// receives null.
        /// </summary>
        public delegate PatternsDataSet.PatternSLOTKindsRow RoleNeededEventHandler(object sender, EventArgs e);
        public event RoleNeededEventHandler RoleNeeded;
        /// <summary>
        /// Relayed through rshpSide_TermTagNeeded; null reaches the side when the host has no
        /// handler.
        /// </summary>
        public delegate Term_Tag TermTagNeededEventHandler(object sender, EventArgs e);
        public event TermTagNeededEventHandler TermTagNeeded;
        /// <summary>
        /// Relayed through rshpSide_SemanticNeeded; null reaches the side when the host has no
        /// handler.
        /// </summary>
        public delegate SemanticItem SemanticNeededEventHandler(object sender, EventArgs e);
        public event SemanticNeededEventHandler SemanticNeeded;
        /// <summary>
        /// Relayed through rshpSide_RoleFromEnumNeeded, passing the requested PatternSLOTKind
        /// unchanged.
        /// </summary>
        public delegate PatternsDataSet.PatternSLOTKindsRow RoleFromEnumNeededEventHandler(object sender, PatternSLOTKind patternSLOTKind);
        public event RoleFromEnumNeededEventHandler RoleFromEnumNeeded;
        /// <summary>
        /// Relayed through rshpSide_SlotRestrictionSetupNeeded, passing the side's current setup so
        /// the host can return a replacement.
        /// </summary>
        public delegate SlotRestrictionSetup SlotRestrictionSetupNeededEventHandler(object sender, SlotRestrictionSetup slotRestrictionSetup);
        public event SlotRestrictionSetupNeededEventHandler SlotRestrictionSetupNeeded;
        /// <summary>
        /// Relayed through rshpSide_SlotRestrictionSetupFromInternalCodeNeeded, passing the pattern
        /// slot internal code unchanged.
        /// </summary>
        public delegate SlotRestrictionSetup SlotRestrictionSetupFromInternalCodeNeededEventHandler(object sender, int patternSlotInternalCode);
        public event SlotRestrictionSetupFromInternalCodeNeededEventHandler SlotRestrictionSetupFromInternalCodeNeeded;
        /// <summary>
        /// A public delegate field rather than an event, so the host may assign it directly; raised
        /// through ValidateRow after a delete succeeds or a semantic or sub-semantic is picked.
        /// </summary>
        [Browsable(true)]
        public EventHandler ValidateRshp;
        /// <summary>
        /// Signature for the all-rows check; showMessage lets the host decide whether to report
        /// problems, and this control only ever passes false.
        /// </summary>
        public delegate void ValidateAllRshpsEventHandler(object sender, bool showMessage);
        [Browsable(true)]
        public ValidateAllRshpsEventHandler ValidateAllRshps = null;
        /// <summary>
        /// Maps a dragged GraphicTokens list to its index in the host's slot list.
        /// </summary>
        public delegate int? SlotIndexEventHandler(GraphicTokens graphicToken);
        [Browsable(true)]
        public SlotIndexEventHandler GetSlotIndex;
        /// <summary>
        /// Raises ValidateRshp with this control as sender; does nothing when no handler is
        /// assigned.
        /// </summary>
        private void ValidateRow()
        {
            if (ValidateRshp != null)
            {
                ValidateRshp(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises ValidateAllRshps with showMessage false; does nothing when no handler is
        /// assigned.
        /// </summary>
        private void ValidateAllRshpsRows()
        {
            if (ValidateAllRshps != null)
            {
                ValidateAllRshps(this, false);
            }
        }

        /// <summary>
        /// Returns null when no GetSlotIndex handler is assigned, which DoDragDrop treats as "token
        /// cannot be placed".
        /// </summary>
        private int? GetSlotIndexInternal(GraphicTokens graphicToken)
        {
            int? slotIndex = null;
            if (GetSlotIndex != null)
            {
                slotIndex = GetSlotIndex(graphicToken);
            }
            return slotIndex;
        }

        /// <summary>
        /// Relay for RshpSide.RoleNeeded: the side's sender is replaced by this control and null is
        /// returned when the host has not subscribed.
        /// </summary>
        private PatternsDataSet.PatternSLOTKindsRow rshpSide_RoleNeeded(object sender, EventArgs e)
        {
            PatternsDataSet.PatternSLOTKindsRow patternSlotKindsRow = null;
            if (RoleNeeded != null)
            {
                patternSlotKindsRow = RoleNeeded(this, EventArgs.Empty);
            }
            return patternSlotKindsRow;
        }

        /// <summary>
        /// Relay for RshpSide.TermTagNeeded, re-raised with this control as sender; null when the
        /// host has not subscribed.
        /// </summary>
        private Term_Tag rshpSide_TermTagNeeded(object sender, EventArgs e)
        {
            Term_Tag termTag = null;
            if (TermTagNeeded != null)
            {
                termTag = TermTagNeeded(this, EventArgs.Empty);
            }
            return termTag;
        }

        /// <summary>
        /// Relay for RshpSide.SemanticNeeded, re-raised with this control as sender; null when the
        /// host has not subscribed.
        /// </summary>
        private SemanticItem rshpSide_SemanticNeeded(object sender, EventArgs e)
        {
            SemanticItem semantic = null;
            if (SemanticNeeded != null)
            {
                semantic = SemanticNeeded(this, EventArgs.Empty);
            }
            return semantic;
        }

        /// <summary>
        /// Relay for RshpSide.RoleFromEnumNeeded; the requested kind is passed through unchanged.
        /// </summary>
        private PatternsDataSet.PatternSLOTKindsRow rshpSide_RoleFromEnumNeeded(object sender, PatternSLOTKind patternSLOTKind)
        {
            PatternsDataSet.PatternSLOTKindsRow patternSlotKindsRow = null;
            if (RoleFromEnumNeeded != null)
            {
                patternSlotKindsRow = RoleFromEnumNeeded(this, patternSLOTKind);
            }
            return patternSlotKindsRow;
        }

        /// <summary>
        /// Relay for RshpSide.RSHPSubPositionKindsNeeded; returns the host's table or null when no
        /// handler is attached.
        /// </summary>
        private PatternsDataSet.RSHPSubPositionKindsDataTable rshpSide_RSHPSubPositionKindsNeeded(object sender, EventArgs e)
        {
            PatternsDataSet.RSHPSubPositionKindsDataTable subPositionKindsDataTable = null;
            if (RSHPSubPositionKindsNeeded != null)
            {
                subPositionKindsDataTable = RSHPSubPositionKindsNeeded(this, EventArgs.Empty);
            }
            return subPositionKindsDataTable;
        }

        /// <summary>
        /// Relay for RshpSide.SlotRestrictionSetupNeeded; the original setup goes to the host and
        /// its answer, or null, goes back to the side.
        /// </summary>
        private SlotRestrictionSetup rshpSide_SlotRestrictionSetupNeeded(object sender, SlotRestrictionSetup originalSlotRestrictionSetup)
        {
            SlotRestrictionSetup newSlotRestrictionSetup = null;
            if (SlotRestrictionSetupNeeded != null)
            {
                newSlotRestrictionSetup = SlotRestrictionSetupNeeded(this, originalSlotRestrictionSetup);
            }
            return newSlotRestrictionSetup;
        }

        /// <summary>
        /// Relay for RshpSide.SlotRestrictionSetupFromInternalCodeNeeded; returns null when no
        /// handler is attached.
        /// </summary>
        private SlotRestrictionSetup rshpSide_SlotRestrictionSetupFromInternalCodeNeeded(object sender, int patternSlotInternalCode)
        {
            SlotRestrictionSetup newSlotRestrictionSetup = null;
            if (SlotRestrictionSetupFromInternalCodeNeeded != null)
            {
                newSlotRestrictionSetup = SlotRestrictionSetupFromInternalCodeNeeded(this, patternSlotInternalCode);
            }
            return newSlotRestrictionSetup;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Written only by SetVerbSemantic, so the semantic, its slot setup and its rshp info
        /// change together.
        /// </summary>
        private SemanticItem mySemantic;
        /// <summary>
        /// Semantic associated to the row - Corresponds to the SLOT semantic on the matches tab of the pattern linked to the Rshp
        /// </summary>
        public SemanticItem VerbSemantic
        {
            // Read-only; callers change it through SetVerbSemantic so that RefreshSemantic runs.
            get { return mySemantic; }
        }

        /// <summary>
        /// Rshp sub semantic group id - label
        /// It can only be used when semantic is not null
        /// </summary>
        public int SubSemanticGroupId
        {
            // The NumericUpDown holds a decimal, so any fractional part is dropped by the cast.
            get { return (int)groupIdNumericUpDown.Value; }
            // NumericUpDown throws ArgumentOutOfRangeException when the value falls outside its
            // Minimum..Maximum range, which here comes from the resource file; LoadRshp and
            // removeSubSemanticButton_Click both go through this setter.
            set { groupIdNumericUpDown.Value = value; }
        }

        /// <summary>
        /// Backing field for SubSemantic; kept apart from the verb semantic and cleared only by
        /// removeSubSemanticButton_Click or a null assignment.
        /// </summary>
        private SemanticItem _subSemantic;
        /// <summary>
        /// Rshp sub semantic
        /// It can only be used when semantic is not null
        /// </summary>
        public SemanticItem SubSemantic
        {
            get { return _subSemantic; }
            // Mirrors the chosen sub-semantic into the read-only text box; it does not validate,
            // so callers such as AddSubSemantic call ValidateRow themselves.
            set 
            {
                _subSemantic = value;
                if (_subSemantic != null)
                {
                    subSemanticTextBox.Text = _subSemantic.Name;  
                }
                else
                {
                    // A null sub-semantic leaves the box empty rather than showing a placeholder.
                    subSemanticTextBox.Text = string.Empty;
                }
                
            }
        }

        /// <summary>
        /// Slot restriction settup used on the restriction tab of the pattern linked to the rshp
        /// Used only when the semantic was not selected from the existing semantics
        /// </summary>
        private SlotSetup myVerbSemanticSlotSetup;
        /// <summary>
        /// Set through SetVerbSemantic, and created lazily by GetRshpSetup when a verb semantic
        /// exists without a slot setup.
        /// </summary>
        public SlotSetup VerbSemanticSlotSetup
        {
            get { return myVerbSemanticSlotSetup; }
        }

        /// <summary>
        /// Sets a new verb semantic
        /// </summary>
        /// <param name="semanticItem"></param>
        /// <param name="slotSetup"></param>
        public void SetVerbSemantic(SemanticItem semanticItem, SlotSetup slotSetup, Pattern_SLOT_RSHP_Info rshpInfo)
        {
            // All three values are replaced together; RemoveVerbSide calls this with the current
            // semantic and two nulls, keeping the semantic while dropping its slot setup and rshp
            // info.
            mySemantic = semanticItem;
            mySemanticRshpInfo = rshpInfo;
            myVerbSemanticSlotSetup = slotSetup;
            // Updates the verb semantic text box and the background colour of both semantic boxes
            // to the new state.
            RefreshSemantic();
        }

        /// <summary>
        /// Only its FormalizationCode is read, when GetRshpSetup builds a semantic-only verb side.
        /// </summary>
        private Pattern_SLOT_RSHP_Info mySemanticRshpInfo;

        /// <summary>
        /// The RshpSide currently shown in verbSidePanel, or null when the verb has no term.
        /// </summary>
        private RshpSide verbTerm;
        /// <summary>
        /// Property by wich the verb term can be read or set
        /// </summary>
        public RshpSide VerbTerm
        {
            set
            {
                // Assigning here does not reparent the control; DoDragDrop moves the side into
                // verbSidePanel after setting this.
                verbTerm = value;

                //Programatically sets which controls will or will not be visible
                addVerbTermButton.Visible = verbTerm == null;
                // The add-term button and its label are shown only while no verb term is present,
                // so a null assignment brings them back.
                addNewVerbLabel.Visible = verbTerm == null;

                // Refreshed here because removing or adding a verb term goes through this setter.
                RefreshSemantic();
            }
            get
            {
                return verbTerm;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public GraphicRshp()
        {
            // Builds the designer layout: fixed side1Panel and side2Panel columns, the verb panel
            // and the key panel with its designer connector lines.
            InitializeComponent();
        }
        /// <summary>
        /// Initializes an rshp
        /// </summary>
        /// <param name="dataStore"></param>
        /// <returns></returns>
        public bool Init(DataStore dataStore)
        {
            // Hands the DataStore to the base control; GetRshpSideFromTokenAndSlotIndex later
            // passes the inherited dataStore field to every new RshpSide.
            return base.Init(dataStore);
        }
        #endregion

        /// <summary>
        /// Every paint realigns the connector lines, and RePaint may add or dispose lines in
        /// keyPanel while doing so.
        /// </summary>
        void GraphicRshp_Paint(object sender, PaintEventArgs e)
        {
            RePaint();
        }

        /// <summary>
        /// Resizing changes column widths, so the connector lines and the verb panel position are
        /// recomputed.
        /// </summary>
        void GraphicRshp_SizeChanged(object sender, EventArgs e)
        {
            RePaint();
        }

        /// <summary>
        /// Shared DragEnter handler for the designer panels and the runtime slot panels; the branch
        /// is chosen by the sender's exact type, so subclasses match neither branch and the effect
        /// is left unchanged.
        /// </summary>
        void sidePanel_DragEnter(object sender, DragEventArgs e)
        {
            if (sender != null)
            {
                if (sender.GetType() == typeof(GradientPanel))
                {
                    RshpSlot_DragEnter((GradientPanel)sender, e);
                }
                else if (sender.GetType() == typeof(RshpSide))
                {
                    RshpSlot_DragEnter((GradientPanel)sender, e);
                }
            }
        }

        /// <summary>
        /// Attached to runtime slot panels by DoDragDrop; routes to the overload that inserts a new
        /// column at the target's position.
        /// </summary>
        void sidePanel_DragDrop(object sender, DragEventArgs e)
        {
            DoDragDrop(sender, e);
        }

        /// <summary>
        /// The fixed left panel never receives the side itself; a new column is appended to the
        /// left sides and the drop lands there.
        /// </summary>
        void side1Panel_DragDrop(object sender, DragEventArgs e)
        {
            AddNewLeftHandSide(sender, e);
        }
        /// <summary>
        /// The fixed right panel never receives the side itself; a new column is inserted just
        /// before it and the drop lands there.
        /// </summary>
        void side2Panel_DragDrop(object sender, DragEventArgs e)
        {
            AddNewRightHandSide(sender, e);
        }

        /// <summary>
        /// Subscribed on every RshpSide created here, so pressing the left button on a side starts
        /// dragging that side as the drag data.
        /// </summary>
        void slotRestriction_MouseDown(object sender, MouseEventArgs e)
        {
            //Only left button can drag
            if (e.Button == MouseButtons.Left)
            {
                StartDragDrop(sender);
            }
        }

        /// <summary>
        /// The menu item is shared by every RshpSide through rshpSlotRestrictionMenuStrip, so the
        /// side to delete is found from the menu's SourceControl.
        /// </summary>
        void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender != null && sender.GetType() == typeof(ToolStripMenuItem))
            {
                DeleteRshpSlot((ToolStripMenuItem)sender);
            }
        }

        /// <summary>
        /// Both side add-term buttons share this handler; AddNonExistingRhspSide decides left or
        /// right from the button's parent panel.
        /// </summary>
        void addNonExistingRshpSide_Click(object sender, EventArgs e)
        {
            if (sender != null && sender.GetType() == typeof(Button))
            {
                AddNonExistingRhspSide((Button)sender);
            }
        }

        /// <summary>
        /// Wired to the verb panel's add-term button.
        /// </summary>
        void addNonExistingVerbRshpSide_Click(object sender, EventArgs e)
        {
            AddNonExistingVerbSide();
        }

        /// <summary>
        /// The search button and a click on the read-only verb semantic box both open the same
        /// semantic picker.
        /// </summary>
        void addVerbSemanticButton_Click(object sender, EventArgs e)
        {
            AddVerbSemantic();
        }

        /// <summary>
        /// The text box is read-only, so clicking it opens the picker instead of allowing typing.
        /// </summary>
        void verbSemanticTextBox_Click(object sender, EventArgs e)
        {
            AddVerbSemantic();
        }
        /// <summary>
        /// Loads the rshp using the rshp basic design
        /// </summary>
        /// <param name="rshp_PatternSlotSetup"></param>
        public bool LoadRshp(Rshp_PatternSlotSetup rshp_PatternSlotSetup)
        {
            // Stays false unless the verb block runs, so a setup without a usable verb side loads
            // nothing except the error label, and its left and right sides are skipped.
            bool retValue = false;
            // Null or invalid setups return false without touching any control.
            if (rshp_PatternSlotSetup != null && rshp_PatternSlotSetup.IsValid())
            {
                // The setup's loading error message is shown even when the rest of the load
                // succeeds.
                rshpErrorMessageLabel.Text = rshp_PatternSlotSetup.LoadingErrorMessage;
                //Verb
                if (rshp_PatternSlotSetup.VerbSide != null && rshp_PatternSlotSetup.VerbSide.SlotSetup != null
                    && rshp_PatternSlotSetup.VerbSide.RshpInfo != null && rshp_PatternSlotSetup.VerbSide.SlotSetup.SlotRestrictions != null
                    && rshp_PatternSlotSetup.VerbSide.SlotSetup.SlotRestrictions.Count > 0 && rshp_PatternSlotSetup.VerbSide.SlotSetup.SlotRestrictions[0] != null
                    && rshp_PatternSlotSetup.VerbSide.RshpInfo != null)
                {
                    SlotRestrictionSetup slotRestriction = rshp_PatternSlotSetup.VerbSide.SlotSetup.SlotRestrictions[0];
                    // The stored verb tokens are dropped onto verbSidePanel as a verb, reusing the
                    // saved RshpInfo instead of a new one.
                    if (rshp_PatternSlotSetup.VerbSide.GraphicTokens != null)
                    {
                        //Adds the verb term to the verb side
                        retValue = DoDragDrop(verbSidePanel, rshp_PatternSlotSetup.VerbSide.GraphicTokens, true, rshp_PatternSlotSetup.VerbSide.RshpInfo);
                    }

                    // Both branches set retValue to true, so a verb side with a slot setup and
                    // rshp info counts as loaded even if its token drop returned false.
                    if (rshp_PatternSlotSetup.VerbSide.RshpInfo.SemanticKindOfTheSLOT != null)
                    {
                        //Adds the existing verb semantic
                        SetVerbSemantic(rshp_PatternSlotSetup.VerbSide.RshpInfo.SemanticKindOfTheSLOT, rshp_PatternSlotSetup.VerbSide.SlotSetup, rshp_PatternSlotSetup.VerbSide.RshpInfo);
                        retValue = true;
                    }
                    //Does not verify if there is a non-existing verb semantic since it can only be defined using a pattern slot
                    else
                    {
                        // Without a semantic, the slot setup and rshp info are still kept so
                        // GetRshpSetup can rebuild the verb side from them.
                        SetVerbSemantic(null, rshp_PatternSlotSetup.VerbSide.SlotSetup, rshp_PatternSlotSetup.VerbSide.RshpInfo);
                        retValue = true;
                    }

                    // Sub-semantic and group id are restored from the verb side's rshp info; the
                    // group id setter throws when the stored value is outside the control's range.
                    SubSemantic = rshp_PatternSlotSetup.VerbSide.RshpInfo.SubSemanticKindOfTheSLOT;
                    SubSemanticGroupId = rshp_PatternSlotSetup.VerbSide.RshpInfo.SubSemanticKindOfTheSLOT_GroupId;
                }

                //Left side
                if (retValue && rshp_PatternSlotSetup.LeftSides != null && rshp_PatternSlotSetup.LeftSides.Count > 0)
                {
                    // The index advances only after a successful drop; the first failing side ends
                    // the loop and makes LoadRshp return false, leaving the sides added so far and
                    // the empty column just created in place.
                    int i = 0;
                    while (retValue && i < rshp_PatternSlotSetup.LeftSides.Count)
                    {
                        //Adds the side without repainting
                        GradientPanel gradientPanel = AddSideToTheRightOfTheLeftSides();

                        // Drops the saved tokens as a non-verb side into the freshly created empty
                        // column, reusing the saved rshp info.
                        retValue = DoDragDrop(gradientPanel, rshp_PatternSlotSetup.LeftSides[i].GraphicTokens, false, rshp_PatternSlotSetup.LeftSides[i].RshpInfo);
                        if (retValue)
                        {
                            i++;
                        }
                    }
                }
                //Right side
                if (retValue && rshp_PatternSlotSetup.RightSides != null && rshp_PatternSlotSetup.RightSides.Count > 0)
                {
                    // Right sides are inserted just before the fixed right panel; starting from
                    // [fixed], loading A then B gives [A, fixed] and then [A, B, fixed], so the
                    // saved order is kept.
                    int i = 0;
                    while (retValue && i < rshp_PatternSlotSetup.RightSides.Count)
                    {
                        //Adds the side without repainting
                        GradientPanel gradientPanel = AddSideToTheLeftOfTheRightSides();

                        // Same drop as for the left sides, with the saved rshp info of each right
                        // side.
                        retValue = DoDragDrop(gradientPanel, rshp_PatternSlotSetup.RightSides[i].GraphicTokens, false, rshp_PatternSlotSetup.RightSides[i].RshpInfo);
                        if (retValue)
                        {
                            i++;
                        }
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Gets rshp slot info to be linked to a pattern
        /// </summary>
        /// <param name="rshpIndex"></param>
        /// <returns></returns>
        public Rshp_PatternSlotSetup GetRshpSetup(int rshpIndex)
        {
            // Stays null when IsValid fails, so callers get null for an incomplete rshp.
            Rshp_PatternSlotSetup rshpSetup = null;
            if (IsValid())
            {
                //Creates a new Rshp based on the user's preferences
                rshpSetup = new Rshp_PatternSlotSetup();

                //Verb side
                if (VerbTerm != null)
                {
                    // The verb term contributes its own slot setup and rshp info; the trailing
                    // null matches the other side constructions in this method.
                    rshpSetup.VerbSide = new Rshp_PatternSlotBitSetup(VerbTerm.SlotSetup, verbTerm.RshpInfo, null);
                    // Whatever role the verb term had, the verb side is written with a verb role.
                    if (!rshpSetup.VerbSide.RshpInfo.RoleOfTheSLOT.IsVerb())
                    {
                        //Must be set as VERB_Side
                        rshpSetup.VerbSide.RshpInfo.RoleOfTheSLOT = PatternSLOTKind.VERBSide;
                    }
                    // Every part of the rshp receives the same rshp index, which ties verb, left
                    // and right slots together.
                    rshpSetup.VerbSide.RshpInfo.RSHP_OfTheSLOT = rshpIndex;
                }
                // A semantic-only verb needs its own slot setup; one built from a term is reused
                // as it stands.
                if (VerbSemantic != null)
                {
                    // Reached when no verb term exists or the term has no slot setup, so the verb
                    // side is rebuilt around the semantic.
                    if (rshpSetup.VerbSide == null || rshpSetup.VerbSide.SlotSetup == null)
                    {
                        //If the semenatic was not selected from the existing ones, a new sllot setup must be created
                        if (myVerbSemanticSlotSetup == null)
                        {
                            myVerbSemanticSlotSetup = new SlotSetup();
                            myVerbSemanticSlotSetup.SlotRestrictions = new List<SlotRestrictionSetup>();
                            // The single restriction comes from the host through
                            // SlotRestrictionSetupFromNonExistingSemanticForAVerbSideNeeded, and
                            // is null when no handler is attached.
                            myVerbSemanticSlotSetup.SlotRestrictions.Add(GetSlotRestrictionSetupFromNonExistingSemanticForAVerbSide(VerbSemantic));
                        }
						// A new rshp info is built; only the formalization code of the stored
						// semantic rshp info is carried over.
						Pattern_SLOT_RSHP_Info part2info = new Pattern_SLOT_RSHP_Info();
                        if (mySemanticRshpInfo != null)
                        {
                            part2info.FormalizationCode = mySemanticRshpInfo.FormalizationCode;
                        }

                        // Replaces any verb side created from a term without a slot setup.
                        rshpSetup.VerbSide = new Rshp_PatternSlotBitSetup(myVerbSemanticSlotSetup, part2info, null);
                        // A semantic-only verb side is given role Semantic and concept order 0.
                        rshpSetup.VerbSide.RshpInfo.RoleOfTheSLOT = PatternSLOTKind.Semantic;
                        rshpSetup.VerbSide.RshpInfo.RSHP_OfTheSLOT = rshpIndex;
                        rshpSetup.VerbSide.RshpInfo.ConceptOrderOfTheSLOT = 0;
                    }

                    // Set on either kind of verb side, so a term-based verb carries the chosen
                    // semantic too.
                    rshpSetup.VerbSide.RshpInfo.SemanticKindOfTheSLOT = VerbSemantic;
                }
                // IsValid requires a verb term or a semantic, so VerbSide is set here; the
                // RshpInfo check covers a term whose rshp info is null.
                if (rshpSetup.VerbSide != null && rshpSetup.VerbSide.RshpInfo != null)
                {
                    rshpSetup.VerbSide.RshpInfo.SubSemanticKindOfTheSLOT = SubSemantic;
                    rshpSetup.VerbSide.RshpInfo.SubSemanticKindOfTheSLOT_GroupId = SubSemanticGroupId;
                }
                //Left & right sides
                List<KeyValuePair<SlotSetup, Pattern_SLOT_RSHP_Info>> leftSidePatternSlotInfo = GetPattern_SLOT_RSHP_InfoFromSide(leftSidesTableLayoutPanel);
                List<KeyValuePair<SlotSetup, Pattern_SLOT_RSHP_Info>> rightSidePatternSlotInfo = GetPattern_SLOT_RSHP_InfoFromSide(rightSidesTableLayoutPanel);

                if (leftSidePatternSlotInfo != null && leftSidePatternSlotInfo.Count > 0)
                {
                    // Each left side's rshp info is stamped with the rshp index before being
                    // wrapped in a new bit setup.
                    foreach (KeyValuePair<SlotSetup, Pattern_SLOT_RSHP_Info> slotSeupAndPattern_SLOT_RSHP_Info in leftSidePatternSlotInfo)
                    {
                        slotSeupAndPattern_SLOT_RSHP_Info.Value.RSHP_OfTheSLOT = rshpIndex;
                        rshpSetup.LeftSides.Add(new Rshp_PatternSlotBitSetup(slotSeupAndPattern_SLOT_RSHP_Info.Key, slotSeupAndPattern_SLOT_RSHP_Info.Value, null));
                    }
                }
                if (rightSidePatternSlotInfo != null && rightSidePatternSlotInfo.Count > 0)
                {
                    // Same stamping for right sides, which keep their column order in RightSides.
                    foreach (KeyValuePair<SlotSetup, Pattern_SLOT_RSHP_Info> slotSeupAndPattern_SLOT_RSHP_Info in rightSidePatternSlotInfo)
                    {
                        slotSeupAndPattern_SLOT_RSHP_Info.Value.RSHP_OfTheSLOT = rshpIndex;
                        rshpSetup.RightSides.Add(new Rshp_PatternSlotBitSetup(slotSeupAndPattern_SLOT_RSHP_Info.Key, slotSeupAndPattern_SLOT_RSHP_Info.Value, null));
                    }
                }
            }
            return rshpSetup;
        }

        /// <summary>
        /// Walks row 0 of a side table and pairs each RshpSide's slot setup with its rshp info;
        /// cells that are not exactly GradientPanel, or whose first child is not an RshpSide, are
        /// skipped.
        /// </summary>
        private static List<KeyValuePair<SlotSetup, Pattern_SLOT_RSHP_Info>> GetPattern_SLOT_RSHP_InfoFromSide(TableLayoutPanel sidePanel)
        {
            // Null only when the table is null; otherwise an empty list is returned when no side
            // is placed.
            List<KeyValuePair<SlotSetup, Pattern_SLOT_RSHP_Info>> patternSlotInfos = null;

            if (sidePanel != null)
            {
                patternSlotInfos = new List<KeyValuePair<SlotSetup, Pattern_SLOT_RSHP_Info>>();
                for (int i = 0; i < sidePanel.ColumnCount; i++)
                {
                    Control ctrl = sidePanel.GetControlFromPosition(i, 0);

                    if (ctrl != null && ctrl.GetType() == typeof(GradientPanel))
                    {
                        GradientPanel right2Panel = (GradientPanel)ctrl;
                        // Only the first child is inspected; a slot panel holds a single RshpSide
                        // once a drop has finished.
                        if (right2Panel.Controls.Count > 0 && right2Panel.Controls[0].GetType() == typeof(RshpSide))
                        {
                            RshpSide rshpSide = (RshpSide)right2Panel.Controls[0];
                            patternSlotInfos.Add(new KeyValuePair<SlotSetup, Pattern_SLOT_RSHP_Info>(rshpSide.SlotSetup, rshpSide.RshpInfo));
                        }
                    }
                }
            }
            return patternSlotInfos;
        }

        /// <summary>
        /// Refreshes the semantic based on its state
        /// </summary>
        private void RefreshSemantic()
        {
            // The default of a reference type is null, so with no verb semantic the box is cleared
            // and shown with the information colour.
            var semantic = default(SemanticItem);
            // Nullable so "not set" and false behave the same in the colour choice below.
            bool? useTextColorSettings = null;

            //Slot restrictions coexistance - One the the two
            if (mySemantic != null)
            {
                semantic = mySemantic;
                useTextColorSettings = true;
            }

            // Cleared first so a null semantic leaves the box empty.
            verbSemanticTextBox.Text = string.Empty;
            if (semantic != null)
            //Semantic
            {
                //Instead of empty is the null name "-";
                verbSemanticTextBox.Text = semantic.Name.GetFormattedSemantic();
            }
            // With a semantic both semantic boxes use the select-element colour; otherwise both
            // use the information colour, even when a sub-semantic is set.
            if (useTextColorSettings.HasValue && useTextColorSettings.Value)
            {
                verbSemanticTextBox.BackColor = Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
                subSemanticTextBox.BackColor = Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            }
            else
            {
                verbSemanticTextBox.BackColor = Cake.DomainReuser.Properties.Settings.Default.TextBoxInformation;
                subSemanticTextBox.BackColor = Cake.DomainReuser.Properties.Settings.Default.TextBoxInformation;
            }
        }

        /// <summary>
        /// Lines in keyPanel are matched to columns by position: the sorted lines are split so the
        /// first left-ColumnCount lines serve the left columns and the next right-ColumnCount lines
        /// serve the right columns.
        /// </summary>
        private void RePaint()
        {
            //Gets the gradient lines that connect the sides
            List<GradientLine> sideLines = keyPanel.Controls.Cast<Control>().Where(ctrl => ctrl.GetType() == typeof(GradientLine) && ctrl != verbLine && ctrl != horizontalLine).OrderBy(ctrl => ctrl.Location.X).Select(ctrl => (GradientLine)ctrl).ToList();
            //Divides the lines
            List<GradientLine> leftSideLines = null;
            // Holds the lines after the left ones, limited to the number of right columns.
            List<GradientLine> rightSideLines = null;
            // Filled only when lines outnumber the columns.
            List<GradientLine> extraSideLines = null;

            //Gets the middle of the key panel by obtaining the sum of the widths of the columns existent in the left side
            int keyWidth = leftSidesTableLayoutPanel.GetTotalWidth();

            // Running X position for the right sides; it starts where the left sides end and grows
            // by each right column's width.
            int horizontalTextPosition = keyWidth;

            if (sideLines != null)
            {
                //Left side lines
                leftSideLines = sideLines.Take(leftSidesTableLayoutPanel.ColumnCount).ToList();
                //Right side lines
                rightSideLines = sideLines.Skip(leftSidesTableLayoutPanel.ColumnCount).Take(rightSidesTableLayoutPanel.ColumnCount).ToList();

                // Example: 3 left and 2 right columns with 4 lines give 3 left lines and 1 right
                // line, so offset is 1 and one line is added.
                int offset = ((leftSidesTableLayoutPanel.ColumnCount + rightSidesTableLayoutPanel.ColumnCount) - (leftSideLines.Count + rightSideLines.Count));
                //Not enough lines to show columns
                if (offset > 0)
                {
                    //Adds the needed lines
                    for (int i = 0; i < offset; i++)
                    {
                        // New lines sit at their default position and are not in sideLines, so a
                        // side whose lines were short is not moved until the next RePaint.
                        keyPanel.Controls.Add(GetRshpSideLine());
                    }
                }

                //More lines than columns - only happens after a deletion was performed
                else if ((leftSidesTableLayoutPanel.ColumnCount + rightSidesTableLayoutPanel.ColumnCount) < sideLines.Count)
                {
                    // Example: 4 columns and 6 lines leave the 2 lines furthest to the right to be
                    // disposed and removed.
                    extraSideLines = sideLines.Skip(leftSidesTableLayoutPanel.ColumnCount + rightSidesTableLayoutPanel.ColumnCount).ToList();
                    if (extraSideLines != null && extraSideLines.Count > 0)
                    {
                        foreach (GradientLine toBeRemovedLine in extraSideLines)
                        {
                            toBeRemovedLine.Dispose();
                            keyPanel.Controls.Remove(toBeRemovedLine);
                        }
                    }
                }
            }
            //Changes
            verbLine.SuspendLayout();
            // Layout is suspended on every control moved below and resumed once all positions are
            // set.
            horizontalLine.SuspendLayout();
            leftSidesTableLayoutPanel.SuspendLayout();
            rightSidesTableLayoutPanel.SuspendLayout();
            //Side lines
            if (sideLines != null && sideLines.Count > 0)
            {
                // Only lines gathered at the start are suspended; lines added above in this call
                // are left as they are.
                sideLines.ForEach(sideLine => sideLine.SuspendLayout());
            }
            // Suspends this control's own layout last; it is resumed last as well.
            SuspendLayout();

            //Moves the verb line by subtracting half of its width
            verbLine.Location = new System.Drawing.Point(keyWidth - verbLine.Width / 2, verbLine.Location.Y);
            //Moves the verb side by subtracting half of its width
            int verbSidePosition = keyWidth - verbSidePanel.GetTotalWidth() / 2;

            //It cannot be outside of the verb panel bounds
            if (verbSidePosition < 0)
            {
                // Example: keyWidth 100 and a verb side 300 wide give 100 - 150 = -50, clamped to
                // 0.
                verbSidePosition = 0;
            }
            else if ((verbSidePosition + verbSidePanel.Width) > verbPanel.GetTotalWidth())
            {
                // Example: keyWidth 450, verb side width 200 and verb panel width 400 give 350,
                // and 350 + 200 > 400, so the position becomes 200.
                verbSidePosition = verbPanel.GetTotalWidth() - verbSidePanel.Width;
            }

            // Only X changes; the vertical place of the verb side is kept.
            verbSidePanel.Location = new System.Drawing.Point(verbSidePosition, verbSidePanel.Location.Y);
            //Moves the left hand sides and connection lines
            //The nedeed number of lines is the same as the number of columns so no extensions are needed
            if (leftSideLines != null && leftSidesTableLayoutPanel.ColumnCount <= leftSideLines.Count)
            {
                // Each left line's X is set to the centre of its column; example: columns 120 and
                // 80 wide put the lines at 60 and 160.
                int panelWidth = 0;
                // Running left edge of the next left column, measured from the start of the key
                // panel.
                int lastLefSidesLineX = 0;
                // Skipped entirely when there are fewer lines than left columns; RePaint adds
                // lines above and a later pass aligns them.
                for (int i = 0; i < leftSideLines.Count; i++)
                {
                    // Empty cells do not move a line or advance the running position.
                    Control ctrl = leftSidesTableLayoutPanel.GetControlFromPosition(i, 0);
                    if (ctrl != null)
                    {
                        panelWidth = ctrl.GetTotalWidth();
                        leftSideLines[i].Location = new System.Drawing.Point(panelWidth / 2 + lastLefSidesLineX, leftSideLines[i].Location.Y);
                        lastLefSidesLineX += panelWidth;
                    }
                }
            }

            //Moves the right hand sides and connection lines
            //The nedeed number of lines is the same as the number of columns so no extensions are needed
            if (rightSideLines != null && rightSidesTableLayoutPanel.ColumnCount <= rightSideLines.Count)
            {
                // Right lines start from keyWidth; example: keyWidth 200 and columns 100 and 60
                // wide put the lines at 250 and 330.
                int actualWidth = 0;
                int panelWidth = 0;
                for (int i = 0; i < rightSideLines.Count; i++)
                {
                    Control ctrl = rightSidesTableLayoutPanel.GetControlFromPosition(i, 0);
                    if (ctrl != null)
                    {
                        // Same width measure as the left sides, so both halves line up under their
                        // columns.
                        panelWidth = ctrl.GetTotalWidth();
                        actualWidth = panelWidth;
                        // actualWidth always equals panelWidth here, so each line sits at its
                        // column's centre.
                        rightSideLines[i].Location = new System.Drawing.Point(actualWidth / 2 + horizontalTextPosition, rightSideLines[i].Location.Y);
                        horizontalTextPosition += panelWidth;
                    }
                }
            }

            //Resizes the horizontal line to half of the sum of both sides widths
            horizontalLine.Size = new System.Drawing.Size((leftSidesTableLayoutPanel.GetTotalWidth() + rightSidesTableLayoutPanel.GetTotalWidth()) / 2, horizontalLine.Size.Height);

            // With lines on both sides the horizontal line spans from the first left line to the
            // right edge of the last right line.
            if (leftSideLines != null && leftSideLines.Count > 0 && rightSideLines != null && rightSideLines.Count > 0)
            {
                //Starts the horizontal line at the first left side line
                horizontalLine.Location = new System.Drawing.Point(leftSideLines.First().Location.X, horizontalLine.Location.Y);
                //Sets the horizontal line size
                GradientLine lastLine = rightSideLines.Last();
                // Example: first left line at 60 and last right line at 330 with width 3 give 333
                // - 60 = 273.
                horizontalLine.Size = new System.Drawing.Size(lastLine.Location.X + lastLine.Size.Width - leftSideLines.First().Location.X, horizontalLine.Size.Height);
            }

            //Resuming all the changes done to the controls
            verbLine.ResumeLayout(false);
            // Resumes without forcing layout; the single PerformLayout at the end applies all the
            // moves.
            horizontalLine.ResumeLayout(false);
            leftSidesTableLayoutPanel.ResumeLayout(false);
            rightSidesTableLayoutPanel.ResumeLayout(false);
            //Side lines
            if (sideLines != null && sideLines.Count > 0)
            {
                // Mirrors the suspend loop, again for the lines gathered at the start only.
                sideLines.ForEach(sideLine => sideLine.ResumeLayout(false));
            }
            ResumeLayout(false);
            // Applies all the pending position and size changes in one layout pass.
            PerformLayout();
        }

        /// <summary>
        /// The data object is the dragged control itself, so drop targets read it back with
        /// GetData(typeof(RshpSide)).
        /// </summary>
        private void StartDragDrop(object sender)
        {
            // Stays false only when starting the drag throws.
            bool validDrag = false;
            try
            {
                //Drag and drop
                DoDragDrop(sender, DragDropEffects.Copy);
                // The arguments resolve to Control.DoDragDrop, which returns only once the drag
                // ends, so the drop handlers have already run by this point.
                validDrag = true;
            }
            catch (Exception ex)
            {
                // The exception is logged and the user only sees the generic warning below.
                LogV15.GetInstance().WriteException(ex);
                validDrag = false;
            }
            //If something happens during the drag
            if (validDrag == false)
            {
                MessageBox.Show(this.FindForm(), Cake.DomainReuser.Properties.Resources.COULD_NOT_DRAG_SLOT_RESTRICTION, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Decides the drag effect: Copy when the dragged GraphicToken or RshpSide does not already
        /// sit inside the target panel, otherwise None, so a side cannot be dropped back onto its
        /// own slot.
        /// </summary>
        private void RshpSlot_DragEnter(GradientPanel panel, DragEventArgs e)
        {
            // Any exception sets the effect to None, which refuses the drop without a message.
            try
            {
                //Only really existing slots can be ovewritten
                //Since both panels get the same sender on empty rshp sides the rshp sides dragged are not allowed
                if (panel == verbSidePanel || panel == side1Panel || panel == side2Panel || panel != null)
                {
                    Control sender;
                    Term_Tag rootTerm_Tag = null;
                    SyntaxInputInfo slotRestriction = null;
                    SlotSetup slotSetup = null;

                    //From Token
                    sender = (Control)e.Data.GetData(typeof(GraphicToken));
                    if (sender == null)
                    {
                        // The dragged RshpSide supplies both the slot setup and the token it was
                        // built from.
                        RshpSide rshpSide = (RshpSide)e.Data.GetData(typeof(RshpSide));
                        sender = rshpSide;
                        if (rshpSide != null)
                        {
                            slotSetup = rshpSide.SlotSetup;
                            if (rshpSide.Token != null)
                            {
                                slotRestriction = rshpSide.Token;
                            }
                        }
                    }
                    else
                    {
                        GraphicToken token = (GraphicToken)sender;
                        if (token.Token != null)
                        {
                            // Expects the token to sit in a table layout inside a GraphicTokens
                            // list, the same parent chain DoDragDrop relies on.
                            GraphicTokens graticTokenList = (GraphicTokens)token.Parent.Parent;
                            slotSetup = graticTokenList.SlotSetup;
                            if (token.Token.InputInfo != null && token.Token.InputInfo.InputTerm_Tag != null)
                            {
                                // Only tokens that carry an input term tag count as a slot
                                // restriction.
                                slotRestriction = token.Token;
                            }
                        }
                    }

                    //Rshp and Token dragging
                    if (slotRestriction != null && slotRestriction != null && slotRestriction.InputInfo != null && slotRestriction.InputInfo.InputTerm_Tag != null)
                    {
                        // The root term tag of the dragged input is resolved here.
                        rootTerm_Tag = slotRestriction.InputInfo.InputTerm_Tag.RootTermTag();
                    }

                    //Only when the items are distinct is that the slot restriction can be set
                    if (sender.Parent != panel)
                    {
                        // Copy is allowed for a control with no parent as well as for one parented
                        // elsewhere.
                        if (sender != null && (sender.Parent == null || (sender.Parent != null && sender.Parent != panel)))
                        {
                            e.Effect = DragDropEffects.Copy;
                        }
                        else
                        {
                            e.Effect = DragDropEffects.None;
                        }
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Looks for the given slot setup among the verb term and the left and right sides,
        /// comparing with ==.
        /// </summary>
        [Obsolete("V14.1 Does not hold any physical restriction to disable more than one slot as parts of a RSHP")]
        private bool ContainsSlot(SlotSetup newClarifierRuleBitForSlot)
        {
            // Null input returns false without inspecting any side.
            bool retValue = false;

            if (newClarifierRuleBitForSlot != null)
            {
                //Verb term slot already exists
                retValue = VerbTerm != null && VerbTerm.SlotSetup != null && VerbTerm.SlotSetup == newClarifierRuleBitForSlot;

                if (!retValue)
                {
                    //Gets all the side slots
                    List<KeyValuePair<SlotSetup, Pattern_SLOT_RSHP_Info>> leftSidePatternSlotInfos = GetPattern_SLOT_RSHP_InfoFromSide(leftSidesTableLayoutPanel);
                    List<KeyValuePair<SlotSetup, Pattern_SLOT_RSHP_Info>> rightSidePatternSlotInfos = GetPattern_SLOT_RSHP_InfoFromSide(rightSidesTableLayoutPanel);

                    //One of the side slot already exists
                    if (!retValue && leftSidePatternSlotInfos != null && leftSidePatternSlotInfos.Count > 0)
                    {
                        // Side lists come from GetPattern_SLOT_RSHP_InfoFromSide, so only cells
                        // holding an RshpSide are compared.
                        retValue = leftSidePatternSlotInfos.Any(slot => slot.Key == newClarifierRuleBitForSlot);
                    }
                    if (!retValue && rightSidePatternSlotInfos != null && rightSidePatternSlotInfos.Count > 0)
                    {
                        retValue = rightSidePatternSlotInfos.Any(slot => slot.Key == newClarifierRuleBitForSlot);
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Drop onto the verb panel: either format is taken as the new verb term; when neither is
        /// present DoDragDrop receives null, returns false and the warning is shown.
        /// </summary>
        private void verbSidePanel_DragDrop(object sender, DragEventArgs e)
        {
            bool dragDropWasDone = false;

            try
            {
                // Left null when the data holds neither a GraphicToken nor an RshpSide.
                Control draggableControl = null;
                //Drag and drop
                if (e.Data.GetDataPresent(typeof(GraphicToken)))
                {
                    GraphicToken token = (GraphicToken)e.Data.GetData(typeof(GraphicToken));
                    draggableControl = token;
                }
                else if (e.Data.GetDataPresent(typeof(RshpSide)))
                {
                    RshpSide side = (RshpSide)e.Data.GetData(typeof(RshpSide));
                    draggableControl = side;
                }

                // Unlike side drops, no RePaint follows, since the verb does not change the side
                // columns.
                dragDropWasDone = DoDragDrop(verbSidePanel, draggableControl, true);
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                dragDropWasDone = false;
            }
            if (!dragDropWasDone)
            {
                MessageBox.Show(this.FindForm(), Cake.DomainReuser.Properties.Resources.COULD_NOT_ADD_NEW_VERB_SLOT_RESTRICTION, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The new column and its connector line are created before the drop is attempted and are
        /// not removed if the drop fails.
        /// </summary>
        private void AddNewLeftHandSide(object sender, DragEventArgs e)
        {
            bool dragDropWasDone = false;

            try
            {
                // The new column is appended after the last left column, keeping the fixed panel
                // first.
                GradientPanel gradientPanel = AddSideToTheRightOfTheLeftSides();
                if (gradientPanel != null)
                {
                    Control draggableControl = null;
                    //Drag and drop
                    if (e.Data.GetDataPresent(typeof(GraphicToken)))
                    {
                        GraphicToken token = (GraphicToken)e.Data.GetData(typeof(GraphicToken));
                        draggableControl = token;
                    }
                    else if (e.Data.GetDataPresent(typeof(RshpSide)))
                    {
                        RshpSide side = (RshpSide)e.Data.GetData(typeof(RshpSide));
                        draggableControl = side;
                    }

                    // Passing false places the control as a side; the new slot is empty, so
                    // DoDragDrop takes its "adding a new element" branch.
                    dragDropWasDone = DoDragDrop(gradientPanel, draggableControl, false);
                    //Only a RePaint is needed
                    if (dragDropWasDone)
                    {
                        // Realigns the lines once the side has been placed and has its real width.
                        RePaint();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported through the same warning as a failed drop.
                LogV15.GetInstance().WriteException(ex);
                dragDropWasDone = false;
            }

            if (!dragDropWasDone)
            {
                MessageBox.Show(this.FindForm(), Cake.DomainReuser.Properties.Resources.COULD_NOT_ADD_NEW_LHS_SLOT_RESTRICTION, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Mirrors AddNewLeftHandSide; the new column is inserted just before the fixed right
        /// panel.
        /// </summary>
        private void AddNewRightHandSide(object sender, DragEventArgs e)
        {
            bool dragDropWasDone = false;

            try
            {
                // A failed drop still leaves this new column and its connector line in the table.
                GradientPanel gradientPanel = AddSideToTheLeftOfTheRightSides();
                if (gradientPanel != null)
                {
                    Control draggableControl = null;
                    //Drag and drop
                    if (e.Data.GetDataPresent(typeof(GraphicToken)))
                    {
                        GraphicToken token = (GraphicToken)e.Data.GetData(typeof(GraphicToken));
                        draggableControl = token;
                    }
                    else if (e.Data.GetDataPresent(typeof(RshpSide)))
                    {
                        RshpSide side = (RshpSide)e.Data.GetData(typeof(RshpSide));
                        draggableControl = side;
                    }

                    dragDropWasDone = DoDragDrop(gradientPanel, draggableControl, false);
                    //Only a RePaint is needed
                    if (dragDropWasDone)
                    {
                        RePaint();
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                dragDropWasDone = false;
            }

            if (!dragDropWasDone)
            {
                MessageBox.Show(this.FindForm(), Cake.DomainReuser.Properties.Resources.COULD_NOT_ADD_NEW_RHS_SLOT_RESTRICTION, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Adds a left side panel after the last left side panel
        /// </summary>
        /// <remarks>It is assumed that left elements are left aligned</remarks>
        /// <returns></returns>
        private GradientPanel AddSideToTheRightOfTheLeftSides()
        {
            // Column 0 holds the fixed left panel, so new left sides start at column 1. The new
            // side is appended after the last column.
            return AddSideAtIndex(leftSidesTableLayoutPanel, leftSidesTableLayoutPanel.ColumnCount, keyPanel, 0);
        }
        /// <summary>
        /// Adds a left side before the first left side panel
        /// </summary>
        private GradientPanel AddSideToTheLeftOfTheLeftSides()
        {
            // Inserts the new side at column 0, ahead of whatever column 0 holds; its line is
            // centred on half the new panel's width from the start of the key panel.
            return AddSideToTheLeft(leftSidesTableLayoutPanel, keyPanel, 0);
        }
        /// <summary>
        /// Adds a right side after the last right side panel
        /// </summary>
        private GradientPanel AddSideToTheRightOfTheRightSides()
        {
            // Appends after the last right column; the left sides' total width is the offset
            // because the right sides start where the left ones end.
            return AddSideToTheRight(rightSidesTableLayoutPanel, keyPanel, leftSidesTableLayoutPanel.GetTotalWidth());
        }
        /// <summary>
        /// Adds a right side panel before the last right side panel
        /// </summary>
        /// <remarks>It is assumed that right elements are left aligned</remarks>
        /// <returns></returns>
        private GradientPanel AddSideToTheLeftOfTheRightSides()
        {
            // Inserting at ColumnCount - 1 places the side just before the last column: starting
            // from [fixed], the first insert gives [A, fixed] and the second [A, B, fixed].
            return AddSideAtIndex(rightSidesTableLayoutPanel, rightSidesTableLayoutPanel.ColumnCount - 1, keyPanel, leftSidesTableLayoutPanel.GetTotalWidth());
        }

        /// <summary>
        /// Appends a column, fills it with a new slot panel and adds a connector line under its
        /// centre; despite the parameter name, any side table may be passed.
        /// </summary>
        private static GradientPanel AddSideToTheRight(TableLayoutPanel leftSidesTableLayoutPanel, Panel keyPanel, int offset)
        {
            // Null when either the table or the key panel is missing.
            GradientPanel retValue = null;
            if (leftSidesTableLayoutPanel != null && keyPanel != null)
            {
                // Read before ColumnCount++, so it is the index of the column about to be created.
                int lastColumnIndex = leftSidesTableLayoutPanel.ColumnCount;
                //Styles
                leftSidesTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                // The style is added first so the new column is auto-sized.
                leftSidesTableLayoutPanel.ColumnCount++;

                retValue = GetRshpSideSlot();
                leftSidesTableLayoutPanel.Controls.Add(retValue, lastColumnIndex, 0);

                // Line X is the width of the preceding columns plus the offset plus half the new
                // panel's width, then shifted left by half the line's width to centre it.
                int newPosition = GetLeftSidesWidthUpToColumn(leftSidesTableLayoutPanel, lastColumnIndex) + offset;

                newPosition += (retValue.Width / 2);

                GradientLine newLine = GetRshpSideLine();
                newLine.Location = new System.Drawing.Point(newPosition - newLine.Width / 2, newLine.Location.Y);

                // The line joins keyPanel, where RePaint later finds and realigns it.
                keyPanel.Controls.Add(newLine);
            }
            return retValue;
        }

        /// <summary>
        /// Adds a column at the end and moves it to index 0, then places the new slot panel and its
        /// line there.
        /// </summary>
        private static GradientPanel AddSideToTheLeft(TableLayoutPanel tableLayoutPanel, Panel keyPanel, int offset)
        {
            GradientPanel retValue = null;
            if (tableLayoutPanel != null && keyPanel != null)
            {
                //Styles
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                tableLayoutPanel.ColumnCount++;
                // New column was created at the last index, so it must be moved to the first one
                tableLayoutPanel.MoveColumns( 0, 1, true);

                retValue = GetRshpSideSlot();
                tableLayoutPanel.Controls.Add(retValue, 0, 0);

                // Nothing precedes column 0, so only the offset and half the panel's width set the
                // line's centre.
                int newPosition = offset;

                newPosition += retValue.Size.Width / 2;

                GradientLine newLine = GetRshpSideLine();

                newLine.Location = new System.Drawing.Point(newPosition - newLine.Width / 2, newLine.Location.Y);

                keyPanel.Controls.Add(newLine);
            }
            return retValue;
        }

        /// <summary>
        /// Valid indexes run from 0 to ColumnCount inclusive; ColumnCount itself means append.
        /// </summary>
        private static GradientPanel AddSideAtIndex(TableLayoutPanel tableLayoutPanel, int columnIndex, Panel keyPanel, int offset)
        {
            // Null when the table or key panel is missing or the index is out of range.
            GradientPanel retValue = null;

            // Example: with 2 columns, index 2 appends and skips the move, while index 1 moves
            // column 1 aside to make room.
            if (tableLayoutPanel != null && keyPanel != null && 0 <= columnIndex && columnIndex <= tableLayoutPanel.ColumnCount)
            {
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                // The new column first appears last, which is why the move below is needed for
                // inner indexes.
                tableLayoutPanel.ColumnCount++;
                // New column was created at the last index, so it must be moved to the desired one
                if (columnIndex < tableLayoutPanel.ColumnCount - 1)
                {
                    // Only needed when the target is not the freshly added last column.
                    tableLayoutPanel.MoveColumns(columnIndex, 1, true);
                }

                //Control
                retValue = GetRshpSideSlot();
                // The slot panel goes into row 0 at the requested column.
                tableLayoutPanel.Controls.Add(retValue, columnIndex, 0);

                //Gradient Line
                int newPosition = GetLeftSidesWidthUpToColumn(tableLayoutPanel, columnIndex) + offset;
                //Centers the connection
                newPosition += retValue.Size.Width / 2;
                //Alligns the line with the connection
                GradientLine newLine = GetRshpSideLine();

                // Centres the 3-pixel-wide line under the new panel.
                newLine.Location = new System.Drawing.Point(newPosition - newLine.Width / 2, newLine.Location.Y);

                // The line is added to keyPanel, where RePaint will realign it with the others.
                keyPanel.Controls.Add(newLine);
            }
            return retValue;
        }

        /// <summary>
        /// Gets the width taken by the controls placed before a column, starting from the centering offset of the first column
        /// </summary>
        private static int GetLeftSidesWidthUpToColumn(TableLayoutPanel tableLayoutPanel, int newColumnIndex)
        {
            // Stays 0 for a null table or one with no rows or columns.
            int width = 0;
            if (tableLayoutPanel != null && tableLayoutPanel.RowCount > 0 && tableLayoutPanel.ColumnCount > 0)
            {
                // Starts from half of GetActualColumnWidth(0) minus GetTotalWidth; example: 100
                // and 300 give -100, and cells before the column then add their widths.
                width = (tableLayoutPanel.GetActualColumnWidth(0) - tableLayoutPanel.GetTotalWidth()) / 2;
                for (int i = 0; i < newColumnIndex; i++)
                {
                    // Empty cells add nothing, so gaps do not shift later lines.
                    Control ctrl = tableLayoutPanel.GetControlFromPosition(i, 0);
                    if (ctrl != null)
                    {
                        width += ctrl.GetTotalWidth();
                    }
                }
            }
            return width;
        }

        /// <summary>
        /// Handles drops onto runtime slot panels; the sender must be exactly GradientPanel,
        /// otherwise the warning is shown.
        /// </summary>
        private void DoDragDrop(object sender, DragEventArgs e)
        {
            bool dragDropWasDone = false;

            if (sender != null && sender.GetType() == typeof(GradientPanel))
            {
                GradientPanel panel = (GradientPanel)sender;

                Control draggableControl = null;
                // Tracks whether a new RshpSide is about to be created from a token, which needs a
                // connector line of its own.
                bool draggingFromAToken = false;
                //Drag and drop
                if (e.Data.GetDataPresent(typeof(GraphicToken)))
                {
                    GraphicToken token = (GraphicToken)e.Data.GetData(typeof(GraphicToken));
                    draggableControl = token;
                    draggingFromAToken = true;
                }
                else if (e.Data.GetDataPresent(typeof(RshpSide)))
                {
                    RshpSide side = (RshpSide)e.Data.GetData(typeof(RshpSide));
                    draggableControl = side;
                }

                if (draggableControl != null)
                {
                    // The target already holds a side, so DoDragDrop inserts a new column at the
                    // target's index and the existing side shifts right.
                    dragDropWasDone = DoDragDrop(panel, draggableControl, false);
                    //Adds a new connection line when the dragged element comes from a token
                    if (dragDropWasDone && draggingFromAToken)
                    {
                        // The extra line keeps one line per column; its place is set by the
                        // RePaint below.
                        GradientLine newLine = GetRshpSideLine();

                        keyPanel.Controls.Add(newLine);
                    }
                }
            }
            if (dragDropWasDone)
            {
                // Lets pending layout and paint messages run before and after RePaint so it
                // measures the controls' settled sizes.
                Application.DoEvents();
                RePaint();
                Application.DoEvents();
            }
            else
            {
                // Also shown when the data holds neither a GraphicToken nor an RshpSide.
                MessageBox.Show(this.FindForm(), Cake.DomainReuser.Properties.Resources.COULD_NOT_DROP_SLOT_RESTRICTION, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private bool DoDragDrop(GradientPanel rshpSlot, Control draggableControl, bool isVerb)
        {
            // A null rshp info makes the main overload create a fresh Pattern_SLOT_RSHP_Info for
            // token drops.
            return DoDragDrop(rshpSlot, draggableControl, isVerb, null);
        }

        /// <summary>
        /// Places a dragged control into a slot panel and returns whether it worked. A
        /// GraphicTokens list is reduced to its first token, a token becomes a new RshpSide, and an
        /// existing RshpSide is moved as is. Side drops reparent the control before removing its
        /// old slot; verb drops first remove the current verb term.
        /// </summary>
        private bool DoDragDrop(GradientPanel rshpSlot, Control draggableControl, bool isVerb, Pattern_SLOT_RSHP_Info rshpSlotInfo)
        {
            bool retValue = false;
            // Null target or control returns false without any change.
            if (rshpSlot != null && draggableControl != null)
            {
                RshpSide rshpControl = null;
                //From a token list
                if (draggableControl.GetType() == typeof(GraphicTokens))
                {
                    // Only the first token of a dragged token list is used.
                    draggableControl = ((GraphicTokens)draggableControl).GraphicTokenList.First();
                }

                //From a token
                if (draggableControl.GetType() == typeof(GraphicToken))
                {
                    GraphicToken token = (GraphicToken)draggableControl;
                    // Expects the token in a TableLayoutPanel inside GraphicTokens; any other
                    // parent chain yields no RshpSide and the drop fails.
                    if (token.Parent != null && token.Parent.GetType() == typeof(TableLayoutPanel))
                    {
                        TableLayoutPanel tableLayoutPanel = (TableLayoutPanel)token.Parent;
                        if (tableLayoutPanel.Parent.GetType() == typeof(GraphicTokens))
                        {
                            GraphicTokens graphicTokens = (GraphicTokens)tableLayoutPanel.Parent;
                            SlotSetup slotSetup = graphicTokens.SlotSetup;

                            //Index of the slot in the restriction tab of the linked pattern listview 
                            var slotIndex = GetSlotIndexInternal(graphicTokens);

                            // Without a slot index from the host no side is built, so rshpControl
                            // stays null.
                            if (slotIndex.HasValue)
                            {
                                if (rshpSlotInfo == null)
                                {
                                    rshpSlotInfo = new Pattern_SLOT_RSHP_Info();
                                }
                                // The caller's rshp info is reused when given, as LoadRshp does,
                                // so saved settings survive reloading.
                                RshpSide rshpSide = GetRshpSideFromTokenAndSlotIndex(token.Token, slotSetup, rshpSlotInfo, slotIndex);
                                rshpControl = rshpSide;
                            }
                        }
                    }
                }
                //From a rshp slot
                else if (draggableControl.GetType() == typeof(RshpSide))
                {
                    // Moving an existing side keeps its slot setup and rshp info.
                    rshpControl = (RshpSide)draggableControl;
                }

                if (rshpControl != null)
                {
                    // Table layout is suspended over the moves and resumed before returning.
                    rshpTableLayoutPanel.SuspendLayout();
                    if (!isVerb)
                    {
                        // The dragged side's current slot panel, so it can be removed once the
                        // side has moved.
                        var oldRshpSlot = default(GradientPanel);
                        if (rshpControl.Parent != null && rshpControl.Parent.GetType() == typeof(GradientPanel))
                        {
                            oldRshpSlot = (GradientPanel)rshpControl.Parent;
                        }

                        //If dragging from or to an existing action
                        if (rshpSlot.Controls.Count > 0 && rshpSlot.Parent != null && rshpSlot.Parent.GetType() == typeof(TableLayoutPanel))
                        {
                            TableLayoutPanel slotHolder = (TableLayoutPanel)rshpSlot.Parent;
                            // The target's column becomes the insert point, pushing the occupied
                            // slot one column to the right.
                            TableLayoutPanelCellPosition position = slotHolder.GetPositionFromControl(rshpSlot);

                            //Adds a new rshp slot
                            rshpSlot = AddNewSlotSide(slotHolder, position.Column);
                            //Adds the new rshp slot at the same index as the one that's being moved
                            if (rshpSlot != null)
                            {
                                //Row/column cannot be set before setting the parent
                                rshpControl.Parent = rshpSlot;

                                //Appearance
                                rshpSlot.AutoSize = true;

                                //Events
                                rshpSlot.DragEnter += sidePanel_DragEnter;
                                // New slot panels get the same DragEnter and DragDrop handlers as
                                // the others, so later drops onto them insert columns too.
                                rshpSlot.DragDrop += sidePanel_DragDrop;
                                // Centres the side in its slot; example: slot 200x100 and side
                                // 150x60 give (25, 20).
                                rshpControl.Location = new System.Drawing.Point((rshpSlot.Width - rshpControl.Width) / 2, (rshpSlot.Height - rshpControl.Height) / 2);
                                //Context menu is not inherited by a control's child
                                rshpControl.ContextMenuStrip = rshpSlotRestrictionMenuStrip;
                                // Recomputes automatic concept orders from this side's position
                                // onward.
                                rshpSide_ConceptOrderChanged(rshpControl);
                                //Deletes the old rshp slot
                                if (oldRshpSlot != null)
                                {
                                    // The old slot is removed only after the side has been
                                    // reparented, so disposing that panel does not dispose the
                                    // side with it.
                                    if (oldRshpSlot != verbSidePanel)
                                    {
                                        // RemoveSlotSide disposes the emptied panel and closes its
                                        // column.
                                        retValue = RemoveSlotSide(oldRshpSlot);
                                    }
                                    else
                                    {
                                        // Leaving the verb panel clears VerbTerm without
                                        // disposing, because the same control now lives in a side
                                        // slot.
                                        retValue = RemoveVerbSide(false, false);
                                    }
                                }
                                else
                                {
                                    // A control with no slot panel, such as a new side built from
                                    // a token, needs no cleanup.
                                    retValue = true;
                                }
                            }
                        }
                        //If adding a new element
                        else
                        {
                            //Adds the new rshp slot
                            //Row/column cannot be set before setting the parent
                            rshpControl.Parent = rshpSlot;
                            //Appearance
                            rshpSlot.AutoSize = true;
                            //Events
                            rshpSlot.DragEnter += sidePanel_DragEnter;
                            // Same wiring as the occupied-slot branch above, applied to the empty
                            // target slot.
                            rshpSlot.DragDrop += sidePanel_DragDrop;
                            // Centres the side in its slot, as in the branch above.
                            rshpControl.Location = new System.Drawing.Point((rshpSlot.Width - rshpControl.Width) / 2, (rshpSlot.Height - rshpControl.Height) / 2);
                            // Each RshpSide gets its own reference to the delete menu.
                            rshpControl.ContextMenuStrip = rshpSlotRestrictionMenuStrip;
                            // Concept orders after this side are recomputed, as in the branch
                            // above.
                            rshpSide_ConceptOrderChanged(rshpControl);
                            //Deletes the old rshp slot
                            if (oldRshpSlot != null)
                            {
                                if (oldRshpSlot != verbSidePanel)
                                {
                                    retValue = RemoveSlotSide(oldRshpSlot);
                                }
                                else
                                {
                                    retValue = RemoveVerbSide(false, false);
                                }
                            }
                            else
                            {
                                retValue = true;
                            }
                        }
                    }
                    else
                    {
                        // Starts true so an empty verb panel counts as ready for the new term.
                        retValue = true;
                        // An existing verb term is removed and disposed before the new one
                        // arrives.
                        if (VerbTerm != null)
                        {
                            //Deletes the current verb term
                            retValue = RemoveVerbSide(false, true);
                        }
                        if (retValue)
                        {
                            // Captured before reparenting, since the Parent assignment below
                            // replaces it.
                            var oldRshpSlot = default(GradientPanel);
                            if (rshpControl.Parent != null && rshpControl.Parent.GetType() == typeof(GradientPanel))
                            {
                                oldRshpSlot = (GradientPanel)rshpControl.Parent;
                            }
                            //Adds the new rshp slot
                            VerbTerm = rshpControl;
                            //This sets the parent if the the global verbTerm variable is not null
                            rshpControl.Parent = rshpSlot;
                            // The verb panel becomes 10 pixels wider than the side, keeping its
                            // own height.
                            rshpSlot.Size = new System.Drawing.Size(rshpControl.Size.Width + 10, rshpSlot.Size.Height);
                            // The side sits below the verb semantic and sub-semantic boxes, 12
                            // pixels lower than their combined height.
                            rshpControl.Location = new System.Drawing.Point((rshpSlot.Width - rshpControl.Width) / 2, verbSemanticTextBox.Height + subSemanticTextBox.Height + 12);
                            //Context menu is not inherited by a control's child
                            rshpControl.ContextMenuStrip = rshpSlotRestrictionMenuStrip;
                            //Anchoring
                            rshpControl.Anchor = AnchorStyles.None;

                            //Deletes the old rshp slot
                            if (oldRshpSlot != null)
                            {
                                //Not verb to rshp
                                if (string.Compare(oldRshpSlot.Name, verbSidePanel.Name, true) != 0)
                                {
                                    // Names are compared, not references, so the verb panel of
                                    // another GraphicRshp is recognised by name too.
                                    retValue = RemoveSlotSide(oldRshpSlot);
                                }
                                //Verb to rshp
                                else if (oldRshpSlot.Parent != null && oldRshpSlot.Parent.Parent != null && oldRshpSlot.Parent.Parent.Parent != null && oldRshpSlot.Parent.Parent.Parent.GetType() == typeof(GraphicRshp))
                                {
                                    // A verb dragged from a verb panel is removed from the
                                    // GraphicRshp that owns that panel, found through verbPanel
                                    // and rshpTableLayoutPanel; it is not disposed because it is
                                    // now this control's verb.
                                    retValue = ((GraphicRshp)oldRshpSlot.Parent.Parent.Parent).RemoveVerbSide(true, false);
                                }
                            }
                            else
                            {
                                // Nothing to clean up when the control had no slot panel.
                                retValue = true;
                            }
                            //If the slot exceeds the rshp limit then extend the limit
                            if (rshpSlot.Width > rshpSlot.Parent.Width)
                            {
                                // The parent becomes 10 pixels wider than the slot so the wider
                                // verb side stays visible.
                                rshpSlot.Parent.Size = new System.Drawing.Size(rshpSlot.Width + 10, rshpSlot.Parent.Size.Height);
                            }
                        }
                    }
                    //Validates all the rows to enable and disable the NEW RULE button
                    if (retValue)
                    {
                        // On success every row is checked again without a message.
                        ValidateAllRshpsRows();
                    }
                    rshpTableLayoutPanel.ResumeLayout(false);
                    // Applies the layout changes made during the move.
                    PerformLayout();
                }
            }
            return retValue;
        }

        /// <summary>
        /// Creates an RshpSide for a token, wiring its drag, concept order and relayed "Needed"
        /// events to this control before calling Init with the first slot restriction of the setup.
        /// </summary>
        private RshpSide GetRshpSideFromTokenAndSlotIndex(SyntaxInputInfo token, SlotSetup slotSetup, Pattern_SLOT_RSHP_Info rshpInfo, int? slotIndex)
        {
            RshpSide rshpSide = new RshpSide();
            // -1 stands in for the slot index when the host supplied none, as for terms new to the
            // pattern.
            int newSlotIndex = -1;
            if (slotIndex.HasValue)
            {
                newSlotIndex = slotIndex.Value;
            }
            SlotRestrictionSetup slotRestrictionSetup = null;
            // Only the first restriction of the slot setup is handed to the side.
            if (slotSetup != null && slotSetup.SlotRestrictions != null && slotSetup.SlotRestrictions.Count > 0 && slotSetup.SlotRestrictions[0] != null)
            {
                slotRestrictionSetup = slotSetup.SlotRestrictions[0];
            }
            // The mouse handler lets this side be dragged to another slot or another GraphicRshp.
            rshpSide.RshpSideMouseDown += slotRestriction_MouseDown;
            // The side asks this control for its concept order when set to automatic;
            // GetAutomaticConceptOrder computes it from the side's column.
            rshpSide.AutomaticConceptOrderNeeded += GetAutomaticConceptOrder;
            rshpSide.ConceptOrderChanged += rshpSide_ConceptOrderChanged;
            rshpSide.RSHPSubPositionKindsNeeded += rshpSide_RSHPSubPositionKindsNeeded;
            rshpSide.SemanticNeeded += rshpSide_SemanticNeeded;
            rshpSide.TermTagNeeded += rshpSide_TermTagNeeded;
            rshpSide.RoleNeeded += rshpSide_RoleNeeded;
            rshpSide.RoleFromEnumNeeded += rshpSide_RoleFromEnumNeeded;
            rshpSide.SlotRestrictionSetupNeeded += rshpSide_SlotRestrictionSetupNeeded;
            rshpSide.SlotRestrictionSetupFromInternalCodeNeeded += rshpSide_SlotRestrictionSetupFromInternalCodeNeeded;
            // Subscriptions are made before Init so the side's requests during initialisation can
            // reach the host.
            rshpSide.Init(dataStore, token, slotSetup, slotRestrictionSetup, rshpInfo, newSlotIndex);
            // Lays the side out once so its size is known before it is placed and centred.
            rshpSide.PerformLayout();
            return rshpSide;
        }
        /// <summary>
        /// Inserts an empty slot panel at an existing column; unlike AddSideAtIndex the index must
        /// be below ColumnCount and no connector line is added, since RePaint adds missing lines.
        /// </summary>
        private static GradientPanel AddNewSlotSide(TableLayoutPanel slotHolder, int columnIndex)
        {
            GradientPanel retValue = null;
            // An out-of-range column returns null, which makes the calling DoDragDrop return
            // false.
            if (slotHolder != null && 0 <= columnIndex && columnIndex < slotHolder.ColumnCount)
            {
                slotHolder.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                // The new column first appears at the end; MoveColumns opens the gap at
                // columnIndex.
                slotHolder.ColumnCount++;
                // New column was created at the last index, so it must be moved to the desired one
                slotHolder.MoveColumns(columnIndex, 1, true);

                retValue = GetRshpSideSlot();
                slotHolder.Controls.Add(retValue, columnIndex, 0);
            }
            return retValue;
        }
        /// <summary>
        /// Detaches the verb term and resets the verb panel; returns false when there is no verb
        /// term.
        /// </summary>
        private bool RemoveVerbSide(bool suspendLayout, bool disposeVerbSide)
        {
            bool retValue = false;
            if (VerbTerm != null)
            {
                // suspendLayout is true for deletes and for cross-control verb moves; drops that
                // already hold a suspended layout pass false.
                if (suspendLayout)
                {
                    VerbTerm.SuspendLayout();
                    verbSidePanel.SuspendLayout();
                }

                // Removing the control from the panel's collection clears its Parent.
                verbSidePanel.Controls.Remove(VerbTerm); //this.Parent is updated indirecly here
                // The verb panel shrinks back to its minimum size.
                verbSidePanel.Size = verbSidePanel.MinimumSize;
                if (disposeVerbSide)
                {
                    // Disposed only when the term is being deleted or replaced, not when it has
                    // moved elsewhere.
                    VerbTerm.Dispose();
                }
                // The setter shows the add-term button and label again.
                VerbTerm = null;
                // Keeps the current semantic but drops the verb slot setup and rshp info.
                SetVerbSemantic(VerbSemantic, null, null); //This will refresh the interface
                if (suspendLayout)
                {
                    verbSidePanel.ResumeLayout(false);
                    PerformLayout();
                }
                // True whenever a verb term existed, whatever the layout flag.
                retValue = true;
            }
            return retValue;
        }

        /// <summary>
        /// Builds an empty slot panel styled like the designer side panels.
        /// </summary>
        private static GradientPanel GetRshpSideSlot()
        {
            GradientPanel rhsSlot = new GradientPanel();
            //The table layout panel does not have the necessary virtual size if the AutoSize is done here
            rhsSlot.AllowDrop = true;
            rhsSlot.Anchor = System.Windows.Forms.AnchorStyles.Top;
            rhsSlot.Border = new Border(3);
            rhsSlot.BorderColor = new BorderColor(System.Drawing.Color.DarkGray);
            rhsSlot.CornerRadius = new CornerRadius(20);
            rhsSlot.GradientMode = LinearGradientMode.Vertical;
            rhsSlot.Location = new System.Drawing.Point(10, 0);
            rhsSlot.Margin = new Padding(5, 0, 5, 10);
            rhsSlot.Padding = new Padding(25, 0, 5, 10);
            rhsSlot.RenderMode = Ascend.Windows.Forms.RenderMode.System;
            // Starts at its minimum size; the ControlAdded handler resizes it to its child.
            rhsSlot.Size = rhsSlot.MinimumSize;
            // Resizes the slot whenever a side is added to it.
            rhsSlot.ControlAdded += new ControlEventHandler(side1Panel_ControlAdded);
            return rhsSlot;
        }

        /// <summary>
        /// Sizes a slot panel to its new child: 5 pixels wider than the child and as tall; example:
        /// child 150 by 60 gives 155 by 60.
        /// </summary>
        static void side1Panel_ControlAdded(object sender, ControlEventArgs e)
        {
            if (sender != null && sender.GetType() == typeof(GradientPanel) && e.Control != null)
            {
                ((GradientPanel)sender).Size = new System.Drawing.Size(5 + e.Control.GetTotalWidth(), e.Control.GetTotalHeight());
            }
        }

        /// <summary>
        /// Creates a 3 by 18 dark-grey connector line; its X is overwritten by the Add* methods or
        /// by RePaint, while its Y stays as set here.
        /// </summary>
        private static GradientLine GetRshpSideLine()
        {
            GradientLine newLine = new GradientLine();

            newLine.Anchor = AnchorStyles.Top;

            newLine.GradientHighColor = System.Drawing.Color.DarkGray;
            newLine.GradientLowColor = System.Drawing.Color.DarkGray;

            newLine.Location = new System.Drawing.Point(252, 22);
            newLine.RenderMode = Ascend.Windows.Forms.RenderMode.System;
            newLine.Size = new System.Drawing.Size(3, 18);
            newLine.TabIndex = 3;
            return newLine;
        }

        /// <summary>
        /// Removes a slot panel and its column from the side table it belongs to; returns false
        /// when the panel is null or not in a TableLayoutPanel.
        /// </summary>
        private bool RemoveSlotSide(GradientPanel gradientPanel)
        {
            bool retValue = false;
            if (gradientPanel != null && gradientPanel.Parent != null && gradientPanel.Parent.GetType() == typeof(TableLayoutPanel))
            {
                TableLayoutPanel tableLayoutPanel = (TableLayoutPanel)gradientPanel.Parent;
                // The cell position is read while the panel is still in the table.
                TableLayoutPanelCellPosition cellPosition = tableLayoutPanel.GetCellPosition(gradientPanel);

                // Disposing also disposes any side still inside; callers move a side out before
                // calling this.
                gradientPanel.Dispose();
                tableLayoutPanel.Controls.Remove(gradientPanel);

                //Setting the column index to negative will deleting it.
                tableLayoutPanel.MoveColumns(cellPosition.Column, -1, false);

                tableLayoutPanel.ColumnCount--;
                // The style at the removed index is dropped only if one exists there.
                if (cellPosition.Column < tableLayoutPanel.ColumnStyles.Count)
                {
                    tableLayoutPanel.ColumnStyles.RemoveAt(cellPosition.Column);
                }
                //Invalidates the parent graphic rshp
                if (tableLayoutPanel.Parent != null && tableLayoutPanel.Parent.GetType() == typeof(TableLayoutPanel) &&
                    tableLayoutPanel.Parent.Parent != null && tableLayoutPanel.Parent.Parent.GetType() == typeof(TableLayoutPanel) &&
                    tableLayoutPanel.Parent.Parent.Parent != null && tableLayoutPanel.Parent.Parent.Parent.GetType() == typeof(GraphicRshp)
                     && ((GraphicRshp)tableLayoutPanel.Parent.Parent.Parent) != this)
                {
                    ((GraphicRshp)tableLayoutPanel.Parent.Parent.Parent).Invalidate();
                    Invalidate();//This repaints this graphic rshp
                }
                // True once the panel is removed, whichever control owned it.
                retValue = true;
            }
            return retValue;
        }

        /// <summary>
        /// Resolves which side the context menu was opened on and deletes it, showing a warning
        /// when nothing was deleted.
        /// </summary>
        private void DeleteRshpSlot(ToolStripMenuItem deleteMenuItem)
        {
            bool deleteWasRealized = false;

            try
            {
                if (deleteMenuItem != null && deleteMenuItem.Owner != null && deleteMenuItem.Owner.GetType() == typeof(ContextMenuStrip))
                {
                    ContextMenuStrip ownerMenuStrip = (ContextMenuStrip)deleteMenuItem.Owner;
                    if (ownerMenuStrip.SourceControl != null)
                    {
                        // SourceControl is the RshpSide the menu was opened on, since every side
                        // is given this menu.
                        Control slotRestriction = ownerMenuStrip.SourceControl;
                        deleteWasRealized = DeleteRshpSlot(slotRestriction);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported with the delete warning.
                LogV15.GetInstance().WriteException(ex);
                deleteWasRealized = false;
            }

            if (!deleteWasRealized)
            {
                MessageBox.Show(this.FindForm(), Cake.DomainReuser.Properties.Resources.CANNOT_DELELTE_RSHP_SIDE, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Deletes the slot holding the given side: side slots are removed with their column, and
        /// the verb term is removed and disposed.
        /// </summary>
        private bool DeleteRshpSlot(Control slotRestriction)
        {
            bool retValue = false;

            TableLayoutPanel tableLayoutPanel = rshpTableLayoutPanel;
            TableLayoutPanelCellPosition position = tableLayoutPanel.GetPositionFromControl(slotRestriction.Parent);

            // Only sides placed in a GradientPanel can be deleted; any other parent returns false.
            if (slotRestriction.Parent != null && slotRestriction.Parent.GetType() == typeof(GradientPanel))
            {
                GradientPanel panel = (GradientPanel)slotRestriction.Parent;

                //If not verb
                if (panel != verbSidePanel)
                {
                    retValue = RemoveSlotSide(panel);
                }
                //If the verb
                else
                {
                    retValue = RemoveVerbSide(true, true);
                }

                //Cannot optimize this since the table layout will most probably change it will do a full validation
                if (retValue)
                {
                    // A successful delete checks this row only; a failed one rechecks every row.
                    ValidateRow();
                }
                else
                {
                    ValidateAllRshpsRows();
                }
            }
            return retValue;
        }

        /// <summary>
        /// Analyses if the rshp is valid for a building
        /// </summary>
        /// <remarks>Based on the verb side</remarks>
        public bool IsValid()
        {
            //There is a semantic or a term in the verb and at least one side slot is used
            var retValue = (mySemantic != null || verbTerm != null) && AreThereAnySideSlot();

            return retValue;
        }

        /// <summary>
        /// Analyses if the rshp is empty for a building
        /// </summary>
        public bool IsEmpty()
        {
            //Nothing is been used
            return mySemantic == null && verbTerm == null && !AreThereAnySideSlot();
        }

        /// <summary>
        /// Returns true when any side column holds something; empty GradientPanels, such as those
        /// left by failed drops, do not count.
        /// </summary>
        private bool AreThereAnySideSlot()
        {
            // Starts true meaning "all empty so far"; each loop stops at the first cell that is
            // missing, not a GradientPanel, or holds a child.
            bool retValue = true;

            //Left sides don't count the separator column and don't count the verb term if released to the left
            for (int i = 1; retValue && i < leftSidesTableLayoutPanel.ColumnCount; i++)
            {
                Control sideControl = leftSidesTableLayoutPanel.GetControlFromPosition(i, 0);
                retValue = sideControl != null
                    && sideControl.GetType() == typeof(GradientPanel)
                    && ((GradientPanel)sideControl).Controls.Count == 0;
            }
            //Right sides don't count the separator column
            for (int i = 0; retValue && i < rightSidesTableLayoutPanel.ColumnCount - 1; i++)
            {
                Control sideControl = rightSidesTableLayoutPanel.GetControlFromPosition(i, 0);
                retValue = sideControl != null
                    && sideControl.GetType() == typeof(GradientPanel)
                    && ((GradientPanel)sideControl).Controls.Count == 0;
            }

            return !retValue;
        }

        /// <summary>
        /// Lists the sides whose sub-pattern slot has no chosen element; GetRshpSetup is called
        /// first, so the rshp index is stamped and a cached verb semantic slot setup may be
        /// created.
        /// </summary>
        public bool AreThereAnySideBasedOnPatternsWithoutChoosingALeafSlot(int rshpIndex, out List<Rshp_PatternSlotBitSetup> invalidRshpSides)
        {
            bool retValue = false;

            // Stays null when the rshp is not valid, which gives a false result.
            invalidRshpSides = null;

            Rshp_PatternSlotSetup rshpSetup = GetRshpSetup(rshpIndex);
            if (rshpSetup != null)
            {
                invalidRshpSides = new List<Rshp_PatternSlotBitSetup>();
                if (rshpSetup.VerbSide != null)
                {
                    // Each check overwrites retValue; the result is recomputed below from the
                    // list, so these values only decide what is added.
                    retValue = IsSideBasedOnPatternsWithoutChoosingALeafSlot(rshpSetup.VerbSide);
                    if (retValue)
                    {
                        invalidRshpSides.Add(rshpSetup.VerbSide);
                    }
                }

                if (rshpSetup.LeftSides != null && rshpSetup.LeftSides.Count > 0)
                {
                    foreach (Rshp_PatternSlotBitSetup slotSide in rshpSetup.LeftSides)
                    {
                        retValue = IsSideBasedOnPatternsWithoutChoosingALeafSlot(slotSide);
                        if (retValue)
                        {
                            invalidRshpSides.Add(slotSide);
                        }
                    }
                }

                if (rshpSetup.RightSides != null && rshpSetup.RightSides.Count > 0)
                {
                    foreach (Rshp_PatternSlotBitSetup slotSide in rshpSetup.RightSides)
                    {
                        retValue = IsSideBasedOnPatternsWithoutChoosingALeafSlot(slotSide);
                        if (retValue)
                        {
                            invalidRshpSides.Add(slotSide);
                        }
                    }
                }

            }
            // True when at least one side was found unresolved.
            retValue = invalidRshpSides != null && invalidRshpSides.Count > 0;

            return retValue;
        }

        /// <summary>
        /// A side counts as unresolved when its first restriction has a SubPattern and its
        /// sub-position kind is Anything, or a kind whose element is missing: Role with Anything,
        /// Named without term tag, ExistingSemantic without semantic, or Slot without slot.
        /// </summary>
        private bool IsSideBasedOnPatternsWithoutChoosingALeafSlot(Rshp_PatternSlotBitSetup side)
        {
            bool retValue = false;
            // Sides without a sub-pattern are never flagged.
            if (side != null && side.SlotSetup != null && side.SlotSetup.SlotRestrictions != null
                    && side.SlotSetup.SlotRestrictions.Count > 0 && side.SlotSetup.SlotRestrictions[0].SubPattern != null)
            {
                retValue = side.RshpInfo.SubPositionKindOfTheSLOT == RSHPSubPositionKind.Anything
                    ||
                    (side.RshpInfo.SubPositionKindOfTheSLOT == RSHPSubPositionKind.Role && side.RshpInfo.RSHP_Subpattern_Element_As_ROLE == PatternSLOTKind.Anything)
                    ||
                    (side.RshpInfo.SubPositionKindOfTheSLOT == RSHPSubPositionKind.Named && side.RshpInfo.RSHP_Subpattern_Element_As_Term_Tag == null)
                    ||
                    (side.RshpInfo.SubPositionKindOfTheSLOT == RSHPSubPositionKind.ExistingSemantic && side.RshpInfo.RSHP_Subpattern_Element_As_Semantic == null)
                    ||
                    (side.RshpInfo.SubPositionKindOfTheSLOT == RSHPSubPositionKind.Slot && side.RshpInfo.RSHP_Subpattern_Element_As_SLOT == null);
            }
            return retValue;
        }

        /// <summary>
        /// Wraps the host's restriction for a new term in a fresh SlotSetup; null when the token
        /// has no input term or no handler is attached.
        /// </summary>
        private SlotSetup GetSlotRestrictionSetupFromNonExistingToken(SyntaxInputInfo token, bool isVerb, bool isLeft)
        {
            SlotSetup retValue = null;
            if (token != null && token.InputInfo != null && token.InputInfo.InputTerm != null && SlotRestrictionSetupFromNonExistingTermNeeded != null)
            {
                Term term = token.InputInfo.InputTerm;

                retValue = new SlotSetup();
                retValue.SlotRestrictions = new List<SlotRestrictionSetup>();
                // The single restriction may be null if the host returns null.
                retValue.SlotRestrictions.Add(SlotRestrictionSetupFromNonExistingTermNeeded(term, isVerb, isLeft));
            }

            return retValue;
        }

        /// <summary>
        /// Null for a null semantic or when the host has not subscribed.
        /// </summary>
        private SlotRestrictionSetup GetSlotRestrictionSetupFromNonExistingSemanticForAVerbSide(SemanticItem semantic)
        {
            SlotRestrictionSetup retValue = null;
            if (semantic != null && SlotRestrictionSetupFromNonExistingSemanticForAVerbSideNeeded != null)
            {
                retValue = SlotRestrictionSetupFromNonExistingSemanticForAVerbSideNeeded(semantic);
            }
            return retValue;
        }

        /// <summary>
        /// Same host call as GetSlotRestrictionSetupFromNonExistingToken, returning the bare
        /// restriction instead of a SlotSetup.
        /// </summary>
        private SlotRestrictionSetup GetSlotRestrictionSetupFromNonExistingTerm(Term term, bool isVerb, bool isLeft)
        {
            SlotRestrictionSetup retValue = null;
            if (term != null && SlotRestrictionSetupFromNonExistingTermNeeded != null)
            {
                retValue = SlotRestrictionSetupFromNonExistingTermNeeded(term, isVerb, isLeft);
            }
            return retValue;
        }

        /// <summary>
        /// Adds a term that is not yet a pattern slot: the host supplies a token, the button's
        /// parent panel picks the target, and the token becomes a new RshpSide with role
        /// ToBeRefinned and no slot index.
        /// </summary>
        private void AddNonExistingRhspSide(Button addNonExistingRshpSideButton)
        {
            bool validRowAdditionToNonExisting = false;
            try
            {
                //Based on the button triggerd
                if (NewTermNeeded != null && addNonExistingRshpSideButton != null)
                {
                    // Only buttons inside the fixed left, fixed right or verb panels are handled;
                    // anything else leaves the result false and shows the warning.
                    if (addNonExistingRshpSideButton.Parent == side1Panel || addNonExistingRshpSideButton.Parent == side2Panel || addNonExistingRshpSideButton.Parent == verbSidePanel)
                    {
                        NewTermEventArgs newTermEventArgs;
                        // A token is required; a false result from the host with Cancel set counts
                        // as a user cancel.
                        if (NewTermNeeded(this, out newTermEventArgs) && newTermEventArgs != null && newTermEventArgs.Token != null)
                        {
                            GradientPanel targetPanel;

                            bool isVerb = false;
                            bool isLeft = false;
                            if (addNonExistingRshpSideButton.Parent == side1Panel)
                            {
                                // Left terms get a new column after the existing left sides.
                                targetPanel = AddSideToTheRightOfTheLeftSides();
                                isVerb = false;
                                isLeft = true;
                            }
                            else if (addNonExistingRshpSideButton.Parent == side2Panel)
                            {
                                // Right terms get a new column before the fixed right panel.
                                targetPanel = AddSideToTheLeftOfTheRightSides();
                                isVerb = false;
                                isLeft = false;
                            }
                            else
                            {
                                // Any other accepted parent is the verb panel, so the term becomes
                                // the verb.
                                targetPanel = verbSidePanel;
                                isVerb = true;
                                isLeft = false;
                            }
                            if (targetPanel != null)
                            {
                                // Built with a null slot index, so the side is given -1 as its
                                // index.
                                Control draggableControl = GetRshpSideFromTokenAndSlotIndex(newTermEventArgs.Token, GetSlotRestrictionSetupFromNonExistingToken(newTermEventArgs.Token, isVerb, isLeft), new Pattern_SLOT_RSHP_Info() { RoleOfTheSLOT = PatternSLOTKind.ToBeRefinned }, null);
                                validRowAdditionToNonExisting = DoDragDrop(targetPanel, draggableControl, isVerb);
                            }
                        }
                        else
                        {
                            // A cancel counts as success only so no warning appears.
                            validRowAdditionToNonExisting = (newTermEventArgs != null && newTermEventArgs.Cancel);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                validRowAdditionToNonExisting = false;
            }
            finally
            {
                // The cursor is reset whether the addition worked, failed or threw.
                Cursor = Cursors.Default;
            }

            if (!validRowAdditionToNonExisting)
            {
                MessageBox.Show(this.FindForm(), Cake.DomainReuser.Properties.Resources.COULD_NOT_ADD_NEW_ITEM_TO_RSHP_PATTERN, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Adds a verb term not yet in the pattern; the host supplies the token and the side is
        /// created with role Semantic and dropped as the verb.
        /// </summary>
        private void AddNonExistingVerbSide()
        {
            bool validRowAdditionToNonExisting = false;
            try
            {
                if (NewVerbNeeded != null)
                {
                    NewVerbEventArgs newVerbEventArgs;
                    if (NewVerbNeeded(this, out newVerbEventArgs) && newVerbEventArgs != null && newVerbEventArgs.Token != null)
                    {
                        // The restriction is requested as a verb (isVerb true, isLeft false).
                        Control draggableControl = GetRshpSideFromTokenAndSlotIndex(newVerbEventArgs.Token, GetSlotRestrictionSetupFromNonExistingToken(newVerbEventArgs.Token, true, false), new Pattern_SLOT_RSHP_Info() { RoleOfTheSLOT = PatternSLOTKind.Semantic }, null);
                        validRowAdditionToNonExisting = DoDragDrop(verbSidePanel, draggableControl, true);
                    }
                    else
                    {
                        // A user cancel suppresses the warning.
                        validRowAdditionToNonExisting = (newVerbEventArgs != null && newVerbEventArgs.Cancel);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                validRowAdditionToNonExisting = false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            if (!validRowAdditionToNonExisting)
            {
                MessageBox.Show(this.FindForm(), Cake.DomainReuser.Properties.Resources.COULD_NOT_ADD_NEW_ITEM_TO_RSHP_PATTERN, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Asks the host for a verb semantic; on success the semantic and its slot setup replace
        /// the current ones and the stored rshp info is cleared.
        /// </summary>
        private void AddVerbSemantic()
        {
            bool validRowAdditionToSemantic = false;
            try
            {
                if (NewSemanticNeeded != null)
                {
                    NewSemanticEventArgs newSemanticEventArgs;
                    if (NewSemanticNeeded(this, out newSemanticEventArgs) && newSemanticEventArgs != null)
                    {
                        // A null rshp info means no formalization code is carried into
                        // GetRshpSetup afterward.
                        SetVerbSemantic(newSemanticEventArgs.Semantic, newSemanticEventArgs.SlotSetup, null);
                        ValidateRow();
                        validRowAdditionToSemantic = true;
                    }
                    else
                    {
                        // Only a host-reported cancel avoids the warning; a missing handler leaves
                        // the result false and shows it.
                        validRowAdditionToSemantic = (newSemanticEventArgs != null && newSemanticEventArgs.Cancel);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                validRowAdditionToSemantic = false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            if (!validRowAdditionToSemantic)
            {
                MessageBox.Show(this.FindForm(), Cake.DomainReuser.Properties.Resources.COULD_NOT_ADD_NEW_ITEM_TO_RSHP_PATTERN, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Asks the host for a sub-semantic; only the semantic from the result is used, and its
        /// SlotSetup is ignored.
        /// </summary>
        private void AddSubSemantic()
        {
            bool validRooSemantictAddition = false;
            try
            {
                if (NewSemanticNeeded != null)
                {
                    NewSemanticEventArgs newSemanticEventArgs;
                    if (NewSemanticNeeded(this, out newSemanticEventArgs) && newSemanticEventArgs != null)
                    {
                        // The setter fills the read-only box; the group id is left as it is.
                        SubSemantic = newSemanticEventArgs.Semantic;
                        ValidateRow();
                        validRooSemantictAddition = true;
                    }
                    else
                    {
                        // A user cancel suppresses the warning, as in AddVerbSemantic.
                        validRooSemantictAddition = (newSemanticEventArgs != null && newSemanticEventArgs.Cancel);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                validRooSemantictAddition = false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            if (!validRooSemantictAddition)
            {
                MessageBox.Show(this.FindForm(), Cake.DomainReuser.Properties.Resources.COULD_NOT_ADD_NEW_ITEM_TO_RSHP_PATTERN, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Finds the side's position among all sides and returns the automatic concept order for
        /// that position; the initial 255 is always overwritten.
        /// </summary>
        public int GetAutomaticConceptOrder(RshpSide side)
        {
            int returnValue = 255;

            //Gets the side of the slot
            //Left
            int slotIndex = GetRshpSideIndex(leftSidesTableLayoutPanel, side);
            //Right
            if (slotIndex < 0)
            {
                // Right indexes continue after the left sides; example: left [fixed, A, B] and
                // right [C, fixed] give C an index of 0 + 3 - 1 = 2.
                slotIndex = GetRshpSideIndex(rightSidesTableLayoutPanel, side);
                slotIndex += leftSidesTableLayoutPanel.ColumnCount - 1;
            }

            // An index outside 0..Count of the side list falls back to concept order 1.
            returnValue = GetAutomaticConceptOrderForSlotIndex(slotIndex);

            return returnValue;
        }

        /// <summary>
        /// Computes an automatic order one above the highest order before the slot, then steps past
        /// any clash with manual orders after it. Example: orders [1, 2, self, 3 manual, 4 manual,
        /// 7 manual] at index 2 give 3, which clashes, so the result is 5.
        /// </summary>
        private int GetAutomaticConceptOrderForSlotIndex(int slotIndex)
        {
            //no columns before the verb term
            int newConceptOrder = 1;
            // Lists left then right sides in column order, each with its concept order and whether
            // it is automatic.
            List<KeyValuePair<int, bool>> allSides = GetConceptOrderFromSides();

            // Index may equal Count, which treats the slot as coming after every listed side.
            if (allSides != null && 0 <= slotIndex && slotIndex <= allSides.Count)
            {
                //Gets all the possible concept orders lower than the current concept order for the slot index
                List<KeyValuePair<int, bool>> lowerConceptOrders = null;
                //Gets all the possible concept orders higher than the current concept order for the slot index
                List<int> greaterConceptOrders = null;
                if (0 < slotIndex)
                {
                    // Every side before the slot, automatic or manual, is used.
                    lowerConceptOrders = allSides.Take(slotIndex).ToList();
                }

                if (lowerConceptOrders != null && lowerConceptOrders.Count > 0)
                {
                    // The Cast does not change the type; Max takes the highest concept order
                    // before the slot.
                    newConceptOrder = lowerConceptOrders.Cast<KeyValuePair<int, bool>>().Max(conceptOrder => conceptOrder.Key);
                    // 255 is the ceiling; a maximum of 255 stays 255 instead of being incremented.
                    if (newConceptOrder < 255)
                    {
                        newConceptOrder++;
                    }

                }

                //There might be other elements with greater concept orders then this one, if that is the case that element cannot be taken
                if (slotIndex + 1 < allSides.Count)
                {
                    List<KeyValuePair<int, bool>> allGreaterConceptOrders = allSides.Skip(slotIndex + 1).ToList();
                    if (allGreaterConceptOrders != null && allGreaterConceptOrders.Count > 0)
                    {
                        //Orders from the lowest to the greatest - the one with a lower ordinal number has priority
                        greaterConceptOrders = allGreaterConceptOrders.Cast<KeyValuePair<int, bool>>().Where(conceptOrder => !conceptOrder.Value && newConceptOrder <= conceptOrder.Key).OrderBy(conceptOrder => conceptOrder.Key).Select(conceptOrder => conceptOrder.Key).ToList();
                        // Nothing changes when the candidate does not clash with any manual order.
                        if (greaterConceptOrders != null && greaterConceptOrders.Count > 0 && greaterConceptOrders.Contains(newConceptOrder) && newConceptOrder < 255)
                        {
                            // Picks the first listed order whose successor is free, plus one; the
                            // largest listed order always qualifies, so a value is found.
                            newConceptOrder = greaterConceptOrders.Where(conceptOrder => !greaterConceptOrders.Contains(conceptOrder + 1)).Select(conceptOrder => conceptOrder + 1).FirstOrDefault();
                        }
                    }
                }
            }
            return newConceptOrder;
        }

        /// <summary>
        /// Gets the sum of automatic and non automatic concept orders from both sides
        /// </summary>
        /// <returns>KeyValuePair-Key(Concept Order),Value(Automatic Concept Order?)</returns>
        private List<KeyValuePair<int, bool>> GetConceptOrderFromSides()
        {
            // Left sides come first, then right sides, each in column order.
            List<KeyValuePair<int, bool>> returnValue = new List<KeyValuePair<int, bool>>();
            List<KeyValuePair<int, bool>> leftConceptOrder = GetConceptOrderFromSide(leftSidesTableLayoutPanel);
            List<KeyValuePair<int, bool>> rightConceptOrder = GetConceptOrderFromSide(rightSidesTableLayoutPanel);

            if (leftConceptOrder != null)
            {
                returnValue.AddRange(leftConceptOrder);
            }
            if (rightConceptOrder != null)
            {
                returnValue.AddRange(rightConceptOrder);
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the concept orders of the rshp sides placed in a side panel
        /// </summary>
        /// <param name="sidePanel"></param>
        /// <returns>Integer with the concept order and a boolean that tells if the concept order is automatic</returns>
        private static List<KeyValuePair<int, bool>> GetConceptOrderFromSide(TableLayoutPanel sidePanel)
        {
            // Null only for a null table; otherwise an empty list when no side is placed.
            List<KeyValuePair<int, bool>> conceptOrders = null;

            if (sidePanel != null)
            {
                conceptOrders = new List<KeyValuePair<int, bool>>();

                for (int i = 0; i < sidePanel.ColumnCount; i++)
                {
                    Control ctrl = sidePanel.GetControlFromPosition(i, 0);

                    if (ctrl != null && ctrl.GetType() == typeof(GradientPanel))
                    {
                        GradientPanel right2Panel = (GradientPanel)ctrl;
                        // Only cells whose first child is an RshpSide are listed, so empty slots
                        // and the fixed panels add nothing.
                        if (right2Panel.Controls.Count > 0 && right2Panel.Controls[0].GetType() == typeof(RshpSide))
                        {
                            RshpSide rshpSide = (RshpSide)right2Panel.Controls[0];
                            conceptOrders.Add(new KeyValuePair<int, bool>(rshpSide.ConceptOrder, rshpSide.AutomaticConceptOrder));
                        }
                    }
                }
            }
            return conceptOrders;
        }

        /// <summary>
        /// Returns the number of GradientPanel cells before the cell holding rshpSide, or -1 when
        /// the table is null or the side is not found.
        /// </summary>
        private static int GetRshpSideIndex(TableLayoutPanel sidePanel, RshpSide rshpSide)
        {
            int retValue = -1;
            if (sidePanel != null)
            {
                retValue = 0;
                Control ctrl;
                GradientPanel gradientPanel;
                bool rshpSideFound = false;
                for (int i = 0; !rshpSideFound && i < sidePanel.ColumnCount; i++)
                {
                    ctrl = sidePanel.GetControlFromPosition(i, 0);

                    if (ctrl != null && ctrl.GetType() == typeof(GradientPanel))
                    {
                        gradientPanel = (GradientPanel)ctrl;
                        // Empty GradientPanel cells are counted too, while other kinds of control,
                        // such as the fixed panels, are not.
                        rshpSideFound = gradientPanel.Controls.Count > 0 && gradientPanel.Controls[0].GetType() == typeof(RshpSide) && rshpSide == (RshpSide)gradientPanel.Controls[0];
                        if (!rshpSideFound)
                        {
                            retValue++;
                        }
                    }
                }
                if (!rshpSideFound)
                {
                    retValue = -1;
                }
            }
            return retValue;
        }

        /// <summary>
        /// After a side's concept order changes, refreshes the automatic orders of the sides after
        /// it; a change on the left also refreshes the right side.
        /// </summary>
        void rshpSide_ConceptOrderChanged(RshpSide side)
        {
            if (side != null)
            {
                //Gets the side of the slot
                //Left
                int slotIndex = GetRshpSideIndex(leftSidesTableLayoutPanel, side);
                if (slotIndex >= 0)
                {
                    RefreshAutomaticConceptOrderInSide(leftSidesTableLayoutPanel, slotIndex);
                    // -1 refreshes the first right side regardless of position.
                    RefreshAutomaticConceptOrderInSide(rightSidesTableLayoutPanel, -1);
                }
                //Right
                else
                {
                    // Not on the left, so the change came from a right side.
                    slotIndex = GetRshpSideIndex(rightSidesTableLayoutPanel, side);

                    RefreshAutomaticConceptOrderInSide(rightSidesTableLayoutPanel, slotIndex);
                }
            }
        }

        /// <summary>
        /// Refreshes the automatic concept orders in a given side starting at a slot index
        /// </summary>
        /// <param name="sidePanel"></param>
        /// <param name="slotIndex">Valid slot index or -1/ignores slot index</param>
        private void RefreshAutomaticConceptOrderInSide(TableLayoutPanel sidePanel, int slotIndex)
        {
            // Refreshes only the first RshpSide past slotIndex (or the first side at all for -1);
            // example: left sides A, B, C with a change at B (index 1) refresh C only.
            if (sidePanel != null && slotIndex < sidePanel.ColumnCount - 1)
            {
                Control ctrl;
                GradientPanel gradientPanel;
                RshpSide rshpSide;
                int index = 0;
                bool resfreshed = false;
                for (int i = 0; !resfreshed && i < sidePanel.ColumnCount; i++)
                {
                    ctrl = sidePanel.GetControlFromPosition(i, 0);

                    if (ctrl != null && ctrl.GetType() == typeof(GradientPanel))
                    {
                        gradientPanel = (GradientPanel)ctrl;
                        if (gradientPanel.Controls.Count > 0 && gradientPanel.Controls[0].GetType() == typeof(RshpSide))
                        {
                            rshpSide = (RshpSide)gradientPanel.Controls[0];
                            //Refreshes concept order of the changed slot index and all the other besides it
                            if (index > slotIndex || slotIndex == -1)
                            {
                                rshpSide.RefreshConceptOrder();
                                resfreshed = true;
                            }
                            index++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Focusing the read-only sub-semantic box opens the picker instead of allowing typing.
        /// </summary>
        private void subSemanticTextBox_Enter(object sender, EventArgs e)
        {
            AddSubSemantic();
        }

        private void addSubSemanticButton_Click(object sender, EventArgs e)
        {
            AddSubSemantic();
        }

        /// <summary>
        /// Clears the sub-semantic and resets the group id to 0, which must lie inside the
        /// control's range.
        /// </summary>
        private void removeSubSemanticButton_Click(object sender, EventArgs e)
        {
            SubSemantic = null;
            SubSemanticGroupId = 0;
        }
    }

    /// <summary>
    /// Filled by the host's NewSemanticNeeded handler; SlotSetup is used for the verb semantic and
    /// ignored for the sub-semantic.
    /// </summary>
    public class NewSemanticEventArgs : EventArgs
    {
        public SemanticItem Semantic { get; set; }
        public SlotSetup SlotSetup { get; set; }
        /// <summary>
        /// Set by the host when the user cancelled, so the control skips its warning box.
        /// </summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Filled by the host's NewTermNeeded handler; Token is required for a side to be created.
    /// </summary>
    public class NewTermEventArgs : EventArgs
    {
        public SyntaxInputInfo Token { get; set; }
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Filled by the host's NewVerbNeeded handler; Token becomes the verb side.
    /// </summary>
    public class NewVerbEventArgs : EventArgs
    {
        public SyntaxInputInfo Token { get; set; }
        public bool Cancel { get; set; }
    }
}
