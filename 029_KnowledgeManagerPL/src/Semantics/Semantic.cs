/*
 * Drives a modal WinForms dialog that creates or edits one semantic item, shaped either as a
 * cluster or as a relationship type, which may be plain or traceability. Init, reached directly or
 * through Init_Adding, calls the base Init(dataStore), then fills the controls from the given
 * SemanticItem or blanks them, picks the display words and SemanticType, and keeps the item in
 * editingSemantic. Checkbox, text and button handlers keep role B mirrored to role A while
 * symmetrical, open selection windows for the parent and the role filters, and manage the code
 * field. Accept runs every validator, then hands all field values to
 * dataStore.Semantic.CreateOrUpdateSemanticItem. Cancel may delete the item when inserting.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cake.Utilities;
using Cake.Engine.Enums;

namespace KnowledgeManager.PL.Semantics
{
  /// <summary>
  /// Class that represents CAKE% semantic.
  /// </summary>
  public class Semantic : KnowledgeManagerBaseForm
  {
    #region Fields

    /// <summary>
    /// Stores if the created element is a new element that is
    /// going to be inserted into the database (true);
    /// or false if it is an existing element.
    /// </summary>
    private bool isInsert;

    /// <summary>
    /// Simple resource string representation of item.
    /// </summary>
    private string simpleResource = string.Empty;

    /// <summary>
    /// Complex resource string representation of item.
    /// </summary>
    private string complexResource = string.Empty;

    /// <summary>
    /// parameter that specifies if the class is traceability 
    /// </summary>
    private bool _isTraceability = false;

    /// <summary>
    /// True when a child semantic is being added to a parent semantic.
    /// </summary>
    private bool addNewSemanticChild;

    /// <summary>
    /// Semantic that is currently being edited.
    /// </summary>
    private SemanticItem editingSemantic;

    /// <summary>
    /// Semantic selected as normalized (parent) semantic.
    /// </summary>
    private SemanticItem selectedNormalizedSemantic;

    /// <summary>
    /// Stores false if the parent semantic of the added/edited semantic has another parent semantic, true in other case.
    /// </summary>
    private bool operationInSameBranch;

    /// <summary>
    /// Parent Semantic when Operation is in the same branch.
    /// </summary>
    private SemanticItem newParentSemanticInSameBranch;

    /// <summary>
    /// Type of the semantic being created or edited.
    /// </summary>
    private SemanticType mySemanticType;

    /// <summary>
    /// Semantic used as filter for role A.
    /// </summary>
    private SemanticItem filterRoleA;

    /// <summary>
    /// Semantic used as filter for role B.
    /// </summary>
    private SemanticItem filterRoleB;

    #endregion Fields

    #region Properties

    /// <summary>
    /// Gets the semantic that is currently been opened to be edited and
    /// saved such semantic onto the local storage.
    /// </summary>
    public SemanticItem EditingSemantic
    {
      // Returns the live field: Accept passes it by ref to CreateOrUpdateSemanticItem and Cancel
      // may null it, so after the dialog closes its value can differ from the item given to Init.
      get { return editingSemantic; }
    }

    /// <summary>
    /// When true is assigned, the UI starts up with default
    /// information about semantic being edited.
    /// Otherwise the UI starts up with default information
    /// about the semantic that has to be saved in the local storage.
    /// </summary>
    public bool IsDuplicate { get; set; }

    /// <summary>
    /// Stores false if the parent semantic of the added/edited semantic has another parent semantic, true in other case.
    /// </summary>
    public bool OperationInSameBranch
    {
      get
      {
        return operationInSameBranch;
      }
      set
      {
        operationInSameBranch = value;
      }
    }

    /// <summary>
    /// Get and Set a Semantic selected as Parent Semantic.
    /// </summary>
    public SemanticItem NormalizedSemantic
    {
      get
      {
        // Exposes the private SelectedNormalizedSemantic, so a caller sees whatever the selection
        // window, Init or the clear button last set.
        return SelectedNormalizedSemantic;
      }
    }

    /// <summary>
    /// Name semantic
    /// </summary>
    public string SemanticNameItemToCreate
    {
      get
      {
        // Reads and writes the name box directly with no trimming, while the duplicate lookup in
        // ValidateName trims the name.
        return this.nameTextBox.Text;
      }
      set
      {
        this.nameTextBox.Text = value;
      }
    }

    /// <summary>
    /// Gets and Set a semantic selected in the SelectSemanticWindow.
    /// </summary>
    private SemanticItem SelectedNormalizedSemantic
    {
      get
      {
        return selectedNormalizedSemantic;
      }
      set
      {
        // Storing the field and refreshing normalizedSemanticTextBox together keeps the read-only
        // box in step with the selection; code that writes the field directly, as Init_Adding
        // does, has to fill the box itself.
        selectedNormalizedSemantic = value;
        if (selectedNormalizedSemantic != null)
        {
          normalizedSemanticTextBox.Text = selectedNormalizedSemantic.Name.GetFormattedSemantic();
        }
        else
        {
          // A null selection, from the clear button or from a semantic with no parent, empties the
          // box.
          normalizedSemanticTextBox.Text = string.Empty;
        }
      }
    }

    /// <summary>
    /// Parent Semantic when Operation is in the same branch;
    /// </summary>
    public SemanticItem NewParentSemanticInSameBranch
    {
      get
      {
        return newParentSemanticInSameBranch;
      }
      set
      {
        newParentSemanticInSameBranch = value;
      }
    }
    #endregion Properties

    #region Constructors

    /// <summary>
    /// Creates a new instance of Semantic.
    /// </summary>
    public Semantic()
    {
      InitializeComponent();

      // Runs over the whole control tree before any validation; the validators below read
      // per-control texts from localizedErrorMessages with TryGetValue and show no error text when
      // a control has no entry.
      LoadLocalizedErrorMessagesForControlCollection(Controls);

      try
      {
        // NumericUpDown defaults to a 0 to 100 range and throws when Value is set outside it;
        // widening it to the full Int32 range lets Init and the code button assign any JC, e.g.
        // 150, without failing.
        kmCodeNumericUpDown.Maximum = Int32.MaxValue;
        kmCodeNumericUpDown.Minimum = Int32.MinValue;
      }
      catch (Exception) { }

      // InitializeComponent assigns design-time error strings to several controls through
      // errorProvider1.SetError, so they are cleared here and the form opens without error icons.
      this.ClearErrorMessagesForControlCollection(this.Controls);

      this.Icon = WindowExtension.GetCurrentExeIcon();
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Sets default information and common values for Semantic.
    /// </summary>
    /// <param name="isInsert">
    /// When true is assigned, the UI starts up with default
    /// information about semantic being edited.
    /// Otherwise the UI starts up with default information
    /// about the semantic that has to be saved in the local storage.
    /// </param>
    /// <param name="addNewSemanticChild">
    /// When true is assigned, the field NormalizedSemantic will contain
    /// the name of the parent normalized semantic. In other case, it is empty.
    /// </param>
	  /// <param name="isSemanticCluster">
    /// When true is assigned, the UI starts up a semantic cluster and
    /// his relationship types.
    /// </param>
    /// <returns>
    /// A System.Boolean value indicating that is correct execution.
    /// </returns>
    public Boolean Init_Adding(DataStore dataStore, SemanticItem parentSemantic, bool isInsert, bool addNewSemanticChild, bool isSemanticCluster, bool isTraceability = false)
    {
      Boolean result = false;
      // Stored before Init runs, because Init's blank branch reads this flag to show the parent's
      // name.
      this.addNewSemanticChild = addNewSemanticChild;

      if (addNewSemanticChild)
      {
        // Writes the field, not the SelectedNormalizedSemantic property, so the text box is not
        // filled here; Init's null-semantic branch fills it from this field later.
        selectedNormalizedSemantic = parentSemantic;
        // Passes null as the semantic, so Init takes its blank branch and editingSemantic starts
        // as null.
        result = Init(dataStore, null, isInsert, isSemanticCluster, isTraceability);
      }

      // For traceability children the parent selection controls are locked so the given parent
      // cannot be changed or cleared. This runs even when addNewSemanticChild is false, in which
      // case Init is skipped and result stays false.
      if (parentSemantic != null && isTraceability)
      {
        normalizedSemanticSelectButton.Enabled = false;
        normalizedSemanticCancelButton.Enabled = false;
        normalizedSemanticTextBox.Enabled = false;
      }
      return result;
    }

    /// <summary>
    /// Sets default information and common values for Semantic.
    /// </summary>
    /// <param name="isInsert">
    /// When true is assigned, the UI starts up with default
    /// information about semantic being edited.
    /// Otherwise the UI starts up with default information
    /// about the semantic that has to be saved in the local storage.
    /// </param>
	  /// <param name="isSemanticCluster">
    /// When true is assigned, the UI starts up a semantic cluster and
    /// his relationship types.
    /// </param>
    /// <returns>
    /// A System.Boolean value indicating that is correct execution.
    /// </returns>
    public Boolean Init(DataStore dataStore, SemanticItem semantic, bool isInsert, bool isSemanticCluster, bool isTraceability = false)
    {
      // The base Init(dataStore) has to succeed first; if it fails, no control is touched and
      // false is returned.
      Boolean result = Init(dataStore);
      if (result)
      {
        try
        {
          this.isInsert = isInsert;
          _isTraceability = isTraceability;
          // Remembers the label's right edge before its text changes; e.g. X 50 and width 100 give
          // nx 150.
          int nx = normalizedSemanticLabel.Location.X + normalizedSemanticLabel.Width;
          int ny = normalizedSemanticLabel.Location.Y;
          // Picks the display words and the SemanticType. A cluster hides the relationship-type
          // panel. Traceability and ordinary relationship types share
          // RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID but differ in wording and in what the selection
          // window allows.
          if (isSemanticCluster)
          {
            simpleResource = Properties.Resources.Cluster;
            complexResource = Properties.Resources.Clusters;
            relationshipTypePropertiesPanel.Visible = false;
            mySemanticType = SemanticType.SEMANTIC_CLUSTER_SEMANTIC_TYPE_ID;
          }
          else if (_isTraceability)
          {
            simpleResource = Properties.Resources.TraceTypeText;
            complexResource = Properties.Resources.TraceTypeText;
            mySemanticType = SemanticType.RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID;
          }
          else
          {
            simpleResource = Properties.Resources.RelationshipTypeText;
            complexResource = Properties.Resources.RelationshipTypesText;
            mySemanticType = SemanticType.RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID;
          }
          // The designer text of each control serves as the format string and simpleResource fills
          // its placeholder, so the label, the group box and the window title all name the chosen
          // kind.
          normalizedSemanticLabel.Text = String.Format(
            StringFormatter.GetInstance(), normalizedSemanticLabel.Text, simpleResource);
          semanticFiltersGroupBox.Text = String.Format(
            StringFormatter.GetInstance(), semanticFiltersGroupBox.Text, simpleResource);
          Text = String.Format(StringFormatter.GetInstance(), Text, simpleResource);
          // Change location of "Normalized Semantic:" label.
          nx -= normalizedSemanticLabel.Width;
          // If the label's width becomes 120 with the new text, nx is 150 - 120 = 30, which keeps
          // the right edge at 150.
          normalizedSemanticLabel.Location = new Point(nx, ny);

          // An existing semantic is copied into every field; null means a blank form for a new
          // one.
          if (semantic != null)
          {
            // Loads the semantic information into the UI.
            this.identifierTextBox.Text = semantic.InternalCode.ToString();
            this.nameTextBox.Text = semantic.Name;
            this.commentsTextBox.Text = semantic.Description;

            // A JC of 0 turns the code option off and hides the code button; any other value turns
            // it on. Setting Checked raises checkBoxUseKmCode_CheckedChanged before
            // editingSemantic is assigned below, so the Value assignment that follows writes the
            // code explicitly.
            if (semantic.JC == 0) // Semantic coming from another thesaurus
            {
              checkBoxUseKmCode.Checked = false;
              kmCodeNumericUpDown.Enabled = false;
              GetKMCodeButton.Visible = false;
            }
            else
            {
              checkBoxUseKmCode.Checked = true;
              kmCodeNumericUpDown.Enabled = true;
              GetKMCodeButton.Visible = true;
            }
            // Any int fits here because the constructor widened the control's range.
            kmCodeNumericUpDown.Value = semantic.JC;

            this.rotateConceptCheckBox.Checked = semantic.RotateConcept;
            this.reflexiveCheckBox.Checked = semantic.AllowReflexive;
            this.allowLoopsCheckBox.Checked = semantic.AllowLoops;
            this.transitiveCheckBox.Checked = semantic.AllowTransitive;
            this.symmetricalCheckBox.Checked = semantic.IsSymmetrical;
            this.roleATextBox.Text = semantic.RoleA;
            this.roleAbrATextBox.Text = semantic.RoleAbreviationA;
            this.roleBTextBox.Text = semantic.RoleB;
            this.roleAbrBTextBox.Text = semantic.RoleAbreviationB;
            // Role filters are taken only when present; otherwise filterRoleA and filterRoleB keep
            // their current values, which are null on a fresh form.
            if (semantic.RoleA_Semantic != null)
            {
              filterRoleA = semantic.RoleA_Semantic;
              this.FilterRoleAtextBox.Text = semantic.RoleA_Semantic.NameFormat;
            }
            if (semantic.RoleB_Semantic != null)
            {
              filterRoleB = semantic.RoleB_Semantic;
              this.FilterRoleBtextBox.Text = semantic.RoleB_Semantic.NameFormat;
            }

            // A duplicate keeps every other field but does not take the source's parent selection.
            if (!IsDuplicate)
            {
              this.SelectedNormalizedSemantic = semantic.NormalizedSemanticItem_Simple;
            }
          }
          else
          {
            // Blank form for a new semantic, with the code option off and the code at 0.
            this.nameTextBox.Text = String.Empty;
            this.commentsTextBox.Text = String.Empty;

            checkBoxUseKmCode.Checked = false;
            kmCodeNumericUpDown.Value = 0;
            kmCodeNumericUpDown.Enabled = false;
            GetKMCodeButton.Visible = false;
            this.rotateConceptCheckBox.Checked = false;
            this.reflexiveCheckBox.Checked = false;
            this.transitiveCheckBox.Checked = false;
            this.symmetricalCheckBox.Checked = false;
            this.roleATextBox.Text = String.Empty;
            this.roleAbrATextBox.Text = String.Empty;
            this.roleBTextBox.Text = String.Empty;
            this.roleAbrBTextBox.Text = String.Empty;

			      // For a child, the parent's raw Name goes into the box, whereas the
			      // SelectedNormalizedSemantic setter would show GetFormattedSemantic().
			      if (this.addNewSemanticChild)
            {
              this.normalizedSemanticTextBox.Text = this.selectedNormalizedSemantic.Name;
            }
          }
          
          // Native semantics lock the code option, the code box and the code button together; for
          // a null semantic IsSemanticNative returns false, so all three stay enabled.
          checkBoxUseKmCode.Enabled = kmCodeNumericUpDown.Enabled = GetKMCodeButton.Enabled = !IsSemanticNative(semantic);
          // Assigned only after the controls are filled, so event handlers fired above still see
          // the previous value.
          this.editingSemantic = semantic;

          if (editingSemantic != null)
          {
            // Checks the loaded code at once so a conflict shows on errorProvider1 when the form
            // opens; new semantics skip this.
            ValidateControlJC(checkBoxUseKmCode.Checked, this.kmCodeNumericUpDown, errorProvider1, editingSemantic);
          }
        }
        catch (Exception exception)
        {
          // Any failure while filling is logged and reported as false instead of being thrown.
          LogV15.GetInstance().WriteException(exception);
          result = false;
        }
      }
      return result;
    }
    /// <summary>
    /// Check if semantic is native in current ThesaurusModel
    /// </summary>
    /// <param name="sem">Semantic to check</param>
    /// <returns>True if it is native, else return false</returns>
    private bool IsSemanticNative(SemanticItem sem)
    {
      // Null counts as not native, so a new semantic always gets editable code controls.
      bool result = false;
      if (sem != null)
      {
        result = sem.IsNative;
      }
      return result;
    }

    /// <summary>
    /// This Function Calculate the next Jc available for a semantic
    /// </summary>
    public int GetkmCodeProperValue()
    {
      // GetKMCodeButton_Click writes this value into kmCodeNumericUpDown and then revalidates it.
      return this.dataStore.Engine.GetNewJcForSemantic();
    }

    /// <summary>
    /// Opens the parent selection window; the cancel button's handler passes false to clear the
    /// parent instead.
    /// </summary>
    void normalizedSemanticSelectButton_Click(Object sender, EventArgs e)
    {
      SelectNormalizedSemantic(true);
    }

    void normalizedSemanticCancelButton_Click(Object sender, EventArgs e)
    {
      SelectNormalizedSemantic(false);
    }

    /// <summary>
    /// Creates/Edits the element and saves changes.
    /// </summary>
    /// <param name="sender">
    /// Object that clicked "Accept" button.
    /// </param>
    /// <param name="e">
    /// Event arguments.
    /// </param>
    void okButton_Click(object sender, EventArgs e)
    {
      Accept();
    }

    /// <summary>
    /// Cancels current operations and closes the window.
    /// </summary>
    /// <param name="sender">
    /// Object that clicked "Cancel" button.
    /// </param>
    /// <param name="e">
    /// Event arguments.
    /// </param>
    void cancelButton_Click(Object sender, EventArgs e)
    {
      // Routes through the overridden Cancel, which may delete an inserted semantic before
      // closing.
      Cancel();
    }

    /// <summary>
    /// Checks all relationship properties whose user has checked "symmetrical"
    /// checkbox.
    /// </summary>
    /// <param name="sender">
    /// Object that has fired this event.
    /// </param>
    /// <param name="e">
    /// Parameter that contains event data.
    /// </param>
    private void symmetricalCheckBox_CheckedChanged(Object sender, EventArgs e)
    {
      // Toggling symmetry recomputes which role B controls are enabled and mirrors or clears role
      // B.
      ChangeEnabledRelationshipTypeGroupBox();
    }

    /// <summary>
    /// Checks all relationship properties if the Type of semantic changes
    /// </summary>
    /// <param name="sender">
    /// Object that has fired this event.
    /// </param>
    /// <param name="e">
    /// Parameter that contains event data.
    /// </param>
    private void typeComboBox_SelectedIndexChanged(Object sender, EventArgs e)
    {
      // Does the same recompute as the symmetrical checkbox handler.
      ChangeEnabledRelationshipTypeGroupBox();
    }

    /// <summary>
    /// Copies same text than roleATextBox.
    /// </summary>
    /// <param name="sender">
    /// Object that has fired this event.
    /// </param>
    /// <param name="e">
    /// Parameter that contains event data.
    /// </param>
    private void roleATextBox_TextChanged(Object sender, EventArgs e)
    {
      // While symmetrical, the disabled role B box follows every edit of role A; e.g. typing
      // 'sibling' into A sets B to 'sibling'.
      if (symmetricalCheckBox.Checked)
      {
        this.roleBTextBox.Text = this.roleATextBox.Text;
      }
    }

    /// <summary>
    /// Copies same text than roleAbrATextBox.
    /// </summary>
    /// <param name="sender">
    /// Object that has fired this event.
    /// </param>
    /// <param name="e">
    /// Parameter that contains event data.
    /// </param>
    private void roleAbrATextBox_TextChanged(Object sender, EventArgs e)
    {
      // Same mirroring for the abbreviations.
      if (symmetricalCheckBox.Checked)
      {
        this.roleAbrBTextBox.Text = this.roleAbrATextBox.Text;
      }
    }

    void normalizedSemanticTextBox_Enter(Object sender, EventArgs e)
    {
      // Giving the read-only box focus from the keyboard also opens the selection window, as a
      // click does.
      SelectNormalizedSemantic(true);
    }

    /// <summary>
    /// Shows new Semantic Selection Window.
    /// </summary>
    /// <param name="sender">
    /// Object that has fired this event.
    /// </param>
    /// <param name="e">
    /// Parameter that contains event data.
    /// </param>
    void normalizedSemanticTextBox_Click(Object sender, EventArgs e)
    {
      SelectNormalizedSemantic(true);
    }

    #region UI Operations

    /// <summary>
    /// Select or deselect the parent semantic
    /// </summary>
    private void SelectNormalizedSemantic(Boolean select)
    {
      try
      {
        if (select)
        {
          // A new window is built for each selection.
          var selectSemanticWindow = new SemanticSelection.SelectSemanticWindow();

          // Relationship types may pick a hierarchy element and set holdElement; clusters may not.
          // allowSelectTraceability follows _isTraceability in both branches.
          if(mySemanticType == SemanticType.RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID)
            selectSemanticWindow.Init(dataStore, allowSelectHierarchy: true, allowSelectCluster: false,
            allowSelectRelationships: false, allowEdition: true, holdElement: true,
            allowSelectTraceability: _isTraceability, showDuplicate: false);
          else
            selectSemanticWindow.Init(dataStore, allowSelectHierarchy: false, allowSelectCluster: false,
            allowSelectRelationships: false, allowEdition: true, holdElement: false,
            allowSelectTraceability: _isTraceability, showDuplicate: false);

          // Only an explicit true commits; false or null leaves the current parent in place.
          bool? result = selectSemanticWindow.ShowDialog();

          if (result == true)
          {
            SelectedNormalizedSemantic = selectSemanticWindow.Semantic;
          }
          selectSemanticWindow = null;
        }
        else
        {
          SelectedNormalizedSemantic = null;
        }
      }
      catch (Exception ex)
      {
        LogV15.GetInstance().WriteException(ex);
        // The cursor is reset before the warning is shown, and finally resets it again on every
        // path.
        this.Cursor = Cursors.Default;
        MessageBox.Show(this, String.Format(StringFormatter.GetInstance(),
          Properties.Resources.CANNOT_SELECT_SEMANTIC, simpleResource),
          WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Fires when "Ok" or "Save" buttons are pressed.
    /// </summary>
    private void Accept()
    {
      try
      {
        // Checks constraints from the UI.
        Boolean result = this.ValidateChildren();
        // ValidateChildren validates the child controls, ValidateName adds the name rules, and &=
        // keeps a false from either.
        result &= ValidateName();

        // The JC result decides the save together with the other checks; when it fails,
        // GetKMCodeButton is revealed so a fresh code can be fetched.
        Boolean validJC = ValidateControlJC(checkBoxUseKmCode.Checked, this.kmCodeNumericUpDown, errorProvider1, editingSemantic);

        // If we're modifying and the code is unchanged, it's ok.
        if (!validJC && editingSemantic != null && editingSemantic.JC == (Int32)this.kmCodeNumericUpDown.Value)
          validJC = true;

        // Single & instead of && makes every validator run, so the symmetry and role error icons
        // are all set in one pass even after an earlier check fails.
        if (result & validJC & ValidateSymmetricalCheckBox() & ValidateRoles())
        {
          this.Cursor = Cursors.WaitCursor;

          string message = null;
          SemanticItem outItem = null;

          // Every field value is passed. editingSemantic goes by ref and is null for an insert, as
          // the error texts below also assume, and message receives any failure text. The literal
          // 1 is the character-length argument noted inline.
          if (dataStore.Semantic.CreateOrUpdateSemanticItem(ref editingSemantic,
            simpleResource, false, mySemanticType, this.nameTextBox.Text,
            this.commentsTextBox.Text, this.selectedNormalizedSemantic,
            1, /*character length*/ (Int32)kmCodeNumericUpDown.Value,
            this.roleATextBox.Text, this.roleBTextBox.Text, this.roleAbrATextBox.Text,
            this.roleAbrBTextBox.Text, this.rotateConceptCheckBox.Checked,
            this.reflexiveCheckBox.Checked, this.allowLoopsCheckBox.Checked, this.transitiveCheckBox.Checked,
            this.symmetricalCheckBox.Checked, this.filterRoleA, this.filterRoleB, ref outItem, ref message))
          {
            this.Cursor = Cursors.Default;
            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
          }
          else
          {
            // The fallback text picks edit or insert wording by whether editingSemantic is set
            // after the call.
            if (string.IsNullOrWhiteSpace(message))
            {
              if (editingSemantic != null)
              {
                message = String.Format(
                 StringFormatter.GetInstance(), Properties.Resources.CANNOT_EDIT_SEMANTIC, simpleResource);
              }
              else
              {
                message = String.Format(
                  StringFormatter.GetInstance(), Properties.Resources.CANNOT_INSERT_SEMANTIC, simpleResource);
              }
            }
            MessageBox.Show(this, message, WindowExtension.GetCurrentExeTitle(),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
        }
        else if(!validJC)
        {
          // Shown whatever the state of the code checkbox, so a new code can be fetched after a JC
          // conflict.
          GetKMCodeButton.Visible = true;
        }
        this.Cursor = Cursors.Default;
      }
      catch (Exception exception)
      {
        // Any exception is logged and shown with the edit wording, whether inserting or editing,
        // and the dialog stays open.
        LogV15.GetInstance().WriteException(exception);
        this.Cursor = Cursors.Default;
        MessageBox.Show(this, String.Format(
          StringFormatter.GetInstance(), Properties.Resources.CANNOT_EDIT_SEMANTIC, simpleResource), WindowExtension.GetCurrentExeTitle(),
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Validates if semantic name is valid.
    /// </summary>
    /// <returns>
    /// True if the name is valid, false otherwise.
    /// </returns>
    private Boolean ValidateName()
    {
      // Here result means 'invalid'; the method returns its negation, so true means the name may
      // be used.
      Boolean result = true;
      try
      {
        // An empty name fails; a name of only spaces passes this test and is then looked up
        // trimmed.
        result = ((nameTextBox.Text == null) || (nameTextBox.Text == string.Empty));
        string message = null;
        if (result)
        {
          if (localizedErrorMessages.TryGetValue(nameTextBox, out message))
          {
            errorProvider1.SetError(nameTextBox, message);
          }
        }
        else
        {
          // Looks up an existing semantic by the trimmed name.
          SemanticItem semanticItem = engine.SemanticItem(nameTextBox.Text.Trim());
          // The name is a duplicate when a non-deleted semantic has it and has the same type,
          // compared with mySemanticType for a new item or with the edited item's type when the
          // match is another object. E.g. renaming to Y where Y is a cluster passes for a
          // relationship type; if Y is a relationship type it fails.
          result = (semanticItem != null && semanticItem.State != CAKEElementState.Deleted &&
            ((editingSemantic == null && semanticItem.Type == mySemanticType)
          || (editingSemantic != null && semanticItem != editingSemantic && semanticItem.Type == editingSemantic.Type)));
          if (result)
          {
            errorProvider1.SetError(nameTextBox, String.Format(
              StringFormatter.GetInstance(), Properties.Resources.SEMANTIC_ALREADY_EXISTS_WITH_TYPE,
              simpleResource, complexResource));
          }
          else
          {
            errorProvider1.SetError(nameTextBox, String.Empty);
          }
        }
      }
      catch (Exception exception)
      {
        LogV15.GetInstance().WriteException(exception);
        // On exception the name counts as invalid, so Accept refuses to save.
        result = true;
      }
      return !result;
    }

    /// <summary>
    /// Validates if roleBTextBox, roleAbrBTextBox, roleA, roleAbrA if its empty and symmetricalCheckBox
    /// </summary>
    /// <returns>
    /// True if is valid, false otherwise.
    /// </returns>
    private Boolean ValidateRoles()
    {

      // As in ValidateName, result means 'error' and the method returns its negation.
      Boolean result = true;

      try
      {
        // Clear errors. Only validate rols if semantictype = relationshiptypoe.
        errorProvider1.SetError(roleBTextBox, string.Empty);
        errorProvider1.SetError(roleAbrATextBox, string.Empty);
        errorProvider1.SetError(roleAbrBTextBox, string.Empty);
        // Only relationship types are checked; clusters reach the else branch and pass.
        if (mySemanticType == SemanticType.RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID)
        {
          string message = null;

          // When symmetrical, only role A and its abbreviation are required, since role B copies
          // them; the abbreviation is checked only once role A is filled.
          if (symmetricalCheckBox.Checked)
          {
            result = (roleATextBox.Text == null) || (roleATextBox.Text == string.Empty);
            if (result)
            {
              if (localizedErrorMessages.TryGetValue(roleATextBox, out message))
              {
                errorProvider1.SetError(roleATextBox, message);
              }
            }
            else
            {
              errorProvider1.SetError(roleATextBox, string.Empty);

              result = (roleAbrATextBox.Text == null) || (roleAbrATextBox.Text == string.Empty);
              if (result)
              {
                if (localizedErrorMessages.TryGetValue(roleAbrATextBox, out message))
                {
                  errorProvider1.SetError(roleAbrATextBox, message);
                }
              }
              else
              {
                errorProvider1.SetError(roleAbrATextBox, string.Empty);
              }
            }
          }
          else
          {
            // When not symmetrical, role A, abbreviation A, role B and abbreviation B are checked
            // in that order, each only when all earlier ones are filled, so only the first empty
            // field gets an error icon; e.g. A filled and abbreviation A empty flags only
            // abbreviation A.
            result = (roleATextBox.Text == null) || (roleATextBox.Text == string.Empty);
            if (result)
            {
              if (localizedErrorMessages.TryGetValue(roleATextBox, out message))
              {
                errorProvider1.SetError(roleATextBox, message);
              }
            }
            else
            {
              errorProvider1.SetError(roleATextBox, string.Empty);
            }

            if (!result)
            {
              result = (roleAbrATextBox.Text == null) || (roleAbrATextBox.Text == string.Empty);
              if (result)
              {
                if (localizedErrorMessages.TryGetValue(roleAbrATextBox, out message))
                {
                  errorProvider1.SetError(roleAbrATextBox, message);
                }
              }
              else
              {
                errorProvider1.SetError(roleAbrATextBox, string.Empty);
              }
            }

            if (!result)
            {
              result = (roleBTextBox.Text == null) || (roleBTextBox.Text == string.Empty);
              if (result)
              {
                if (localizedErrorMessages.TryGetValue(roleBTextBox, out message))
                {
                  errorProvider1.SetError(roleBTextBox, message);
                }
              }
              else
              {
                errorProvider1.SetError(roleBTextBox, string.Empty);
              }
            }

            if (!result)
            {
              result = (roleAbrBTextBox.Text == null) || (roleAbrBTextBox.Text == string.Empty);
              if (result)
              {
                if (localizedErrorMessages.TryGetValue(roleAbrBTextBox, out message))
                {
                  errorProvider1.SetError(roleAbrBTextBox, message);
                }
              }
              else
              {
                errorProvider1.SetError(roleAbrBTextBox, string.Empty);
              }
            }
          }
        }
        else
        {
          result = false;
        }
      }
      catch (Exception exception)
      {
        // Trace exception
        LogV15.GetInstance().WriteException(exception);
        // An exception counts as invalid roles.
        result = true;
      }

      return !result;
    }

    /// <summary>
    /// Validates if semantic identifier is valid.
    /// </summary>
    /// <returns>
    /// True if the identifier is valid, false otherwise.
    /// </returns>
    private Boolean ValidateJC()
    {
      // Unlike the other validators, result means 'valid' and is returned unchanged. The predicate
      // counts other semantics with the same code, excluding the edited item by InternalCode;
      // because it also requires the code to be above 0, a code of 0 never conflicts.
      Boolean result = true;
      try
      {
        // The code is valid if no other semantic uses the same code.
        result =
          ((editingSemantic == null && ((Byte)kmCodeNumericUpDown.Value) >= 0 && (engine.Semantics.Values.Where(otherSemantic =>
              (Byte)kmCodeNumericUpDown.Value > 0 && otherSemantic.JC == (Byte)kmCodeNumericUpDown.Value).Count() == 0))
          || (editingSemantic != null && ((Byte)kmCodeNumericUpDown.Value) >= 0 && (engine.Semantics.Values.Where(otherSemantic =>
              (Byte)kmCodeNumericUpDown.Value > 0 && editingSemantic.InternalCode != otherSemantic.InternalCode && otherSemantic.JC == (Byte)kmCodeNumericUpDown.Value).Count() == 0)));
        // The error text is shown only when localizedErrorMessages has one for the code box.
        if (!result)
        {
          String message;
          if (localizedErrorMessages.TryGetValue(kmCodeNumericUpDown, out message))
          {
            errorProvider1.SetError(kmCodeNumericUpDown, message);
          }
        }
        else
        {
          errorProvider1.SetError(kmCodeNumericUpDown, String.Empty);
        }
      }
      catch (Exception exception)
      {
        LogV15.GetInstance().WriteException(exception);
        // An exception is treated as valid here, the opposite of ValidateName and ValidateRoles.
        result = true;
      }
      return result;
    }

    /// <summary>
    /// Validates if symmetrical checkbox is in conflict with semantic relationships
    /// </summary>
    /// <returns>
    /// True if the symmetrical value is valid, false otherwise.
    /// </returns>
    private Boolean ValidateSymmetricalCheckBox()
    {
      // Here result means 'conflict'; new semantics have none and pass.
      Boolean result = false;

      if (editingSemantic != null)
      {
        // Only relationship types are checked
        if (editingSemantic.Type == SemanticType.RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID)
        {
          // A conflict arises when the symmetry flag differs from the stored one and the thesaurus
          // already holds relationships of this type; e.g. stored symmetric, box unchecked and 3
          // relationships is refused, with 0 it is allowed. The count query runs only when the
          // flag changed, because && short-circuits.
          result =
            // New value not symmetric and must be symmetric & relationships > 0
            (editingSemantic.IsSymmetrical && !symmetricalCheckBox.Checked
            && dataStore.Vocabulary.ThesaurusRepository.RelationshipCountFromSemanticInThesaurus(editingSemantic) > 0)
            // New value symmetric and must not be symmetric & relationships > 0
            || (!editingSemantic.IsSymmetrical && symmetricalCheckBox.Checked
            && dataStore.Vocabulary.ThesaurusRepository.RelationshipCountFromSemanticInThesaurus(editingSemantic) > 0);
        }
        // An edited cluster leaves result false and only gets its icon cleared.
        if (result)
        {
          String message = null;
          if (localizedErrorMessages.TryGetValue(symmetricalCheckBox, out message))
          {
            errorProvider1.SetError(symmetricalCheckBox, message);
          }
        }
        else
        {
          errorProvider1.SetError(symmetricalCheckBox, string.Empty);
        }
      }
      return !result;
    }

    /// <summary>
    /// Cancels current operations and closes the window.
    /// </summary>
    protected override void Cancel()
    {
      // In insert mode the semantic held in editingSemantic, such as one placed there through the
      // ref argument in Accept, is deleted before closing with Cancel; in edit mode the form just
      // closes.
      if (isInsert)
      {
        try
        {
          if (editingSemantic != null)
          {
            // If Delete fails, a warning is shown, no DialogResult is set here, and
            // editingSemantic keeps the item.
            if (editingSemantic.Delete())
            {
              editingSemantic = null;

              this.DialogResult = DialogResult.Cancel;
            }
            else
            {
              MessageBox.Show(this, String.Format(StringFormatter.GetInstance(),
                Properties.Resources.CANNOT_DELETE_1_SEMANTIC, simpleResource),
                WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
          }
        }
        catch (Exception exception)
        {
          LogV15.GetInstance().WriteException(exception);
          this.Cursor = Cursors.Default;
          MessageBox.Show(this, String.Format(StringFormatter.GetInstance(),
            Properties.Resources.CANNOT_DELETE_1_SEMANTIC, simpleResource), WindowExtension.GetCurrentExeTitle(),
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      else
      {
        this.DialogResult = DialogResult.Cancel;
      }
    }

    /// <summary>
    /// (Un)checks some checkboxes due to the selected relationship type.
    /// </summary>
    private void ChangeEnabledRelationshipTypeGroupBox()
    {
      // Relationship type properties are only enabled for relationship types
      bool isRT = mySemanticType == SemanticType.RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID;
      // Every role B control follows isRT && !symmetrical: it is enabled only for non-symmetrical
      // relationship types, since symmetrical ones copy role A.
      relationshipTypePropertiesGroupBox.Enabled = isRT;
      // CausesValidation follows the same conditions as Enabled.
      this.roleAbrATextBox.CausesValidation = isRT;
      this.roleATextBox.CausesValidation = isRT;
      this.roleAbrBTextBox.CausesValidation = isRT && !symmetricalCheckBox.Checked;
      this.roleBTextBox.CausesValidation = isRT && !symmetricalCheckBox.Checked;
      roleAbrBTextBox.Enabled = isRT && !symmetricalCheckBox.Checked;
      roleBTextBox.Enabled = isRT && !symmetricalCheckBox.Checked;
      roleBLabel.Enabled = isRT && !symmetricalCheckBox.Checked;
      roleAbrBLabel.Enabled = isRT && !symmetricalCheckBox.Checked;
      FilterRoleBLabel.Enabled = isRT && !symmetricalCheckBox.Checked;
      FilterRoleBtextBox.Enabled = isRT && !symmetricalCheckBox.Checked;
      FilterRoleBFinderbutton.Enabled = isRT && !symmetricalCheckBox.Checked;
      FilterRoleBCancelbutton.Enabled = isRT && !symmetricalCheckBox.Checked;
      // Unchecking symmetry clears role B and its abbreviation when role A holds text, so B is
      // typed anew; e.g. A 'sibling' mirrored into B leaves B empty. In every other case,
      // including non-relationship types, B is copied from A.
      if (!symmetricalCheckBox.Checked && isRT)
      {
        if (!String.IsNullOrEmpty(roleATextBox.Text))
        {
          this.roleBTextBox.Text = String.Empty;
        }
        if (!String.IsNullOrEmpty(roleAbrATextBox.Text))
        {
          this.roleAbrBTextBox.Text = String.Empty;
        }
      }
      else
      {
        this.roleBTextBox.Text = this.roleATextBox.Text;
        this.roleAbrBTextBox.Text = this.roleAbrATextBox.Text;
      }
    }
    #endregion UI Operations

    private void GetKMCodeButton_Click(object sender, EventArgs e)
    {
      // Fills the code box with the engine's next JC and rechecks it at once so the error icon
      // updates.
      kmCodeNumericUpDown.Value = GetkmCodeProperValue();
      ValidateControlJC(checkBoxUseKmCode.Checked, this.kmCodeNumericUpDown, errorProvider1, editingSemantic);
    }

    private void checkBoxUseKmCode_CheckedChanged(object sender, EventArgs e)
    {
      // Unchecked forces the code to 0; checked restores the edited semantic's JC, or keeps the
      // current value for a new one. The code box and button follow the checkbox, and the code is
      // revalidated. Init's Checked assignments also trigger this handler.
      bool Checked = checkBoxUseKmCode.Checked;
      if (!Checked)
      {
        kmCodeNumericUpDown.Value = 0;
      }
      else
      {
        if (editingSemantic != null)
        {
          kmCodeNumericUpDown.Value = editingSemantic.JC;
        }
      }
      kmCodeNumericUpDown.Enabled = Checked;
      GetKMCodeButton.Visible = Checked;
      ValidateControlJC(Checked, this.kmCodeNumericUpDown, errorProvider1, editingSemantic);
    }

    private void FilterRoleAtextBox_MouseClick(object sender, MouseEventArgs e)
    {
      // Clicking the role A box or its finder button opens the same selector for role A; the role
      // B handlers pass false.
      SelectFilter(true);
    }

    private void FilterRoleBtextBox_MouseClick(object sender, MouseEventArgs e)
    {
      SelectFilter(false);
    }

    private void FilterRoleAFinderbutton_MouseClick(object sender, MouseEventArgs e)
    {
      SelectFilter(true);
    }

    private void FilterRoleBFinderbutton_Click(object sender, EventArgs e)
    {
      SelectFilter(false);
    }

    private void FilterRoleACancelbutton_Click(object sender, EventArgs e)
    {
      // Clears both the stored filter and its display, so Accept passes null for this role.
      filterRoleA = null;
      FilterRoleAtextBox.Text = string.Empty;
    }

    private void FilterRoleBCancelbutton_Click(object sender, EventArgs e)
    {
      filterRoleB = null;
      FilterRoleBtextBox.Text = string.Empty;
    }

    private void SelectFilter(bool roleA)
    {
      // Unlike the parent selector, this allows no hierarchy, cluster or relationship choice, and
      // no traceability flag is passed.
      SemanticSelection.SelectSemanticWindow selectSemanticWindow = new SemanticSelection.SelectSemanticWindow();
      selectSemanticWindow.Init(dataStore, allowSelectHierarchy: false, allowSelectCluster: false,
        allowSelectRelationships: false, allowEdition: true, holdElement: false, showDuplicate: false);

      bool? result = selectSemanticWindow.ShowDialog();

      // Only a confirmed choice replaces the filter; the display uses NameFormat, as Init does.
      if (result == true)
      {
        if (roleA)
        {
          filterRoleA = selectSemanticWindow.Semantic;
          FilterRoleAtextBox.Text = selectSemanticWindow.Semantic.NameFormat;
        }
        else
        {
          filterRoleB = selectSemanticWindow.Semantic;
          FilterRoleBtextBox.Text = selectSemanticWindow.Semantic.NameFormat;
        }
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Designer components are disposed before the base form's own cleanup.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion Methods

    #region InitializeComponents

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox semanticFiltersGroupBox;
    private System.Windows.Forms.Button normalizedSemanticCancelButton;
    /// <summary>
    /// Holds the JC; the constructor widens its range to all Int32 values, and several handlers
    /// rewrite it.
    /// </summary>
    private System.Windows.Forms.NumericUpDown kmCodeNumericUpDown;
    private System.Windows.Forms.Label normalizedSemanticLabel;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button normalizedSemanticSelectButton;
    /// <summary>
    /// Read-only; clicking or entering it opens the parent selector, and only the
    /// SelectedNormalizedSemantic setter or Init write its text.
    /// </summary>
    private System.Windows.Forms.TextBox normalizedSemanticTextBox;
    private System.Windows.Forms.Label nameLabel;
    private System.Windows.Forms.TextBox nameTextBox;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.TableLayoutPanel semanticTableLayoutPanel;
    private System.Windows.Forms.Panel semanticPropertiesPanel;
    private System.Windows.Forms.Panel buttonsPanel;
    /// <summary>
    /// Read-only display of the InternalCode of an existing semantic.
    /// </summary>
    private System.Windows.Forms.TextBox identifierTextBox;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button GetKMCodeButton;
    /// <summary>
    /// Turns use of a JC on or off; its handler zeroes or restores the code.
    /// </summary>
    private System.Windows.Forms.CheckBox checkBoxUseKmCode;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox commentsTextBox;
    /// <summary>
    /// Hidden by Init for clusters.
    /// </summary>
    private System.Windows.Forms.Panel relationshipTypePropertiesPanel;
    private System.Windows.Forms.GroupBox relationshipTypePropertiesGroupBox;
    private System.Windows.Forms.Label allowLoopsLabel;
    private System.Windows.Forms.Label reflexiveLabel;
    private System.Windows.Forms.CheckBox rotateConceptCheckBox;
    private System.Windows.Forms.Label rotateConceptLabel;
    private System.Windows.Forms.Label symmetricalLabel;
    /// <summary>
    /// Drives role B mirroring and the symmetry conflict check.
    /// </summary>
    private System.Windows.Forms.CheckBox symmetricalCheckBox;
    private System.Windows.Forms.Label transitiveLabel;
    private System.Windows.Forms.CheckBox reflexiveCheckBox;
    private System.Windows.Forms.CheckBox allowLoopsCheckBox;
    private System.Windows.Forms.CheckBox transitiveCheckBox;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button FilterRoleACancelbutton;
    private System.Windows.Forms.Button FilterRoleAFinderbutton;
    /// <summary>
    /// Read-only; shows the NameFormat of filterRoleA.
    /// </summary>
    private System.Windows.Forms.TextBox FilterRoleAtextBox;
    private System.Windows.Forms.Label roleAbrALabel;
    private System.Windows.Forms.TextBox roleAbrATextBox;
    private System.Windows.Forms.Label roleALabel;
    private System.Windows.Forms.TextBox roleATextBox;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Label FilterRoleBLabel;
    private System.Windows.Forms.Button FilterRoleBCancelbutton;
    private System.Windows.Forms.Button FilterRoleBFinderbutton;
    /// <summary>
    /// Read-only; shows the NameFormat of filterRoleB.
    /// </summary>
    private System.Windows.Forms.TextBox FilterRoleBtextBox;
    private System.Windows.Forms.Label roleAbrBLabel;
    private System.Windows.Forms.Label roleBLabel;
    private System.Windows.Forms.TextBox roleAbrBTextBox;
    /// <summary>
    /// Disabled and mirrored from roleATextBox while symmetrical.
    /// </summary>
    private System.Windows.Forms.TextBox roleBTextBox;

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Semantic));
      this.semanticFiltersGroupBox = new System.Windows.Forms.GroupBox();
      this.checkBoxUseKmCode = new System.Windows.Forms.CheckBox();
      this.GetKMCodeButton = new System.Windows.Forms.Button();
      this.identifierTextBox = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.normalizedSemanticCancelButton = new System.Windows.Forms.Button();
      this.kmCodeNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.normalizedSemanticLabel = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.normalizedSemanticSelectButton = new System.Windows.Forms.Button();
      this.normalizedSemanticTextBox = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.commentsTextBox = new System.Windows.Forms.TextBox();
      this.nameLabel = new System.Windows.Forms.Label();
      this.nameTextBox = new System.Windows.Forms.TextBox();
      this.okButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.semanticTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.semanticPropertiesPanel = new System.Windows.Forms.Panel();
      this.relationshipTypePropertiesPanel = new System.Windows.Forms.Panel();
      this.relationshipTypePropertiesGroupBox = new System.Windows.Forms.GroupBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.roleAbrATextBox = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.FilterRoleACancelbutton = new System.Windows.Forms.Button();
      this.FilterRoleAFinderbutton = new System.Windows.Forms.Button();
      this.FilterRoleAtextBox = new System.Windows.Forms.TextBox();
      this.roleAbrALabel = new System.Windows.Forms.Label();
      this.roleALabel = new System.Windows.Forms.Label();
      this.roleATextBox = new System.Windows.Forms.TextBox();
      this.allowLoopsLabel = new System.Windows.Forms.Label();
      this.reflexiveLabel = new System.Windows.Forms.Label();
      this.rotateConceptCheckBox = new System.Windows.Forms.CheckBox();
      this.rotateConceptLabel = new System.Windows.Forms.Label();
      this.symmetricalLabel = new System.Windows.Forms.Label();
      this.symmetricalCheckBox = new System.Windows.Forms.CheckBox();
      this.transitiveLabel = new System.Windows.Forms.Label();
      this.reflexiveCheckBox = new System.Windows.Forms.CheckBox();
      this.allowLoopsCheckBox = new System.Windows.Forms.CheckBox();
      this.transitiveCheckBox = new System.Windows.Forms.CheckBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.FilterRoleBLabel = new System.Windows.Forms.Label();
      this.FilterRoleBCancelbutton = new System.Windows.Forms.Button();
      this.FilterRoleBFinderbutton = new System.Windows.Forms.Button();
      this.FilterRoleBtextBox = new System.Windows.Forms.TextBox();
      this.roleAbrBLabel = new System.Windows.Forms.Label();
      this.roleBLabel = new System.Windows.Forms.Label();
      this.roleAbrBTextBox = new System.Windows.Forms.TextBox();
      this.roleBTextBox = new System.Windows.Forms.TextBox();
      this.buttonsPanel = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.semanticFiltersGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.kmCodeNumericUpDown)).BeginInit();
      this.semanticTableLayoutPanel.SuspendLayout();
      this.semanticPropertiesPanel.SuspendLayout();
      this.relationshipTypePropertiesPanel.SuspendLayout();
      this.relationshipTypePropertiesGroupBox.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.buttonsPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // semanticFiltersGroupBox
      // 
      this.semanticFiltersGroupBox.Controls.Add(this.checkBoxUseKmCode);
      this.semanticFiltersGroupBox.Controls.Add(this.GetKMCodeButton);
      this.semanticFiltersGroupBox.Controls.Add(this.identifierTextBox);
      this.semanticFiltersGroupBox.Controls.Add(this.label2);
      this.semanticFiltersGroupBox.Controls.Add(this.normalizedSemanticCancelButton);
      this.semanticFiltersGroupBox.Controls.Add(this.kmCodeNumericUpDown);
      this.semanticFiltersGroupBox.Controls.Add(this.normalizedSemanticLabel);
      this.semanticFiltersGroupBox.Controls.Add(this.label1);
      this.semanticFiltersGroupBox.Controls.Add(this.normalizedSemanticSelectButton);
      this.semanticFiltersGroupBox.Controls.Add(this.normalizedSemanticTextBox);
      this.semanticFiltersGroupBox.Controls.Add(this.label3);
      this.semanticFiltersGroupBox.Controls.Add(this.commentsTextBox);
      this.semanticFiltersGroupBox.Controls.Add(this.nameLabel);
      this.semanticFiltersGroupBox.Controls.Add(this.nameTextBox);
      resources.ApplyResources(this.semanticFiltersGroupBox, "semanticFiltersGroupBox");
      this.semanticFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.semanticFiltersGroupBox.Name = "semanticFiltersGroupBox";
      this.semanticFiltersGroupBox.TabStop = false;
      // 
      // checkBoxUseKmCode
      // 
      resources.ApplyResources(this.checkBoxUseKmCode, "checkBoxUseKmCode");
      this.checkBoxUseKmCode.Name = "checkBoxUseKmCode";
      this.checkBoxUseKmCode.UseVisualStyleBackColor = true;
      this.checkBoxUseKmCode.CheckedChanged += new System.EventHandler(this.checkBoxUseKmCode_CheckedChanged);
      // 
      // GetKMCodeButton
      // 
      resources.ApplyResources(this.GetKMCodeButton, "GetKMCodeButton");
      this.GetKMCodeButton.Name = "GetKMCodeButton";
      this.GetKMCodeButton.UseVisualStyleBackColor = true;
      this.GetKMCodeButton.Click += new System.EventHandler(this.GetKMCodeButton_Click);
      // 
      // identifierTextBox
      // 
      this.identifierTextBox.BackColor = System.Drawing.SystemColors.Info;
      this.errorProvider1.SetIconPadding(this.identifierTextBox, ((int)(resources.GetObject("identifierTextBox.IconPadding"))));
      resources.ApplyResources(this.identifierTextBox, "identifierTextBox");
      this.identifierTextBox.Name = "identifierTextBox";
      this.identifierTextBox.ReadOnly = true;
      this.identifierTextBox.TabStop = false;
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // normalizedSemanticCancelButton
      // 
      resources.ApplyResources(this.normalizedSemanticCancelButton, "normalizedSemanticCancelButton");
      this.errorProvider1.SetIconAlignment(this.normalizedSemanticCancelButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("normalizedSemanticCancelButton.IconAlignment"))));
      this.normalizedSemanticCancelButton.Image = global::KnowledgeManager.PL.Properties.Resources.delete_16;
      this.normalizedSemanticCancelButton.Name = "normalizedSemanticCancelButton";
      this.normalizedSemanticCancelButton.UseVisualStyleBackColor = true;
      this.normalizedSemanticCancelButton.Click += new System.EventHandler(this.normalizedSemanticCancelButton_Click);
      // 
      // kmCodeNumericUpDown
      // 
      this.errorProvider1.SetError(this.kmCodeNumericUpDown, resources.GetString("kmCodeNumericUpDown.Error"));
      this.errorProvider1.SetIconPadding(this.kmCodeNumericUpDown, ((int)(resources.GetObject("kmCodeNumericUpDown.IconPadding"))));
      resources.ApplyResources(this.kmCodeNumericUpDown, "kmCodeNumericUpDown");
      this.kmCodeNumericUpDown.Name = "kmCodeNumericUpDown";
      // 
      // normalizedSemanticLabel
      // 
      resources.ApplyResources(this.normalizedSemanticLabel, "normalizedSemanticLabel");
      this.normalizedSemanticLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.normalizedSemanticLabel.Name = "normalizedSemanticLabel";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.label1.Name = "label1";
      // 
      // normalizedSemanticSelectButton
      // 
      resources.ApplyResources(this.normalizedSemanticSelectButton, "normalizedSemanticSelectButton");
      this.errorProvider1.SetIconAlignment(this.normalizedSemanticSelectButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("normalizedSemanticSelectButton.IconAlignment"))));
      this.normalizedSemanticSelectButton.Image = global::KnowledgeManager.PL.Properties.Resources.search;
      this.normalizedSemanticSelectButton.Name = "normalizedSemanticSelectButton";
      this.normalizedSemanticSelectButton.UseVisualStyleBackColor = true;
      this.normalizedSemanticSelectButton.Click += new System.EventHandler(this.normalizedSemanticSelectButton_Click);
      // 
      // normalizedSemanticTextBox
      // 
      resources.ApplyResources(this.normalizedSemanticTextBox, "normalizedSemanticTextBox");
      this.normalizedSemanticTextBox.BackColor = global::KnowledgeManager.PL.Properties.Settings.Default.SelectElementTextboxBackColor;
      this.errorProvider1.SetError(this.normalizedSemanticTextBox, resources.GetString("normalizedSemanticTextBox.Error"));
      this.errorProvider1.SetIconPadding(this.normalizedSemanticTextBox, ((int)(resources.GetObject("normalizedSemanticTextBox.IconPadding"))));
      this.normalizedSemanticTextBox.Name = "normalizedSemanticTextBox";
      this.normalizedSemanticTextBox.ReadOnly = true;
      this.normalizedSemanticTextBox.Click += new System.EventHandler(this.normalizedSemanticTextBox_Click);
      this.normalizedSemanticTextBox.Enter += new System.EventHandler(this.normalizedSemanticTextBox_Enter);
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.label3.Name = "label3";
      // 
      // commentsTextBox
      // 
      resources.ApplyResources(this.commentsTextBox, "commentsTextBox");
      this.commentsTextBox.BackColor = System.Drawing.Color.White;
      this.errorProvider1.SetError(this.commentsTextBox, resources.GetString("commentsTextBox.Error"));
      this.errorProvider1.SetIconPadding(this.commentsTextBox, ((int)(resources.GetObject("commentsTextBox.IconPadding"))));
      this.commentsTextBox.Name = "commentsTextBox";
      // 
      // nameLabel
      // 
      resources.ApplyResources(this.nameLabel, "nameLabel");
      this.nameLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.nameLabel.Name = "nameLabel";
      // 
      // nameTextBox
      // 
      resources.ApplyResources(this.nameTextBox, "nameTextBox");
      this.nameTextBox.BackColor = System.Drawing.Color.White;
      this.errorProvider1.SetError(this.nameTextBox, resources.GetString("nameTextBox.Error"));
      this.errorProvider1.SetIconPadding(this.nameTextBox, ((int)(resources.GetObject("nameTextBox.IconPadding"))));
      this.nameTextBox.Name = "nameTextBox";
      // 
      // okButton
      // 
      resources.ApplyResources(this.okButton, "okButton");
      this.okButton.Name = "okButton";
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      // 
      // cancelButton
      // 
      resources.ApplyResources(this.cancelButton, "cancelButton");
      this.cancelButton.CausesValidation = false;
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      // 
      // semanticTableLayoutPanel
      // 
      resources.ApplyResources(this.semanticTableLayoutPanel, "semanticTableLayoutPanel");
      this.semanticTableLayoutPanel.Controls.Add(this.semanticPropertiesPanel, 0, 0);
      this.semanticTableLayoutPanel.Controls.Add(this.relationshipTypePropertiesPanel, 0, 1);
      this.semanticTableLayoutPanel.Controls.Add(this.buttonsPanel, 0, 2);
      this.semanticTableLayoutPanel.Name = "semanticTableLayoutPanel";
      // 
      // semanticPropertiesPanel
      // 
      resources.ApplyResources(this.semanticPropertiesPanel, "semanticPropertiesPanel");
      this.semanticPropertiesPanel.BackColor = System.Drawing.SystemColors.Control;
      this.semanticPropertiesPanel.Controls.Add(this.semanticFiltersGroupBox);
      this.semanticPropertiesPanel.Name = "semanticPropertiesPanel";
      // 
      // relationshipTypePropertiesPanel
      // 
      resources.ApplyResources(this.relationshipTypePropertiesPanel, "relationshipTypePropertiesPanel");
      this.relationshipTypePropertiesPanel.BackColor = System.Drawing.SystemColors.Control;
      this.relationshipTypePropertiesPanel.Controls.Add(this.relationshipTypePropertiesGroupBox);
      this.relationshipTypePropertiesPanel.Name = "relationshipTypePropertiesPanel";
      // 
      // relationshipTypePropertiesGroupBox
      // 
      resources.ApplyResources(this.relationshipTypePropertiesGroupBox, "relationshipTypePropertiesGroupBox");
      this.relationshipTypePropertiesGroupBox.Controls.Add(this.groupBox1);
      this.relationshipTypePropertiesGroupBox.Controls.Add(this.allowLoopsLabel);
      this.relationshipTypePropertiesGroupBox.Controls.Add(this.reflexiveLabel);
      this.relationshipTypePropertiesGroupBox.Controls.Add(this.rotateConceptCheckBox);
      this.relationshipTypePropertiesGroupBox.Controls.Add(this.rotateConceptLabel);
      this.relationshipTypePropertiesGroupBox.Controls.Add(this.symmetricalLabel);
      this.relationshipTypePropertiesGroupBox.Controls.Add(this.symmetricalCheckBox);
      this.relationshipTypePropertiesGroupBox.Controls.Add(this.transitiveLabel);
      this.relationshipTypePropertiesGroupBox.Controls.Add(this.reflexiveCheckBox);
      this.relationshipTypePropertiesGroupBox.Controls.Add(this.allowLoopsCheckBox);
      this.relationshipTypePropertiesGroupBox.Controls.Add(this.transitiveCheckBox);
      this.relationshipTypePropertiesGroupBox.Controls.Add(this.groupBox2);
      this.relationshipTypePropertiesGroupBox.Name = "relationshipTypePropertiesGroupBox";
      this.relationshipTypePropertiesGroupBox.TabStop = false;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.roleAbrATextBox);
      this.groupBox1.Controls.Add(this.label4);
      this.groupBox1.Controls.Add(this.FilterRoleACancelbutton);
      this.groupBox1.Controls.Add(this.FilterRoleAFinderbutton);
      this.groupBox1.Controls.Add(this.FilterRoleAtextBox);
      this.groupBox1.Controls.Add(this.roleAbrALabel);
      this.groupBox1.Controls.Add(this.roleALabel);
      this.groupBox1.Controls.Add(this.roleATextBox);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // roleAbrATextBox
      // 
      resources.ApplyResources(this.roleAbrATextBox, "roleAbrATextBox");
      this.roleAbrATextBox.BackColor = System.Drawing.Color.White;
      this.errorProvider1.SetError(this.roleAbrATextBox, resources.GetString("roleAbrATextBox.Error"));
      this.errorProvider1.SetIconPadding(this.roleAbrATextBox, ((int)(resources.GetObject("roleAbrATextBox.IconPadding"))));
      this.roleAbrATextBox.Name = "roleAbrATextBox";
      this.roleAbrATextBox.TextChanged += new System.EventHandler(this.roleAbrATextBox_TextChanged);
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.label4.Name = "label4";
      // 
      // FilterRoleACancelbutton
      // 
      resources.ApplyResources(this.FilterRoleACancelbutton, "FilterRoleACancelbutton");
      this.errorProvider1.SetIconAlignment(this.FilterRoleACancelbutton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("FilterRoleACancelbutton.IconAlignment"))));
      this.FilterRoleACancelbutton.Image = global::KnowledgeManager.PL.Properties.Resources.delete_16;
      this.FilterRoleACancelbutton.Name = "FilterRoleACancelbutton";
      this.FilterRoleACancelbutton.UseVisualStyleBackColor = true;
      this.FilterRoleACancelbutton.Click += new System.EventHandler(this.FilterRoleACancelbutton_Click);
      // 
      // FilterRoleAFinderbutton
      // 
      resources.ApplyResources(this.FilterRoleAFinderbutton, "FilterRoleAFinderbutton");
      this.errorProvider1.SetIconAlignment(this.FilterRoleAFinderbutton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("FilterRoleAFinderbutton.IconAlignment"))));
      this.FilterRoleAFinderbutton.Image = global::KnowledgeManager.PL.Properties.Resources.search;
      this.FilterRoleAFinderbutton.Name = "FilterRoleAFinderbutton";
      this.FilterRoleAFinderbutton.UseVisualStyleBackColor = true;
      this.FilterRoleAFinderbutton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FilterRoleAFinderbutton_MouseClick);
      // 
      // FilterRoleAtextBox
      // 
      resources.ApplyResources(this.FilterRoleAtextBox, "FilterRoleAtextBox");
      this.FilterRoleAtextBox.BackColor = global::KnowledgeManager.PL.Properties.Settings.Default.SelectElementTextboxBackColor;
      this.errorProvider1.SetError(this.FilterRoleAtextBox, resources.GetString("FilterRoleAtextBox.Error"));
      this.errorProvider1.SetIconPadding(this.FilterRoleAtextBox, ((int)(resources.GetObject("FilterRoleAtextBox.IconPadding"))));
      this.FilterRoleAtextBox.Name = "FilterRoleAtextBox";
      this.FilterRoleAtextBox.ReadOnly = true;
      this.FilterRoleAtextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FilterRoleAtextBox_MouseClick);
      // 
      // roleAbrALabel
      // 
      resources.ApplyResources(this.roleAbrALabel, "roleAbrALabel");
      this.roleAbrALabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.roleAbrALabel.Name = "roleAbrALabel";
      // 
      // roleALabel
      // 
      resources.ApplyResources(this.roleALabel, "roleALabel");
      this.roleALabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.roleALabel.Name = "roleALabel";
      // 
      // roleATextBox
      // 
      this.roleATextBox.BackColor = System.Drawing.Color.White;
      this.errorProvider1.SetError(this.roleATextBox, resources.GetString("roleATextBox.Error"));
      this.errorProvider1.SetIconPadding(this.roleATextBox, ((int)(resources.GetObject("roleATextBox.IconPadding"))));
      resources.ApplyResources(this.roleATextBox, "roleATextBox");
      this.roleATextBox.Name = "roleATextBox";
      this.roleATextBox.TextChanged += new System.EventHandler(this.roleATextBox_TextChanged);
      // 
      // allowLoopsLabel
      // 
      resources.ApplyResources(this.allowLoopsLabel, "allowLoopsLabel");
      this.allowLoopsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.allowLoopsLabel.Name = "allowLoopsLabel";
      // 
      // reflexiveLabel
      // 
      resources.ApplyResources(this.reflexiveLabel, "reflexiveLabel");
      this.reflexiveLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.reflexiveLabel.Name = "reflexiveLabel";
      // 
      // rotateConceptCheckBox
      // 
      resources.ApplyResources(this.rotateConceptCheckBox, "rotateConceptCheckBox");
      this.rotateConceptCheckBox.Name = "rotateConceptCheckBox";
      this.rotateConceptCheckBox.UseVisualStyleBackColor = true;
      // 
      // rotateConceptLabel
      // 
      resources.ApplyResources(this.rotateConceptLabel, "rotateConceptLabel");
      this.rotateConceptLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.rotateConceptLabel.Name = "rotateConceptLabel";
      // 
      // symmetricalLabel
      // 
      resources.ApplyResources(this.symmetricalLabel, "symmetricalLabel");
      this.symmetricalLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.symmetricalLabel.Name = "symmetricalLabel";
      // 
      // symmetricalCheckBox
      // 
      resources.ApplyResources(this.symmetricalCheckBox, "symmetricalCheckBox");
      this.errorProvider1.SetError(this.symmetricalCheckBox, resources.GetString("symmetricalCheckBox.Error"));
      this.errorProvider1.SetIconPadding(this.symmetricalCheckBox, ((int)(resources.GetObject("symmetricalCheckBox.IconPadding"))));
      this.symmetricalCheckBox.Name = "symmetricalCheckBox";
      this.symmetricalCheckBox.UseVisualStyleBackColor = true;
      this.symmetricalCheckBox.CheckedChanged += new System.EventHandler(this.symmetricalCheckBox_CheckedChanged);
      // 
      // transitiveLabel
      // 
      resources.ApplyResources(this.transitiveLabel, "transitiveLabel");
      this.transitiveLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.transitiveLabel.Name = "transitiveLabel";
      // 
      // reflexiveCheckBox
      // 
      resources.ApplyResources(this.reflexiveCheckBox, "reflexiveCheckBox");
      this.reflexiveCheckBox.Name = "reflexiveCheckBox";
      this.reflexiveCheckBox.UseVisualStyleBackColor = true;
      // 
      // allowLoopsCheckBox
      // 
      resources.ApplyResources(this.allowLoopsCheckBox, "allowLoopsCheckBox");
      this.allowLoopsCheckBox.Name = "allowLoopsCheckBox";
      this.allowLoopsCheckBox.UseVisualStyleBackColor = true;
      // 
      // transitiveCheckBox
      // 
      resources.ApplyResources(this.transitiveCheckBox, "transitiveCheckBox");
      this.transitiveCheckBox.Name = "transitiveCheckBox";
      this.transitiveCheckBox.UseVisualStyleBackColor = true;
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.FilterRoleBLabel);
      this.groupBox2.Controls.Add(this.FilterRoleBCancelbutton);
      this.groupBox2.Controls.Add(this.FilterRoleBFinderbutton);
      this.groupBox2.Controls.Add(this.FilterRoleBtextBox);
      this.groupBox2.Controls.Add(this.roleAbrBLabel);
      this.groupBox2.Controls.Add(this.roleBLabel);
      this.groupBox2.Controls.Add(this.roleAbrBTextBox);
      this.groupBox2.Controls.Add(this.roleBTextBox);
      resources.ApplyResources(this.groupBox2, "groupBox2");
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.TabStop = false;
      // 
      // FilterRoleBLabel
      // 
      resources.ApplyResources(this.FilterRoleBLabel, "FilterRoleBLabel");
      this.FilterRoleBLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.FilterRoleBLabel.Name = "FilterRoleBLabel";
      // 
      // FilterRoleBCancelbutton
      // 
      resources.ApplyResources(this.FilterRoleBCancelbutton, "FilterRoleBCancelbutton");
      this.errorProvider1.SetIconAlignment(this.FilterRoleBCancelbutton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("FilterRoleBCancelbutton.IconAlignment"))));
      this.FilterRoleBCancelbutton.Image = global::KnowledgeManager.PL.Properties.Resources.delete_16;
      this.FilterRoleBCancelbutton.Name = "FilterRoleBCancelbutton";
      this.FilterRoleBCancelbutton.UseVisualStyleBackColor = true;
      this.FilterRoleBCancelbutton.Click += new System.EventHandler(this.FilterRoleBCancelbutton_Click);
      // 
      // FilterRoleBFinderbutton
      // 
      resources.ApplyResources(this.FilterRoleBFinderbutton, "FilterRoleBFinderbutton");
      this.errorProvider1.SetIconAlignment(this.FilterRoleBFinderbutton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("FilterRoleBFinderbutton.IconAlignment"))));
      this.FilterRoleBFinderbutton.Image = global::KnowledgeManager.PL.Properties.Resources.search;
      this.FilterRoleBFinderbutton.Name = "FilterRoleBFinderbutton";
      this.FilterRoleBFinderbutton.UseVisualStyleBackColor = true;
      this.FilterRoleBFinderbutton.Click += new System.EventHandler(this.FilterRoleBFinderbutton_Click);
      // 
      // FilterRoleBtextBox
      // 
      resources.ApplyResources(this.FilterRoleBtextBox, "FilterRoleBtextBox");
      this.FilterRoleBtextBox.BackColor = global::KnowledgeManager.PL.Properties.Settings.Default.SelectElementTextboxBackColor;
      this.errorProvider1.SetError(this.FilterRoleBtextBox, resources.GetString("FilterRoleBtextBox.Error"));
      this.errorProvider1.SetIconPadding(this.FilterRoleBtextBox, ((int)(resources.GetObject("FilterRoleBtextBox.IconPadding"))));
      this.FilterRoleBtextBox.Name = "FilterRoleBtextBox";
      this.FilterRoleBtextBox.ReadOnly = true;
      this.FilterRoleBtextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FilterRoleBtextBox_MouseClick);
      // 
      // roleAbrBLabel
      // 
      resources.ApplyResources(this.roleAbrBLabel, "roleAbrBLabel");
      this.roleAbrBLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.roleAbrBLabel.Name = "roleAbrBLabel";
      // 
      // roleBLabel
      // 
      resources.ApplyResources(this.roleBLabel, "roleBLabel");
      this.roleBLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.roleBLabel.Name = "roleBLabel";
      // 
      // roleAbrBTextBox
      // 
      resources.ApplyResources(this.roleAbrBTextBox, "roleAbrBTextBox");
      this.roleAbrBTextBox.BackColor = System.Drawing.Color.White;
      this.errorProvider1.SetError(this.roleAbrBTextBox, resources.GetString("roleAbrBTextBox.Error"));
      this.errorProvider1.SetIconPadding(this.roleAbrBTextBox, ((int)(resources.GetObject("roleAbrBTextBox.IconPadding"))));
      this.roleAbrBTextBox.Name = "roleAbrBTextBox";
      // 
      // roleBTextBox
      // 
      this.roleBTextBox.BackColor = System.Drawing.Color.White;
      this.errorProvider1.SetError(this.roleBTextBox, resources.GetString("roleBTextBox.Error"));
      this.errorProvider1.SetIconPadding(this.roleBTextBox, ((int)(resources.GetObject("roleBTextBox.IconPadding"))));
      resources.ApplyResources(this.roleBTextBox, "roleBTextBox");
      this.roleBTextBox.Name = "roleBTextBox";
      // 
      // buttonsPanel
      // 
      resources.ApplyResources(this.buttonsPanel, "buttonsPanel");
      this.buttonsPanel.BackColor = System.Drawing.SystemColors.Control;
      this.buttonsPanel.Controls.Add(this.okButton);
      this.buttonsPanel.Controls.Add(this.cancelButton);
      this.buttonsPanel.Name = "buttonsPanel";
      // 
      // Semantic
      // 
      this.AcceptButton = this.okButton;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.Controls.Add(this.semanticTableLayoutPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Semantic";
      this.Controls.SetChildIndex(this.semanticTableLayoutPanel, 0);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.semanticFiltersGroupBox.ResumeLayout(false);
      this.semanticFiltersGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.kmCodeNumericUpDown)).EndInit();
      this.semanticTableLayoutPanel.ResumeLayout(false);
      this.semanticPropertiesPanel.ResumeLayout(false);
      this.relationshipTypePropertiesPanel.ResumeLayout(false);
      this.relationshipTypePropertiesPanel.PerformLayout();
      this.relationshipTypePropertiesGroupBox.ResumeLayout(false);
      this.relationshipTypePropertiesGroupBox.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.buttonsPanel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
