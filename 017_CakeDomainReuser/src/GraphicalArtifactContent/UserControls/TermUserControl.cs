/*
 * Edits the term of a node or relation in one of two modes: pick an existing engine term, or type
 * a new name with a term tag and optional semantic. The TermName, Term, TermTag and Semantic
 * setters keep their fields and text boxes in step and cascade into one another. Each setter ends
 * in RefreshEnabledState, so the two modes exclude each other on screen. Init must run first,
 * since the name setter and the lookups use the data store's engine. Picker dialogs replace one
 * value at a time, and the validate methods show a message box and return false when a needed
 * value is absent.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Utilities;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cake.DomainReuser.GraphicalArtifactContent.Model;

namespace Cake.DomainReuser.GraphicalArtifactContent.UserControls
{
    public partial class TermUserControl : UserControl
    {
        #region Fields

        private DataStore dataStore;
        /// <summary>
        /// Name typed for a new term; a non-blank value disables the existing-term picker and
        /// enables the tag and semantic pickers.
        /// </summary>
        private string termName;
        /// <summary>
        /// Existing engine term picked by the user, or null when none is chosen.
        /// </summary>
        private Term term;
        private Term_Tag termTag;
        private SemanticItem semantic;

        #endregion

        #region Name

        /// <summary>
        /// Gets or sets the subject name.
        /// </summary>
        /// <value>The subject name.</value>
        public string TermName
        {
            get { return termName; }
            // Also fed by the nameTextBox TextChanged handler on every keystroke.
            protected set
            {
                termName = value;
                if (!string.IsNullOrWhiteSpace(termName))
                {
                    // The box is written only when its text differs, so the text the user is
                    // typing is not replaced.
                    if (string.Compare(nameTextBox.Text, termName, false) != 0)
                    {
                        this.nameTextBox.Text = termName;
                    }
                    // A new name gets the engine's noun tag by default, but a tag already chosen
                    // is kept.
                    if (this.TermTag == null)
                    {
                        this.TermTag = dataStore.Engine.NounType;
                    }
                }
                else
                {
                    // A blank name resets the whole control. Clearing the box can raise
                    // TextChanged and re-enter this setter, which then finds the box already empty
                    // and stops.
                    this.nameTextBox.Text = null;
                    this.Term = null;
                    this.TermTag = null;
                    this.Semantic = null;
                }
                this.RefreshEnabledState();
            }
        }

        /// <summary>
        /// Refreshes the state of the new term enabled.
        /// </summary>
        private void RefreshNewTermEnabledState()
        {
            // The name box stays usable while a name is typed or while no term is picked; picking
            // a term with an empty name locks it, e.g. name "" and a term set gives false.
            this.nameTextBox.Enabled = (!string.IsNullOrWhiteSpace(termName) || this.term == null);
        }
        #endregion

        #region Term

        /// <summary>
        /// Gets the subject term.
        /// </summary>
        /// <value>The subject term.</value>
        public Term Term
        {
            get { return term; }
            protected set 
            {
                term = value;
                if (term != null)
                {
                    this.termTextBox.Text = term.GetFormattedNormalizedName();
                    // A picked term overrides the tag with its kind and the semantic with its
                    // first cluster, or sets no semantic when the term has no clusters.
                    this.TermTag = term.Kind;
                    if (term.Clusters != null && term.Clusters.Count > 0)
                    {
                        this.Semantic = term.Clusters.First();
                    } 
                    else
                    {
                        this.Semantic = null;
                    }
                    // The identifier box shows the term's internal code in the counter label
                    // format.
                    this.identifierTextBox.Text = ((CMElement)term).InternalCode.ToCounterFormattedLabel();
                }
                else
                {
                    // Clearing the term also clears the tag and semantic, so a caller that needs a
                    // tag must set it afterwards.
                    this.termTextBox.Text = string.Empty;
                    this.identifierTextBox.Text = string.Empty;
                    this.TermTag = null;
                    this.Semantic = null;
                }
                this.RefreshEnabledState();
            }
        }

        /// <summary>
        /// Refreshes the state of the existing term enabled.
        /// </summary>
        public void RefreshExistingTermEnabledState()
        {
            // The term picker is enabled only when no name is typed, the inverse of the tag and
            // semantic pickers.
            bool control = string.IsNullOrWhiteSpace(termName);
            this.termLabel.Enabled = control;
            this.termTextBox.Enabled = control;
            this.termSelectButton.Enabled = control;
            this.termCancelButton.Enabled = control;
        }
        #endregion

        #region Term Tag

        public Term_Tag TermTag
        {
            get { return termTag; }
            protected set
            {
                termTag = value;
                if (termTag != null)
                {
                    // Shows DescriptionFormat, the same text TermForm writes to the node's TermTag
                    // and that is later passed back to SetTermTagFromName.
                    this.termTagTextBox.Text = termTag.DescriptionFormat;
                }
                else
                {
                    this.termTagTextBox.Text = string.Empty;
                }

                this.RefreshEnabledState();
            }
        }

        private void SetTermTagFromName(string termTagName)
        {
            // Resolves a stored tag name through the engine and assigns it through the property,
            // so the text box and enabled state follow.
            TermTag = dataStore.Engine.Term_TagFromName(termTagName, true);
        }
        /// <summary>
        /// Refreshes the state of the term tag enabled.
        /// </summary>
        private void RefreshTermTagEnabledState()
        {
            // Tag controls are enabled only while a name is typed; for a picked term the tag comes
            // from the term's kind.
            bool control = !string.IsNullOrWhiteSpace(termName);
            this.termTagLabel.Enabled = control;
            this.termTagTextBox.Enabled = control;
            this.termTagSelectButton.Enabled = control;
            this.termTagCancelButton.Enabled = control;
        }
        #endregion

        #region Semantic

        /// <summary>
        /// Gets the subject term semantic.
        /// </summary>
        /// <value>The subject term semantic.</value>
        public SemanticItem Semantic
        {
            get { return semantic; }
            protected set
            {
                semantic = value;
                if (semantic != null)
                {
                    this.semanticTextBox.Text = semantic.NameFormat;
                }
                else
                {
                    this.semanticTextBox.Text = string.Empty;
                }
                this.RefreshEnabledState();
            }
        }

        protected void SetSemanticFromName(string semanticNameFormat)
        {

            // A blank name leaves the current semantic unchanged.
            if (!string.IsNullOrWhiteSpace(semanticNameFormat))
            {
                // Stored names may be wrapped in guillemets, e.g. "«agent»" yields "agent"; text
                // without them is looked up whole.
                Match match = Regex.Match(semanticNameFormat, "«(?<NAME>.+)»");
                if (match != null && match.Success)
                {
                    Group groupName = match.Groups["NAME"];
                    if (groupName != null && !string.IsNullOrWhiteSpace(groupName.Value))
                    {
                        Semantic = dataStore.Engine.SemanticItemFromName(groupName.Value, true);
                    }
                }
                else
                {
                    Semantic = dataStore.Engine.SemanticItemFromName(semanticNameFormat, true);
                }
            }

        }
        /// <summary>
        /// Refreshes the state of the semantic enabled.
        /// </summary>
        private void RefreshSemanticEnabledState()
        {
            // Follows the same rule as the tag controls.
            bool control = !string.IsNullOrWhiteSpace(termName);
            this.grammaticalLabel.Enabled = control;
            this.semanticTextBox.Enabled = control;
            this.semanticSelectButton.Enabled = control;
            this.semanticCancelButton.Enabled = control;
        }
        #endregion

        #region Constructors

        public TermUserControl()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Returns true whenever the data store and engine exist, even if neither node nor relation
        /// supplies data. Node data is applied first and relation data after it.
        /// </summary>
        public bool Init(DataStore ds, Model.Node node, Relation relation)
        {
            bool result = false;

            dataStore = ds;
            if (dataStore != null && dataStore.Engine != null)
            {
                // A node with a blank Id is ignored.
                if (node != null && !string.IsNullOrWhiteSpace(node.Id))
                {
                    // A node that was never edited, or an artifact node with no term and no tag,
                    // starts from an empty control.
                    if ((!node.Edited && !node.IsNewTerm) || (node.IsArtifact && node.Term == null && node.TermTag == null))
                    {
                        ClearContent();
                    }
                    if (node.Edited && !node.IsNewTerm)
                    {
                        // An edited node that uses an existing term is reloaded from the engine by
                        // its stored code.
                        SetDataWithTermInEngine(dataStore.Engine.TermFromCode(node.CodeTerm));
                    }
                    if (node.Edited && node.IsNewTerm)
                    {
                        // An edited node holding a new term is rebuilt from its stored name, tag
                        // and semantic strings.
                        SetDataNewTerm(node, null);
                    }
                }
                if (relation != null && relation.IdLink > 0)
                {
                    // A relation with neither term nor tag clears the control.
                    if (relation.Term == null && relation.TermTag == null)
                    {
                        ClearContent();
                    }

                    if (!relation.IsNewTerm && relation.Term != null && relation.TermTag != null)
                    {
                        Term editingTerm = null;
                        int checkInt = -1;
                        // The relation stores its term code as text; if it does not parse,
                        // editingTerm stays null and the control keeps its current content.
                        if (int.TryParse(relation.TermCode, out checkInt))
                        {
                            editingTerm = dataStore.Engine.TermFromCode(checkInt);
                        }
                        SetDataWithTermInEngine(editingTerm);
                    }
                    else if (relation.IsNewTerm)
                    {
                        //New source
                        SetDataNewTerm(null, relation);
                    }
                }
                result = true;
            }

            return result;
        }

        private void SetDataWithTermInEngine(Term editingTerm)
        {
            // Null is ignored rather than clearing the control.
            if (editingTerm != null)
            {
                this.Term = editingTerm;
            }
        }

    
        /// <summary>
        /// Order matters. Setting TermName first may default the tag to the noun type, then Term =
        /// null clears the tag and semantic, and only after that are the stored tag and semantic
        /// applied, so they are not wiped.
        /// </summary>
        private void SetDataNewTerm(Node node, Relation relation)
        {
            if (node != null)
            {
                this.TermName = node.Term;
                this.Term = null;
                this.SetTermTagFromName(node.TermTag);
                this.SetSemanticFromName(node.Semantic);
            }
            else if (relation != null)
            {
                this.TermName = relation.Term;
                this.Term = null;
                this.SetTermTagFromName(relation.TermTag);
                this.SetSemanticFromName(relation.Semantic);
            }
        }

        /// <summary>
        /// Refresh enable status of controls.
        /// </summary>
        private void RefreshEnabledState()
        {
            // Each helper reads only termName and term, so the call order does not change the
            // result.
            this.RefreshNewTermEnabledState();
            this.RefreshExistingTermEnabledState();
            this.RefreshTermTagEnabledState();
            this.RefreshSemanticEnabledState();
        }
        #region Events

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            TermName = nameTextBox.Text;
        }

        private void termTermTextBox_Click(object sender, EventArgs e)
        {
            this.SelectTerm(true);
        }

        private void selectTermButton_Click(object sender, EventArgs e)
        {
            this.SelectTerm(true);
        }

        private void cancelTermButton_Click(object sender, EventArgs e)
        {
            this.SelectTerm(false);
        }

        /// <summary>
        /// True opens the modal term picker and takes its term only on OK; false clears the term,
        /// which also clears the tag and semantic. Any failure is logged, the cursor is reset and a
        /// warning is shown.
        /// </summary>
        private void SelectTerm(bool select)
        {
            try
            {
                if (select)
                {
                    KnowledgeManager.PL.Terminology.SelectTerm selector = new KnowledgeManager.PL.Terminology.SelectTerm();
                    selector.Init(dataStore, null, null, false, false, true, false, false, null, false, false, null, false);

                    DialogResult dialogResult = selector.ShowDialog(this);
                    if (dialogResult == DialogResult.OK)
                    {
                        this.Term = selector.Term;
                    }
                    selector.Dispose();
                }
                else
                {
                    this.Term = null;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CANNOT_SELECT_TERM, Program.AssemblyTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }


        private void termTagSelectTermTagButton_Click(object sender, EventArgs e)
        {
            this.SelectTermTag(true);
        }

        private void termTagCancelTermTagButton_Click(object sender, EventArgs e)
        {
            this.SelectTermTag(false);
        }

        private void termTagTextBox_Click(object sender, EventArgs e)
        {
            this.SelectTermTag(true);
        }

        private void SelectTermTag(bool select)
        {
            try
            {
                if (select)
                {
                    KnowledgeManager.PL.TermTags.TermTagSelection.TermTagSelectionWindow selector = new KnowledgeManager.PL.TermTags.TermTagSelection.TermTagSelectionWindow();
                    selector.Init(dataStore, false, false, false, false, false, true, true, false, null, false);

                    // This window returns a nullable bool; only true counts as acceptance, and
                    // null or false keep the current tag.
                    bool? dialogResult = selector.ShowDialog();
                    if (dialogResult.HasValue && dialogResult.Value)
                    {
                        this.TermTag = selector.Term_Tag;
                    }
                    selector = null;
                }
                else
                {
                    this.TermTag = null;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CANNOT_SELECT_TERM_TAG, Program.AssemblyTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }


        private void semanticSelectButton_Click(object sender, EventArgs e)
        {
            this.SelectSemantic(true);
        }

        private void semanticCancelButton_Click(object sender, EventArgs e)
        {
            this.SelectSemantic(false);
        }

        private void semanticTextBox_Click(object sender, EventArgs e)
        {
            this.SelectSemantic(true);
        }

        private void SelectSemantic(bool select)
        {
            try
            {
                if (select)
                {
                    Term editingTerm = null;

                    KnowledgeManager.PL.Semantics.SemanticSelection.SelectSemanticWindow selector = new KnowledgeManager.PL.Semantics.SemanticSelection.SelectSemanticWindow();
                    selector.Init(dataStore, false, false, false, true, true, true, false, true, false, null, false, editingTerm != null, false, null, null, false);

                    bool? dialogResult = selector.ShowDialog();
                    if (dialogResult.HasValue && dialogResult.Value)
                    {
                        this.Semantic = selector.Semantic;
                    }
                    selector = null;
                }
                else
                {
                    // Clearing only the semantic leaves the name, term and tag as they are.
                    this.Semantic = null;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CANNOT_SELECT_SEMANTIC, Program.AssemblyTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        public bool ValidateFieldTerm()
        {
            bool result = false;

            // Needs a tag plus either a picked term or a typed name; e.g. the name "car" with no
            // tag fails.
            result = ((term != null && termTag != null)
                || (!string.IsNullOrWhiteSpace(termName) && termTag != null));

            if (!result)
            {
                MessageBox.Show(FindForm(), Cake.DomainReuser.GraphicalArtifactContent.Properties.Resources.ERROR_MESSAGE_VALIDATE_TERM_FIELD,
                                Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return result;
        }

        public bool validateTerm()
        {
            bool result = false;
            // Passes with either a picked term or a non-blank name; TermForm calls this before
            // validateTermTag.
            result = term != null || !string.IsNullOrWhiteSpace(termName);

            if (!result)
            {
                MessageBox.Show(FindForm(), Cake.DomainReuser.GraphicalArtifactContent.Properties.Resources.ERROR_MESSAGE_VALIDATE_TERM,
                                Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return result;
        }

        /// <summary>
        /// Method that validates the term by Tag.
        /// </summary>
        /// <returns></returns>
        public bool validateTermTag()
        {
            bool result = false;

            // Fails whenever no tag is set, whichever mode is in use.
            result = termTag != null;

            if (!result)
            {
                MessageBox.Show(FindForm(), Cake.DomainReuser.GraphicalArtifactContent.Properties.Resources.ERROR_MESSAGE_VALIDATE_TERM_TAG,
                                Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return result;
        }

        private void clearTextButton_Click(object sender, EventArgs e)
        {
            ClearContent();
        }
        private void ClearContent()
        {
            // Setting TermName to null already clears the term, tag and semantic through its
            // setter, so the remaining lines assign the same empty state again.
            this.TermName = null;
            this.Term = null;
            this.TermTag = null;
            this.Semantic = null;
        }
    }
}
