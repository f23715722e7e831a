/*
 * Provides a filter panel over a WPF grid of substitutes, hosted in a Windows Forms user control.
 * Init binds the affix-type combo box and initialises the grid. It also subscribes to the grid's
 * refresh, add and edit events and loads the substitutes collection into a sorted view kept in
 * mySubstitutesView. ApplyFiltersInView reads the filter inputs (free text, affix type, an affix,
 * a rule, a term tag and identifier bounds) and installs a predicate on that view, so searches
 * have no effect until Init has succeeded. Selector dialogs fill the affix, rule and term-tag
 * choices, and the three identifier checkboxes keep each other consistent through two reentrancy
 * flags.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using Cake.DomainReuser.BLL;
using Cake.Utilities;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.Stemming.Affixes;
using KnowledgeManager.PL.Stemming.Rules;
using KnowledgeManager.PL.TermTags.TermTagSelection;
using System.Windows.Threading;

namespace KnowledgeManager.PL.Stemming.Substitutes
{
    public class Substitutes : KnowledgeManagerBaseUserControl
    {
        #region Properties

        /// <summary>
        /// Sorted view returned by LoadDatagrid. It stays null if Init fails or loading throws;
        /// while it is null, ApplyFiltersInView does nothing and returns 0.
        /// </summary>
        private System.ComponentModel.ICollectionView mySubstitutesView;

        /// <summary>
        /// Term tag chosen in the selector dialog; null means no term-tag filter. SelectTermTag and
        /// the refresh handler write it directly, since there is no setter.
        /// </summary>
        private Term_Tag selectedTermTag;

        /// <summary>
        /// Identifier of the chosen term tag used by the filter, or null when none is chosen.
        /// </summary>
        private Int32? SelectedTermTagId
        {
            get
            {
                Int32? termTagId = null;
                if (selectedTermTag != null)
                {
                    termTagId = selectedTermTag.InternalCode;
                }
                return termTagId;
            }
        }

        /// <summary>
        /// Backing field for SelectedAffix. The refresh handler clears this field directly, so it
        /// must also reset the text box and combo box by hand.
        /// </summary>
        private Cake.Engine.Affix selectedAffix;

        /// <summary>
        /// The setter keeps the filter controls in step. A non-null affix writes its Item to the
        /// text box and its Type into the combo box's SelectedValue; null clears the text and
        /// selects index 0.
        /// </summary>
        private Cake.Engine.Affix SelectedAffix
        {
            get { return selectedAffix; }
            set
            {
                selectedAffix = value;
                if (selectedAffix != null)
                {
                    affixesTextBox.Text = selectedAffix.Item;
                    affixTypeComboBox.SelectedValue = selectedAffix.Type;
                }
                else
                {
                    affixesTextBox.Text = String.Empty;
                    affixTypeComboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Translates the combo box value into the code compared against substitute.Affix.Type. No
        /// data source, a null or DBNull value, or "0" gives null, meaning no filter. "1" becomes
        /// "S", "2" becomes "P", and any other value is returned as its string unchanged. For
        /// example, choosing the entry whose Id is 2 filters on "P".
        /// </summary>
        private string SelectedAffixType
        {
            get
            {
                string affixType = null;
                if (
                        affixTypeComboBox.DataSource != null &&
                        affixTypeComboBox.SelectedValue != null &&
                        affixTypeComboBox.SelectedValue != DBNull.Value &&
                        affixTypeComboBox.SelectedValue.ToString() != "0"
                   )
                {
                    affixType = affixTypeComboBox.SelectedValue.ToString();
                }
                if (affixType == "1")
                {
                    affixType = "S";
                }
                else if (affixType == "2")
                {
                    affixType = "P";
                }
                return affixType;
            }
        }

        /// <summary>
        /// Backing field for SelectedRule; null means no rule filter.
        /// </summary>
        private Cake.Engine.Rule selectedRule;

        /// <summary>
        /// The setter mirrors the rule's Name into the read-only description text box, or empties
        /// it for null.
        /// </summary>
        private Cake.Engine.Rule SelectedRule
        {
            get { return selectedRule; }
            set
            {
                selectedRule = value;
                if (selectedRule != null)
                {
                    ruleDescriptionTextBox.Text = selectedRule.Name;
                }
                else
                {
                    ruleDescriptionTextBox.Text = String.Empty;
                }
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Registers the filter group box and the grid host with the base control so the filter
        /// panel can be hidden, and remembers the host's anchor. It also forwards the grid
        /// splitter's expand/collapse request. No data is loaded here; Init must be called
        /// afterwards.
        /// </summary>
        public Substitutes()
        {
            InitializeComponent();

            CanHideFilter = true;
            FilterControl = substituteFiltersGroupBox;
            MainControl = ElementHost;
            originalExpandibleAnchor = ElementHost.Anchor;

            ElementHostDataGrid.AnimatedSplitter.ExpandOrCollapseFilters += new EventHandler(AnimatedSplitter_ExpandOrCollapseFilters);
        }

        /// <summary>
        /// Returns the base Init result. Only on success does it bind the affix-type combo box,
        /// initialise the grid (substitute types shown, view source created, collection sorted),
        /// subscribe to its events and load the data. On failure nothing is bound and the view
        /// stays null.
        /// </summary>
        public bool Init(DataStore dataStore)
        {
            bool mySuccess = base.Init(dataStore);
            if (mySuccess == true)
            {
                #region GroupBoxMain
                affixTypeComboBox.DataSource = dataStore.Substitutes.GetAffixTypesForComboBox();
                affixTypeComboBox.DisplayMember = "Name";
                // SelectedValue therefore yields the Id column, which SelectedAffixType maps to a
                // type code.
                affixTypeComboBox.ValueMember = "Id";
                #endregion GroupBoxMain

                Boolean showSubstituteTypes = true;
                Boolean createViewSource = true;
                Boolean sortSubstituteListCollection = true;

                // Init DataGrid
                ElementHostDataGrid.Init(dataStore, showSubstituteTypes, createViewSource, sortSubstituteListCollection);
                // Each call to Init adds another subscription of each of these handlers.
                ElementHostDataGrid.RefreshEvent += new EventHandler(ElementHostDataGrid_RefreshEvent);
                ElementHostDataGrid.AddSubstituteEvent += new EventHandler(ElementHostDataGrid_AddSubstituteEvent);
                ElementHostDataGrid.EditSubstituteEvent += new EventHandler(ElementHostDataGrid_EditSubstituteEvent);

                // Load data in Datagrid
                LoadDatagrid();
            }
            return mySuccess;
        }

        #endregion Constructors

        /// <summary>
        /// Obtiene los datos del tree y los muestra en el datagrid asociado
        /// </summary>
        private void LoadDatagrid()
        {
            // Waiting...
            this.Cursor = Cursors.WaitCursor;

            // Makes sure the engine's substitute collection exposes an observable collection, then
            // loads it into the grid sorted ascending by the substitute column's sort path. Any
            // exception is only logged and leaves mySubstitutesView unchanged; the finally block
            // restores the cursor either way.
            try
            {
                // Datagrid is created
                dataStore.Engine.Substitutes.CheckCollectionIsObservable();
                mySubstitutesView = ElementHostDataGrid.SubstitutesDatagridWPF.LoadDatasInDatagrid<Cake.Engine.Substitute>(dataStore.Engine.Substitutes.ObservableCollection,
                                                                                                                       ElementHostDataGrid.SubstituteColumn.SortMemberPath, System.ComponentModel.ListSortDirection.Ascending);
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                // End of Waiting...
                this.Cursor = Cursors.Default;
            }
        }

        #region DataGrid

        #region Add Substitute

        /// <summary>
        /// Se ha pulsado en el botón de añadir substitutes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ElementHostDataGrid_AddSubstituteEvent(object sender, EventArgs e)
        {
            try
            {
                Substitute oSubstitute = new Substitute();
                // Passing null and true opens the dialog with no existing substitute.
                oSubstitute.Init(dataStore, null, true);

                DialogResult result = oSubstitute.ShowDialog();
                // The grid collection is updated only when the dialog returns OK and produced a
                // substitute; the count label resource is passed along with the new item.
                if (result == DialogResult.OK && oSubstitute.EditingSubstitute != null)
                {
                    ElementHostDataGrid.SubstitutesDatagridWPF.RefreshCollectionAfterAddElement(dataStore, dataStore.Engine.Substitutes.ObservableCollection, oSubstitute.EditingSubstitute, Properties.DatagridResources.SubstitutesNumberLabel);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                // Errors while creating or showing the dialog are logged and reported in a warning
                // box titled with the executable's title.
                MessageBox.Show(Properties.Resources.CANNOT_INSERT_SUBSTITUTE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion Add Substitute

        #region Edit Substitute

        /// <summary>
        /// Se ha pulsado en el botón de editar substitutes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ElementHostDataGrid_EditSubstituteEvent(object sender, EventArgs e)
        {
            try
            {
                // Select row
                Cake.Engine.Substitute selectedSubstitute = null;
                // A substitute held in NewEditingSubstituteInDuplicate takes precedence over the
                // grid selection. With neither present, no dialog opens.
                if (ElementHostDataGrid.NewEditingSubstituteInDuplicate == null)
                {
                    if (ElementHostDataGrid.SubstitutesDatagridWPF.SelectedItem != null)
                    {
                        selectedSubstitute = (Cake.Engine.Substitute)ElementHostDataGrid.SubstitutesDatagridWPF.SelectedItem;
                    }
                }
                else
                {
                    selectedSubstitute = ElementHostDataGrid.NewEditingSubstituteInDuplicate;
                }

                if (selectedSubstitute != null)
                {
                    Substitute oSubstitute = new Substitute();
                    oSubstitute.Init(dataStore, selectedSubstitute, false);

                    DialogResult result = oSubstitute.ShowDialog();
                    // After OK the grid only scrolls; unlike the add path, no collection refresh
                    // is requested.
                    if (result == DialogResult.OK)
                    {
                        ElementHostDataGrid.SubstitutesDatagridWPF.ScrollIntoView();
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(Properties.Resources.CANNOT_EDIT_SUBSTITUTE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion Edit Substitute

        #region Refresh View

        /// <summary>
        /// Se ha pulsado el botón de refrescar en el datagrid de derivaciones/complementos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ElementHostDataGrid_RefreshEvent(object sender, EventArgs e)
        {
            // Clears the name, affix, rule and term-tag filters and resets the affix type to index
            // 0 before reapplying; the identifier checkboxes are left as they are. The backing
            // fields are cleared directly, bypassing the setters, which is why each text box is
            // emptied here as well.
            substituteTextBox.Text = string.Empty;
            affixesTextBox.Text = string.Empty;
            selectedAffix = null;
            affixTypeComboBox.SelectedIndex = 0;
            ruleDescriptionTextBox.Text = string.Empty;
            selectedRule = null;
            selectedTermTag = null;
            termTagTextBox.Text = String.Empty;
            ApplyFiltersInView();
        }


        /// <summary>
        /// Reapplies the current filter inputs without clearing them, unlike the grid's refresh
        /// button.
        /// </summary>
        public override void Refresh()
        {
            ApplyFiltersInView();
        }

        #endregion Refresh View

        #endregion

        #region Search

        /// <summary>
        /// Se produce cuando en el datagrid se ha realizado una búsqueda
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ElementHostDataGrid_SearchEvent(object sender, EventArgs e)
        {
            Search();
        }

        private void SubstitutesTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return produced by the Enter key, so pressing Enter in
            // the name box runs the search.
            if (e.KeyChar == (char)13)
            {
                Search();
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Realiza la búsqueda de los datos en el datagrid
        /// </summary>
        private void Search()
        {
            // Waiting...
            this.Cursor = Cursors.WaitCursor;

            // Runs ApplyFiltersInView under a wait cursor; the returned count is discarded and any
            // exception is only logged.
            try
            {
                // Refresh the data grid
                ApplyFiltersInView();
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                // End of Waiting...
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Aplica el filtro de búsqueda sobre la vista
        /// </summary>
        private int ApplyFiltersInView()
        {
            // All inputs are read on the calling thread into locals, so the installed predicate
            // keeps these snapshot values until the next call, even if the controls change. The
            // predicate captures count and increments it once per accepted item. The method
            // returns whatever has accumulated when the dispatcher call finishes, or 0 when the
            // view is null.
            int count = 0;

            if (mySubstitutesView != null)
            {
                // success is shared by every predicate call and is overwritten for each item.
                bool success = false;
                string susbtituteName = substituteTextBox.Text;
                // Passed by ref to every Matches call, so anything Matches stores in it is shared
                // across all items in this filter pass. It starts as null on each
                // ApplyFiltersInView.
                Regex myTextRegExp = null;
                string affixType = SelectedAffixType;
                string affixName = string.Empty;
                if (selectedAffix != null)
                {
                    affixName = selectedAffix.Item;
                }
                int? ruleId = null;
                if (selectedRule != null)
                {
                    ruleId = selectedRule.InternalCode;
                }
                Int32? termTagId = SelectedTermTagId;
                // Each bound is null while its checkbox is unchecked; otherwise the NumericUpDown
                // decimal is cast to Int32.
                Int32? greaterThan = null;
                if (greaterThanCheckBox.Checked)
                {
                    greaterThan = (Int32)greaterThanNumericUpDown.Value;
                }
                Int32? lowerThan = null;
                if (lowerThanCheckBox.Checked)
                {
                    lowerThan = (Int32)lowerThanNumericUpDown.Value;
                }
                Int32? equalsTo = null;
                if (equalToCheckBox.Checked)
                {
                    equalsTo = (Int32)equalToNumericUpDown.Value;
                }

                // Substitute doesn't allow visual filters so we force new filters                    
                ElementHostDataGrid.SubstitutesDatagridWPF.Dispatcher.Invoke(DispatcherPriority.Background, new Action(
                    delegate
                    {
                        mySubstitutesView.Filter = new Predicate<object>(delegate(object obj)
                        {
                            Cake.Engine.Substitute substitute = obj as Cake.Engine.Substitute;
                            // Non-substitute items fall through to false. For substitutes, the
                            // name filter runs first through Matches; its fourth argument is true
                            // only when engine and its WorkingLanguage are set and JC equals 33.
                            if (substitute != null)
                            {
                                // Filter by substitute Name
                                success = susbtituteName.Matches(substitute.Substitute, ref myTextRegExp, true,
                                                                 engine != null && engine.WorkingLanguage != null && engine.WorkingLanguage.JC == 33, true);
                                #region Additional Filters
                                // When equalsTo is set it alone decides, and lowerThan and
                                // greaterThan are ignored; otherwise each set bound is strict. For
                                // example, greaterThan 5 with lowerThan 10 accepts codes 6 to 9.
                                // Affix type and affix item are compared case-insensitively, the
                                // term tag through substitute.Rule.Term_Tag and the rule by
                                // InternalCode. A set filter rejects substitutes whose Affix or
                                // Rule is null; an unset filter accepts all.
                                if (
                                        success &&
                                        // EqualsTo
                                        (

                                            (equalsTo != null && equalsTo == substitute.InternalCode) ||

                                            (equalsTo == null &&
                                            // LowerThan
                                                (
                                                    lowerThan == null ||
                                                    (lowerThan != null && substitute.InternalCode < lowerThan)
                                                ) &&
                                             // GreaterThan
                                                 (
                                                    greaterThan == null ||
                                                    (greaterThan != null && substitute.InternalCode > greaterThan)
                                                )

                                            )
                                        )
                                        &&
                                        // Affix Type
                                        (
                                            (
                                                !string.IsNullOrEmpty(affixType) &&
                                                substitute.Affix != null &&
                                                string.Compare(substitute.Affix.Type, affixType, true) == 0
                                            ) ||
                                            string.IsNullOrEmpty(affixType)
                                        ) &&
                                        // Affix Name
                                        (
                                            (
                                                !string.IsNullOrEmpty(affixName) &&
                                                substitute.Affix != null &&
                                                string.Compare(substitute.Affix.Item, affixName, true) == 0
                                            ) ||
                                            string.IsNullOrEmpty(affixName)
                                        ) &&
                                        // Term Tag Name
                                        (
                                            (
                                                termTagId != null &&
                                                substitute.Rule != null &&
                                                substitute.Rule.Term_Tag != null &&
                                                substitute.Rule.Term_Tag.InternalCode == (Int32)termTagId
                                            ) ||

                                            termTagId == null
                                        ) &&
                                        // Rule
                                        (
                                            (
                                                ruleId != null &&
                                                substitute.Rule != null &&
                                                substitute.Rule.InternalCode == (Int32)ruleId
                                            ) ||
                                            ruleId == null
                                        )
                                   )
                                {
                                    // Each accepted item adds to the count captured from the
                                    // enclosing method.
                                    count++;
                                    return true;
                                }
                                #endregion
                            }
                            return false;
                        });
                    }));
            }
            return count;
        }

        #endregion Search

        #region Term Tag

        /// <summary>
        /// El usuario hizo click en el selector de Camps
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectTermTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        /// <summary>
        /// El usuario hizo click en el textbox de Camps
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void termTagTextBox_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        /// <summary>
        /// El usuario entró en el textbox de Camps con el tabulador
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void termTagTextBox_Enter(object sender, EventArgs e)
        {
            // Tabbing into the box opens the selector just as clicking does.
            SelectTermTag(true);
        }

        /// <summary>
        /// Quitar un Camp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelTermTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(false);
        }

        /// <summary>
        /// Seleccionar o quitar un Camp
        /// </summary>
        /// <param name="select"></param>
        private void SelectTermTag(bool select)
        {
            // With true, the chosen term tag is stored and its Description shown only when the
            // dialog returns true; a cancelled dialog keeps the previous choice. False clears the
            // choice. Neither path reapplies the filter, so the change takes effect on the next
            // search.
            try
            {
                if (select)
                {
                    TermTagSelectionWindow selectTermTagForm = new TermTagSelectionWindow();
                    selectTermTagForm.Init(dataStore, false, false, false, true, false, false, true, false, null, false);
                    bool? formSuccess = selectTermTagForm.ShowDialog();
                    if (formSuccess == true)
                    {
                        selectedTermTag = selectTermTagForm.Term_Tag;
                        termTagTextBox.Text = selectedTermTag.Description;
                    }
                    selectTermTagForm = null;
                }
                else
                {
                    selectedTermTag = null;
                    termTagTextBox.Text = String.Empty;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                // Errors are logged and shown as a warning owned by this control; the cursor is
                // reset both before the message box and in finally.
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, Properties.Resources.CANNOT_SELECT_TERM_TAG, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion Term Tag

        #region SelectAffix

        /// <summary>
        /// El usuario hizo click en el selector de affix
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectAffixButton_Click(object sender, EventArgs e)
        {
            SelectAffix(true);
        }

        /// <summary>
        /// El usuario hizo click en el textbox de affix
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void affixesTextBox_Click(object sender, EventArgs e)
        {
            SelectAffix(true);
        }

        /// <summary>
        /// Quitar un affix
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelAffixButton_Click(object sender, EventArgs e)
        {
            SelectAffix(false);
        }

        /// <summary>
        /// Seleccionar o quitar un affix
        /// </summary>
        /// <param name="select"></param>
        private void SelectAffix(bool select)
        {
            // Assigns through the SelectedAffix setter, so choosing an affix also moves the
            // affix-type combo box to that affix's type, and the next search filters on both. A
            // cancelled dialog leaves the current affix. The grid is not refiltered until the next
            // search.
            try
            {
                if (select)
                {
                    SelectAffixWindow selectAffixForm = new SelectAffixWindow();
                    selectAffixForm.Init(dataStore, false, true, false);
                    bool? formSuccess = selectAffixForm.ShowDialog();
                    if (formSuccess == true)
                    {
                        SelectedAffix = selectAffixForm.SelectedAffix;
                    }
                }
                else
                {
                    SelectedAffix = null;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, Properties.Resources.CANNOT_SELECT_AFFIX, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion SelectAffix

        #region SelectRule

        /// <summary>
        /// El usuario hizo click en el selector de regla
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectRuleButton_Click(object sender, EventArgs e)
        {
            SelectRule(true);
        }

        /// <summary>
        /// Quitar una regla
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelRuleButton_Click(object sender, EventArgs e)
        {
            SelectRule(false);
        }

        /// <summary>
        /// Seleccionar o quitar una regla
        /// </summary>
        /// <param name="select"></param>
        private void SelectRule(bool select)
        {
            // Assigns through SelectedRule so the description text box follows. The rule text
            // box's Click and Enter events also reach this method via selectRuleButton_Click. The
            // filter is applied only on the next search.
            try
            {
                if (select)
                {
                    SelectRuleWindow selectRuleForm = new SelectRuleWindow();
                    selectRuleForm.Init(dataStore, false, false, true, false);
                    bool? formSuccess = selectRuleForm.ShowDialog();
                    if (formSuccess == true)
                    {
                        SelectedRule = selectRuleForm.StemmingRule;
                    }
                }
                else
                {
                    SelectedRule = null;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, Properties.Resources.CANNOT_SELECT_STEMMING_RULE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion SelectRule

        #region Generation Filter

        /// <summary>
        /// Muestra/oculta el numeric updown de "generación mayor que"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void greaterThanCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking zeroes the value. lowerOrGreaterChanging is raised around the call below,
            // so if that call unchecks equalToCheckBox, its handler skips its exclusion logic and
            // does not uncheck this box again.
            greaterThanNumericUpDown.Enabled = greaterThanCheckBox.Checked;

            if (!greaterThanCheckBox.Checked)
            {
                greaterThanNumericUpDown.Value = decimal.Zero;
            }
            lowerOrGreaterChanging = true;
            RefreshEqualsToFilterFromLowerOrGreaterCheckboxStatusChanged();
            lowerOrGreaterChanging = false;
        }

        /// <summary>
        /// Muestra/oculta el numeric updown de "generación menor que"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lowerThanCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Same steps as the greater-than handler: enable with the checkbox, zero when
            // unchecked, then refresh the equal-to checkbox with lowerOrGreaterChanging raised.
            lowerThanNumericUpDown.Enabled = lowerThanCheckBox.Checked;
            if (!lowerThanCheckBox.Checked)
            {
                lowerThanNumericUpDown.Value = 0;
            }
            lowerOrGreaterChanging = true;
            RefreshEqualsToFilterFromLowerOrGreaterCheckboxStatusChanged();
            lowerOrGreaterChanging = false;
        }

        /// <summary>
        /// Flaggue de combinación especial...
        /// </summary>
        private bool equalsToChanging;

        /// <summary>
        /// Flaggue de combinación especial...
        /// </summary>
        private bool lowerOrGreaterChanging;

        /// <summary>
        /// Muestra/oculta el numeric updown de "generación igual que"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void equalToCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unless a lower/greater handler caused this change, checking equal-to disables and
            // unchecks both bounds, and unchecking it re-enables them, still unchecked.
            // equalsToChanging is raised meanwhile so the bound handlers fired by those unchecks
            // leave this checkbox alone. For example, checking equal-to while greater-than is
            // checked unchecks greater-than and zeroes its value, but equal-to stays checked.
            equalToNumericUpDown.Enabled = equalToCheckBox.Checked;
            if (!equalToCheckBox.Checked)
            {
                equalToNumericUpDown.Value = 0;
            }
            if (!lowerOrGreaterChanging)
            {
                // Exclude others
                equalsToChanging = true;
                greaterThanCheckBox.Enabled = !equalToCheckBox.Checked;
                lowerThanCheckBox.Enabled = !equalToCheckBox.Checked;
                greaterThanCheckBox.Checked = false;
                lowerThanCheckBox.Checked = false;
                equalsToChanging = false;
            }
        }

        /// <summary>
        /// Unless an equal-to change is in progress, equal-to is enabled only while neither bound
        /// is checked, and it is always unchecked here. For example, checking lower-than disables
        /// and unchecks equal-to; unchecking it with greater-than also unchecked enables equal-to
        /// again.
        /// </summary>
        private void RefreshEqualsToFilterFromLowerOrGreaterCheckboxStatusChanged()
        {
            if (!equalsToChanging)
            {
                equalToCheckBox.Enabled = (!greaterThanCheckBox.Checked && !lowerThanCheckBox.Checked);
                equalToCheckBox.Checked = false;
            }
        }

        #endregion Generation Filter

        #region AutoShowFiltersGroupBox
        
        /// <summary>
        /// Raised by the grid's splitter; the work is done by the base control's
        /// ExpandOrCollapseFilter.
        /// </summary>
        void AnimatedSplitter_ExpandOrCollapseFilters(object sender, EventArgs e)
        {
            ExpandOrCollapseFilter();
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components only when disposing is true, then defers to the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, with texts and positions taken from the resource file. The affix,
        /// rule and term-tag text boxes are read-only and open their selectors on Click and Enter.
        /// The three identifier NumericUpDowns share one Maximum, and the name box searches on
        /// Enter through its KeyPress handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Substitutes));
            this.ElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.ElementHostDataGrid = new SubstitutesDatagrid();
            this.substituteFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.equalToCheckBox = new System.Windows.Forms.CheckBox();
            this.equalToNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.lowerThanCheckBox = new System.Windows.Forms.CheckBox();
            this.lowerThanNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.greaterThanCheckBox = new System.Windows.Forms.CheckBox();
            this.greaterThanNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.identifierLabel = new System.Windows.Forms.Label();
            this.cancelRuleButton = new System.Windows.Forms.Button();
            this.selectRuleButton = new System.Windows.Forms.Button();
            this.ruleDescriptionTextBox = new System.Windows.Forms.TextBox();
            this.affixesTextBox = new System.Windows.Forms.TextBox();
            this.cancelAffixButton = new System.Windows.Forms.Button();
            this.selectAffixButton = new System.Windows.Forms.Button();
            this.selectTermTagButton = new System.Windows.Forms.Button();
            this.cancelTermTagButton = new System.Windows.Forms.Button();
            this.termTagTextBox = new System.Windows.Forms.TextBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.ruleTermTypeLabel = new System.Windows.Forms.Label();
            this.ruleDescriptionlabel = new System.Windows.Forms.Label();
            this.affixTypeComboBox = new System.Windows.Forms.ComboBox();
            this.affixTypeLabel = new System.Windows.Forms.Label();
            this.affixLabel = new System.Windows.Forms.Label();
            this.substituteLabel = new System.Windows.Forms.Label();
            this.substituteTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.substituteFiltersGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.equalToNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerThanNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.greaterThanNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // ElementHost
            // 
            resources.ApplyResources(this.ElementHost, "ElementHost");
            this.errorProvider1.SetIconAlignment(this.ElementHost, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ElementHost.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.ElementHost, ((int)(resources.GetObject("ElementHost.IconPadding"))));
            this.ElementHost.Name = "ElementHost";
            this.ElementHost.Child = this.ElementHostDataGrid;
            // 
            // substituteFiltersGroupBox
            // 
            resources.ApplyResources(this.substituteFiltersGroupBox, "substituteFiltersGroupBox");
            this.substituteFiltersGroupBox.Controls.Add(this.equalToCheckBox);
            this.substituteFiltersGroupBox.Controls.Add(this.equalToNumericUpDown);
            this.substituteFiltersGroupBox.Controls.Add(this.lowerThanCheckBox);
            this.substituteFiltersGroupBox.Controls.Add(this.lowerThanNumericUpDown);
            this.substituteFiltersGroupBox.Controls.Add(this.greaterThanCheckBox);
            this.substituteFiltersGroupBox.Controls.Add(this.greaterThanNumericUpDown);
            this.substituteFiltersGroupBox.Controls.Add(this.identifierLabel);
            this.substituteFiltersGroupBox.Controls.Add(this.cancelRuleButton);
            this.substituteFiltersGroupBox.Controls.Add(this.selectRuleButton);
            this.substituteFiltersGroupBox.Controls.Add(this.ruleDescriptionTextBox);
            this.substituteFiltersGroupBox.Controls.Add(this.affixesTextBox);
            this.substituteFiltersGroupBox.Controls.Add(this.cancelAffixButton);
            this.substituteFiltersGroupBox.Controls.Add(this.selectAffixButton);
            this.substituteFiltersGroupBox.Controls.Add(this.selectTermTagButton);
            this.substituteFiltersGroupBox.Controls.Add(this.cancelTermTagButton);
            this.substituteFiltersGroupBox.Controls.Add(this.termTagTextBox);
            this.substituteFiltersGroupBox.Controls.Add(this.searchButton);
            this.substituteFiltersGroupBox.Controls.Add(this.ruleTermTypeLabel);
            this.substituteFiltersGroupBox.Controls.Add(this.ruleDescriptionlabel);
            this.substituteFiltersGroupBox.Controls.Add(this.affixTypeComboBox);
            this.substituteFiltersGroupBox.Controls.Add(this.affixTypeLabel);
            this.substituteFiltersGroupBox.Controls.Add(this.affixLabel);
            this.substituteFiltersGroupBox.Controls.Add(this.substituteLabel);
            this.substituteFiltersGroupBox.Controls.Add(this.substituteTextBox);
            this.substituteFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.substituteFiltersGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("substituteFiltersGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.substituteFiltersGroupBox, ((int)(resources.GetObject("substituteFiltersGroupBox.IconPadding"))));
            this.substituteFiltersGroupBox.Name = "substituteFiltersGroupBox";
            this.substituteFiltersGroupBox.TabStop = false;
            // 
            // equalToCheckBox
            // 
            resources.ApplyResources(this.equalToCheckBox, "equalToCheckBox");
            this.errorProvider1.SetIconAlignment(this.equalToCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("equalToCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.equalToCheckBox, ((int)(resources.GetObject("equalToCheckBox.IconPadding"))));
            this.equalToCheckBox.Name = "equalToCheckBox";
            this.equalToCheckBox.UseVisualStyleBackColor = true;
            this.equalToCheckBox.CheckedChanged += new System.EventHandler(this.equalToCheckBox_CheckedChanged);
            // 
            // equalToNumericUpDown
            // 
            resources.ApplyResources(this.equalToNumericUpDown, "equalToNumericUpDown");
            this.errorProvider1.SetIconAlignment(this.equalToNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("equalToNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.equalToNumericUpDown, ((int)(resources.GetObject("equalToNumericUpDown.IconPadding"))));
            this.equalToNumericUpDown.Maximum = new decimal(new int[] {
            -1304428544,
            434162106,
            542,
            0});
            this.equalToNumericUpDown.Name = "equalToNumericUpDown";
            // 
            // lowerThanCheckBox
            // 
            resources.ApplyResources(this.lowerThanCheckBox, "lowerThanCheckBox");
            this.errorProvider1.SetIconAlignment(this.lowerThanCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lowerThanCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lowerThanCheckBox, ((int)(resources.GetObject("lowerThanCheckBox.IconPadding"))));
            this.lowerThanCheckBox.Name = "lowerThanCheckBox";
            this.lowerThanCheckBox.UseVisualStyleBackColor = true;
            this.lowerThanCheckBox.CheckedChanged += new System.EventHandler(this.lowerThanCheckBox_CheckedChanged);
            // 
            // lowerThanNumericUpDown
            // 
            resources.ApplyResources(this.lowerThanNumericUpDown, "lowerThanNumericUpDown");
            this.errorProvider1.SetIconAlignment(this.lowerThanNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lowerThanNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lowerThanNumericUpDown, ((int)(resources.GetObject("lowerThanNumericUpDown.IconPadding"))));
            this.lowerThanNumericUpDown.Maximum = new decimal(new int[] {
            -1304428544,
            434162106,
            542,
            0});
            this.lowerThanNumericUpDown.Name = "lowerThanNumericUpDown";
            // 
            // greaterThanCheckBox
            // 
            resources.ApplyResources(this.greaterThanCheckBox, "greaterThanCheckBox");
            this.errorProvider1.SetIconAlignment(this.greaterThanCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("greaterThanCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.greaterThanCheckBox, ((int)(resources.GetObject("greaterThanCheckBox.IconPadding"))));
            this.greaterThanCheckBox.Name = "greaterThanCheckBox";
            this.greaterThanCheckBox.UseVisualStyleBackColor = true;
            this.greaterThanCheckBox.CheckedChanged += new System.EventHandler(this.greaterThanCheckBox_CheckedChanged);
            // 
            // greaterThanNumericUpDown
            // 
            resources.ApplyResources(this.greaterThanNumericUpDown, "greaterThanNumericUpDown");
            this.errorProvider1.SetIconAlignment(this.greaterThanNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("greaterThanNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.greaterThanNumericUpDown, ((int)(resources.GetObject("greaterThanNumericUpDown.IconPadding"))));
            this.greaterThanNumericUpDown.Maximum = new decimal(new int[] {
            -1304428544,
            434162106,
            542,
            0});
            this.greaterThanNumericUpDown.Name = "greaterThanNumericUpDown";
            // 
            // identifierLabel
            // 
            resources.ApplyResources(this.identifierLabel, "identifierLabel");
            this.identifierLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.identifierLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("identifierLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.identifierLabel, ((int)(resources.GetObject("identifierLabel.IconPadding"))));
            this.identifierLabel.Name = "identifierLabel";
            // 
            // cancelRuleButton
            // 
            resources.ApplyResources(this.cancelRuleButton, "cancelRuleButton");
            this.errorProvider1.SetIconAlignment(this.cancelRuleButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelRuleButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cancelRuleButton, ((int)(resources.GetObject("cancelRuleButton.IconPadding"))));
            this.cancelRuleButton.Name = "cancelRuleButton";
            this.cancelRuleButton.UseVisualStyleBackColor = true;
            this.cancelRuleButton.Click += new System.EventHandler(this.cancelRuleButton_Click);
            // 
            // selectRuleButton
            // 
            resources.ApplyResources(this.selectRuleButton, "selectRuleButton");
            this.errorProvider1.SetIconAlignment(this.selectRuleButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectRuleButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.selectRuleButton, ((int)(resources.GetObject("selectRuleButton.IconPadding"))));
            this.selectRuleButton.Name = "selectRuleButton";
            this.selectRuleButton.UseVisualStyleBackColor = true;
            this.selectRuleButton.Click += new System.EventHandler(this.selectRuleButton_Click);
            // 
            // ruleDescriptionTextBox
            // 
            resources.ApplyResources(this.ruleDescriptionTextBox, "ruleDescriptionTextBox");
            this.ruleDescriptionTextBox.BackColor = global::KnowledgeManager.PL.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetIconAlignment(this.ruleDescriptionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ruleDescriptionTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.ruleDescriptionTextBox, ((int)(resources.GetObject("ruleDescriptionTextBox.IconPadding"))));
            this.ruleDescriptionTextBox.Name = "ruleDescriptionTextBox";
            this.ruleDescriptionTextBox.ReadOnly = true;
            this.ruleDescriptionTextBox.Click += new System.EventHandler(this.selectRuleButton_Click);
            this.ruleDescriptionTextBox.Enter += new System.EventHandler(this.selectRuleButton_Click);
            // 
            // affixesTextBox
            // 
            resources.ApplyResources(this.affixesTextBox, "affixesTextBox");
            this.affixesTextBox.BackColor = global::KnowledgeManager.PL.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetIconAlignment(this.affixesTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("affixesTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.affixesTextBox, ((int)(resources.GetObject("affixesTextBox.IconPadding"))));
            this.affixesTextBox.Name = "affixesTextBox";
            this.affixesTextBox.ReadOnly = true;
            this.affixesTextBox.Click += new System.EventHandler(this.affixesTextBox_Click);
            this.affixesTextBox.Enter += new System.EventHandler(this.affixesTextBox_Click);
            // 
            // cancelAffixButton
            // 
            resources.ApplyResources(this.cancelAffixButton, "cancelAffixButton");
            this.errorProvider1.SetIconAlignment(this.cancelAffixButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelAffixButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cancelAffixButton, ((int)(resources.GetObject("cancelAffixButton.IconPadding"))));
            this.cancelAffixButton.Name = "cancelAffixButton";
            this.cancelAffixButton.UseVisualStyleBackColor = true;
            this.cancelAffixButton.Click += new System.EventHandler(this.cancelAffixButton_Click);
            // 
            // selectAffixButton
            // 
            resources.ApplyResources(this.selectAffixButton, "selectAffixButton");
            this.errorProvider1.SetIconAlignment(this.selectAffixButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectAffixButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.selectAffixButton, ((int)(resources.GetObject("selectAffixButton.IconPadding"))));
            this.selectAffixButton.Name = "selectAffixButton";
            this.selectAffixButton.UseVisualStyleBackColor = true;
            this.selectAffixButton.Click += new System.EventHandler(this.selectAffixButton_Click);
            // 
            // selectTermTagButton
            // 
            resources.ApplyResources(this.selectTermTagButton, "selectTermTagButton");
            this.errorProvider1.SetIconAlignment(this.selectTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectTermTagButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.selectTermTagButton, ((int)(resources.GetObject("selectTermTagButton.IconPadding"))));
            this.selectTermTagButton.Image = global::KnowledgeManager.PL.Properties.Resources.search;
            this.selectTermTagButton.Name = "selectTermTagButton";
            this.selectTermTagButton.UseVisualStyleBackColor = true;
            this.selectTermTagButton.Click += new System.EventHandler(this.selectTermTagButton_Click);
            // 
            // cancelTermTagButton
            // 
            resources.ApplyResources(this.cancelTermTagButton, "cancelTermTagButton");
            this.errorProvider1.SetIconAlignment(this.cancelTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelTermTagButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cancelTermTagButton, ((int)(resources.GetObject("cancelTermTagButton.IconPadding"))));
            this.cancelTermTagButton.Name = "cancelTermTagButton";
            this.cancelTermTagButton.UseVisualStyleBackColor = true;
            this.cancelTermTagButton.Click += new System.EventHandler(this.cancelTermTagButton_Click);
            // 
            // termTagTextBox
            // 
            resources.ApplyResources(this.termTagTextBox, "termTagTextBox");
            this.termTagTextBox.BackColor = global::KnowledgeManager.PL.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetIconAlignment(this.termTagTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termTagTextBox, ((int)(resources.GetObject("termTagTextBox.IconPadding"))));
            this.termTagTextBox.Name = "termTagTextBox";
            this.termTagTextBox.ReadOnly = true;
            this.termTagTextBox.Click += new System.EventHandler(this.termTagTextBox_Click);
            this.termTagTextBox.Enter += new System.EventHandler(this.termTagTextBox_Enter);
            // 
            // searchButton
            // 
            resources.ApplyResources(this.searchButton, "searchButton");
            this.errorProvider1.SetIconAlignment(this.searchButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("searchButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.searchButton, ((int)(resources.GetObject("searchButton.IconPadding"))));
            this.searchButton.Image = global::KnowledgeManager.PL.Properties.Resources.search;
            this.searchButton.Name = "searchButton";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // ruleTermTypeLabel
            // 
            resources.ApplyResources(this.ruleTermTypeLabel, "ruleTermTypeLabel");
            this.ruleTermTypeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.ruleTermTypeLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ruleTermTypeLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.ruleTermTypeLabel, ((int)(resources.GetObject("ruleTermTypeLabel.IconPadding"))));
            this.ruleTermTypeLabel.Name = "ruleTermTypeLabel";
            // 
            // ruleDescriptionlabel
            // 
            resources.ApplyResources(this.ruleDescriptionlabel, "ruleDescriptionlabel");
            this.ruleDescriptionlabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.ruleDescriptionlabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ruleDescriptionlabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.ruleDescriptionlabel, ((int)(resources.GetObject("ruleDescriptionlabel.IconPadding"))));
            this.ruleDescriptionlabel.Name = "ruleDescriptionlabel";
            // 
            // affixTypeComboBox
            // 
            resources.ApplyResources(this.affixTypeComboBox, "affixTypeComboBox");
            this.affixTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.affixTypeComboBox.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.affixTypeComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("affixTypeComboBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.affixTypeComboBox, ((int)(resources.GetObject("affixTypeComboBox.IconPadding"))));
            this.affixTypeComboBox.Name = "affixTypeComboBox";
            // 
            // affixTypeLabel
            // 
            resources.ApplyResources(this.affixTypeLabel, "affixTypeLabel");
            this.affixTypeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.affixTypeLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("affixTypeLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.affixTypeLabel, ((int)(resources.GetObject("affixTypeLabel.IconPadding"))));
            this.affixTypeLabel.Name = "affixTypeLabel";
            // 
            // affixLabel
            // 
            resources.ApplyResources(this.affixLabel, "affixLabel");
            this.affixLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.affixLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("affixLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.affixLabel, ((int)(resources.GetObject("affixLabel.IconPadding"))));
            this.affixLabel.Name = "affixLabel";
            // 
            // substituteLabel
            // 
            resources.ApplyResources(this.substituteLabel, "substituteLabel");
            this.substituteLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.substituteLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("substituteLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.substituteLabel, ((int)(resources.GetObject("substituteLabel.IconPadding"))));
            this.substituteLabel.Name = "substituteLabel";
            // 
            // substituteTextBox
            // 
            resources.ApplyResources(this.substituteTextBox, "substituteTextBox");
            this.substituteTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetIconAlignment(this.substituteTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("substituteTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.substituteTextBox, ((int)(resources.GetObject("substituteTextBox.IconPadding"))));
            this.substituteTextBox.Name = "substituteTextBox";
            this.substituteTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SubstitutesTextBox_KeyPress);
            // 
            // Substitutes
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ElementHost);
            this.Controls.Add(this.substituteFiltersGroupBox);
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.MinimumSize = new System.Drawing.Size(713, 375);
            this.Name = "Substitutes";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.substituteFiltersGroupBox.ResumeLayout(false);
            this.substituteFiltersGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.equalToNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerThanNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.greaterThanNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Registered as FilterControl in the constructor.
        /// </summary>
        private System.Windows.Forms.GroupBox substituteFiltersGroupBox;
        private System.Windows.Forms.Label affixLabel;
        private System.Windows.Forms.Label substituteLabel;
        private System.Windows.Forms.TextBox substituteTextBox;
        private System.Windows.Forms.Label affixTypeLabel;
        private System.Windows.Forms.Label ruleTermTypeLabel;
        private System.Windows.Forms.Label ruleDescriptionlabel;
        /// <summary>
        /// Bound to the affix types in Init and read by SelectedAffixType; the SelectedAffix setter
        /// also writes to it.
        /// </summary>
        private System.Windows.Forms.ComboBox affixTypeComboBox;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Button selectTermTagButton;
        private System.Windows.Forms.Button cancelTermTagButton;
        /// <summary>
        /// Declared protected internal, unlike most controls here, so code outside this class can
        /// reach it.
        /// </summary>
        protected internal System.Windows.Forms.TextBox termTagTextBox;
        /// <summary>
        /// Hosts the WPF SubstitutesDatagrid and is registered as MainControl in the constructor.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost ElementHost;
        private SubstitutesDatagrid ElementHostDataGrid;
        /// <summary>
        /// Internal, unlike most controls here; the SelectedAffix setter and the refresh handler
        /// set its text.
        /// </summary>
        internal System.Windows.Forms.TextBox affixesTextBox;
        private System.Windows.Forms.Button cancelAffixButton;
        private System.Windows.Forms.Button selectAffixButton;
        private System.Windows.Forms.Button cancelRuleButton;
        private System.Windows.Forms.Button selectRuleButton;
        /// <summary>
        /// Internal, unlike most controls here; the SelectedRule setter and the refresh handler set
        /// its text.
        /// </summary>
        internal System.Windows.Forms.TextBox ruleDescriptionTextBox;
        private System.Windows.Forms.CheckBox equalToCheckBox;
        private System.Windows.Forms.NumericUpDown equalToNumericUpDown;
        private System.Windows.Forms.CheckBox lowerThanCheckBox;
        private System.Windows.Forms.NumericUpDown lowerThanNumericUpDown;
        private System.Windows.Forms.CheckBox greaterThanCheckBox;
        private System.Windows.Forms.NumericUpDown greaterThanNumericUpDown;
        private System.Windows.Forms.Label identifierLabel;

        #endregion
    }
}
