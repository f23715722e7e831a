/*
 * A Windows Forms dialog that edits how the current configuration is described as a library, using
 * MyConfigurationAsLibraryUserControl for the fields. Callers run one of the Init overloads before
 * showing it. The engine overload builds a DataStore and passes it to the DataStore overload,
 * which initializes the base form and then the control. OK saves through the control and closes
 * with DialogResult.OK, while Cancel closes without saving.
 */
using Core.Enums;

namespace Cake.DomainReuser.Libraries
{
    using System;
    using System.Windows.Forms;
    using KnowledgeManager.PL.Base;

    using Cake.DomainReuser.BLL;
    using Cake.Engine;
    using Cake.Indexer;
    using Cake.DomainReuser.Properties;

    public partial class MyConfigurationAsLibraryForm : KnowledgeManagerBaseForm
    {
        #region Constructor

        /// <summary>
        /// Basic constructor.
        /// </summary>
        public MyConfigurationAsLibraryForm()
        {
            this.InitializeComponent();
            // Escape triggers the cancel button and Enter triggers OK, so keyboard use takes the
            // same paths as the clicks.
            this.CancelButton = this.theCancelButton;
            this.AcceptButton = this.okButton;
        }

        #endregion

        #region Init

        public bool Init(DataStore dataStore,bool ownOntology)
        {
            // The control is initialized only after the base form accepts the DataStore; if that
            // fails, false is returned and the control is left untouched.
            bool success = base.Init(dataStore);
            if (success)
            {
                success = myConfigurationAsLibraryUserControl1.Init(dataStore,ownOntology);   
            }

            return success;
        }

        public bool Init(CAKEEngine engine, Indexer indexer,RQSApp rqsApp, string frmTitle,bool ownOntology)
        {
            if (rqsApp == RQSApp.RQAnalyser)
            {
                this.Icon = Resources.quarinor;
            }

            if (string.IsNullOrWhiteSpace(frmTitle) == false)
            {
                this.Text = frmTitle;
            }
            
            DataStore dataStore = new DataStore(engine, null, indexer, indexer.IndexerConfiguration, DateTime.Now);

            return this.Init(dataStore, ownOntology);
        }
        #endregion
         
        #region Control events
        private void theCancelButton_Click(object sender, EventArgs e)
        {
            this.Cancel();
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            this.Accept();
        }

        #endregion

        #region Private methods

        private void Accept()
        {
            bool isOK = true;

            if (isOK)
            {                
                // The save happens before DialogResult is set, so if the save throws, the dialog
                // stays open instead of reporting OK.
                myConfigurationAsLibraryUserControl1.SetValuesAndSave();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void Cancel()
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;            
        }

        #endregion
    }
}
