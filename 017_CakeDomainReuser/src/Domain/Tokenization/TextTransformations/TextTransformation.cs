// 017's single tokenization-rule editor that the text-transformations screen (TextTransformations) opens to add or
// edit a rule (Init, EditingAbc, the dialog result).
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Domain.Tokenization.TextTransformations
{
    public partial class TextTransformation : KnowledgeManagerBaseForm
    {
        /// <summary>
        /// Set by Init. It decides whether Accept calls InsertAbc or UpdateAbc, and which failure
        /// message is shown.
        /// </summary>
        private bool isInsert;

        public TextTransformation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The rule edited (after an insert is accepted: the new rule).
        /// </summary>
        public Abc EditingAbc { get; private set; }

        /// <summary>
        /// Call this before showing the dialog. The fields are filled only when base.Init succeeds.
        /// With a null abc they stay blank, as they should for an insert.
        /// </summary>
        public bool Init(DataStore dataStore, Abc abc, bool isInsert)
        {
            bool result = base.Init(dataStore);
            if (result)
            {
                this.isInsert = isInsert;
                EditingAbc = abc;
                Text = Resources.ABC;
                // DisplayMember and ValueMember are set before DataSource so that the binding uses
                // them from the start.
                typeComboBox.DisplayMember = "Name";
                typeComboBox.ValueMember = "Id";
                typeComboBox.DataSource = dataStore.Abc.GetAbcTypesForComboBox();
                if (abc != null)
                {
                    // This is set after the DataSource binding so that the value can be matched
                    // against the bound Id values.
                    typeComboBox.SelectedValue = abc.C;
                    toBeReplacedTextBox.Text = abc.A;
                    replacementTextBox.Text = abc.B;
                    regularExpressionTextBox.Text = abc.RegularExpression;
                    descriptionTextBox.Text = abc.Description;
                    runIterativelyCheckBox.Checked = abc.RunIteratively;
                }
            }
            return result;
        }

        /// <summary>
        /// A class must be chosen, the description given, the regular expression (outside number words) must
        /// parse, and no other rule of the class may have the same values and expression; the error is shown
        /// beside the field.
        /// </summary>
        private bool ValidateRule()
        {
            // Errors left from an earlier Accept are cleared first. The checks then stop at the
            // first failure, so only one error shows at a time.
            errorProvider1.Clear();
            // When nothing is selected, SelectedValue is not an int, and the rule counts as
            // Undefined and is rejected.
            ABCTypes type = typeComboBox.SelectedValue is int ? (ABCTypes)(int)typeComboBox.SelectedValue : ABCTypes.Undefined;
            if (type == ABCTypes.Undefined)
            {
                errorProvider1.SetError(typeComboBox, Resources.CANNOT_INSERT_ABC);
                return false;
            }
            if (string.IsNullOrWhiteSpace(descriptionTextBox.Text))
            {
                errorProvider1.SetError(descriptionTextBox, Resources.TOKENIZATION_RULE_DOES_NOT_HAVE_DESCRIPTION);
                return false;
            }
            // For the British class the expression text is never compiled, so any text passes this
            // step.
            if (type != ABCTypes.British)
            {
                try
                {
                    // The Regex constructor throws ArgumentException for a pattern that does not
                    // parse. An empty text parses.
                    new Regex(regularExpressionTextBox.Text);
                }
                catch (ArgumentException)
                {
                    errorProvider1.SetError(regularExpressionTextBox, Resources.NOT_CORRECT_EXPRESSION_REGULAR);
                    return false;
                }
            }
            // Gets the edited rule (null when inserting) together with the entered values. A false
            // result is reported on the expression box as an existing rule.
            if (!dataStore.Abc.ValidateAbc(EditingAbc, (int)type, toBeReplacedTextBox.Text, replacementTextBox.Text, regularExpressionTextBox.Text))
            {
                errorProvider1.SetError(regularExpressionTextBox, Resources.ABC_ALREADY_EXISTS);
                return false;
            }
            return true;
        }

        private void acceptButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateRule())
                {
                    // ValidateRule has already confirmed that SelectedValue is an int.
                    int type = (int)typeComboBox.SelectedValue;
                    if (isInsert)
                    {
                        // On insert, EditingAbc is replaced by the returned rule, which the caller
                        // reads after OK.
                        EditingAbc = dataStore.Abc.InsertAbc(type, toBeReplacedTextBox.Text, replacementTextBox.Text, regularExpressionTextBox.Text, descriptionTextBox.Text, runIterativelyCheckBox.Checked);
                    }
                    else
                    {
                        dataStore.Abc.UpdateAbc(EditingAbc, type, toBeReplacedTextBox.Text, replacementTextBox.Text, regularExpressionTextBox.Text, descriptionTextBox.Text, runIterativelyCheckBox.Checked);
                    }
                    // Setting DialogResult closes the modal dialog. When validation fails it is
                    // not set, so the dialog stays open with the error shown.
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                // A failed insert or update is logged and reported. DialogResult stays unset, so
                // the dialog remains open for another try.
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this, isInsert ? Resources.CANNOT_INSERT_ABC : Resources.CANNOT_EDIT_ABC, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
