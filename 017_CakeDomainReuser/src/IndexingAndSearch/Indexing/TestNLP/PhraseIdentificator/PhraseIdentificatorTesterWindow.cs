/*
 * Dialog that hosts the phrase identification tester control, with a close button. Init passes the
 * data store and starting text on to the control only when the base form's Init succeeds.
 */
using System;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Utilities;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP.PhraseIdentificator
{
    public partial class PhraseIdentificatorTesterWindow : KnowledgeManagerBaseForm
    {
        public PhraseIdentificatorTesterWindow()
        {
            InitializeComponent();
            // The window takes the icon of the running executable.
            this.Icon = WindowExtension.GetCurrentExeIcon();
        }

        /// <summary>
        /// Init for form. Requires dataStore 
        /// and initial text to check
        /// </summary>
        /// <param name="dataStore"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public bool Init(DataStore dataStore, String text)
        {
            bool result = base.Init(dataStore);
            if (result)
            {
                phraseIdentificatorTesterUserControl.Init(dataStore, text);
            }
            return result;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult Cancel, but the click handler sets OK,
            // so the caller sees OK after a click.
            DialogResult = DialogResult.OK;
        }
    }

    
}
