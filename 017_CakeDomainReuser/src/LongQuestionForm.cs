/*
 * Shows a modal question whose three buttons map to Yes, No and Cancel. Show builds the form,
 * fills it through Init and returns the DialogResult the chosen button sets. Setting DialogResult
 * closes the modal form. The first button is the AcceptButton and the cancel button is the
 * CancelButton, so Enter gives Yes and Escape gives Cancel.
 */
using System;
using System.Windows.Forms;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser
{
    public partial class LongQuestionForm : KnowledgeManagerBaseForm
    { 
        public LongQuestionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        public bool Init(string questionText)
        {
            questionTextBox.Text = questionText;
            // The window title comes from Program.AssemblyTitle, not from the caller.
            Text = Program.AssemblyTitle;

            return true;
        }

        public static DialogResult Show(IWin32Window owner, string questionText)
        {
            var result = DialogResult.None;
            LongQuestionForm modalQuestion = new LongQuestionForm();
            modalQuestion.Init(questionText);
            result = modalQuestion.ShowDialog(owner);
            return result;
        }

        private void firstButton_Click(object sender, EventArgs e)
        {
            Yes();
        }

        private void secondButton_Click(object sender, EventArgs e)
        {
            No();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        private void No()
        {
            DialogResult = DialogResult.No;
        }

        private void Yes()
        {
            DialogResult = DialogResult.Yes;
        }

        private void Cancel()
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
