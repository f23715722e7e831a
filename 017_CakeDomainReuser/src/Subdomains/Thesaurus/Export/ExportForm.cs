/*
 * ExportForm is a dialog around the Export control. The constructor routes the control's progress
 * and status requests to the form's own progress bar and status methods. Init has to run before OK
 * is used. The OK button then starts the export.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Utilities;
using KnowledgeManager.PL.Base;
using System;
using System.Windows.Forms;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Export
{
    public partial class ExportForm : KnowledgeManagerBaseForm
    {
        #region Constructor
        public ExportForm()
        {
            InitializeComponent();

            // The Export control raises these four events, and the form answers each one with its
            // own progress bar or status method.
            export1.InitProgressNeeded += InitializeProgressBar;
            export1.NextProgressBarValueNeeded += NextProgressBarValue;
            export1.FinalizeProgressBarValueNeeded += FinalizeProgressBar;
            export1.SetStatusNeeded += SetStatus;

            this.Icon = WindowExtension.GetCurrentExeIcon();
        }
        #endregion

        #region Public Methods
        public bool Init(DataStore dataStore)
        {
            // The Export control is initialized only if the base Init succeeds, so the result is
            // false if either step fails.
            bool success = base.Init(dataStore, true);
            if (success)
                success = export1.Init(dataStore);

            return success;
        }
        #endregion

        #region Private events
        private void acceptButton_Click(object sender, EventArgs e)
        {
            // This handler sets no DialogResult, so it does not close the form by itself.
            export1.ExportThesaurus();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void ExportForm_Load(object sender, EventArgs e)
        {
            SetStatus(Resources.Status_Ready);
        }
        #endregion

    }
}
