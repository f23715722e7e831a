namespace KnowledgeManager.PL.Terminology.TermEdition
{
    public partial class TermDocumentationControl
    {
        /// <summary>
        /// Puts the focus on the classification code with its text selected (to be corrected).
        /// </summary>
        public void SelectAllClassificationCode()
        {
            classificationCodeTextBox.Focus();
            classificationCodeTextBox.SelectAll();
        }
    }
}
