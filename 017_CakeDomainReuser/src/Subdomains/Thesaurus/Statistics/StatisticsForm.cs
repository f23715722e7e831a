/*
 * Dialog hosting the statistics control. Init prepares the form and then the control, and both
 * buttons only close the dialog.
 */
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Base;
using System;
using System.Windows.Forms;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Statistics
{
    public partial class StatisticsForm : KnowledgeManagerBaseForm
    {
        public StatisticsForm()
        {
            InitializeComponent();
        }

        public new bool Init(DataStore dataStore)
        {

            bool result = base.Init(dataStore);
            if (result)
            {
                // The control is initialised only after the form's Init succeeds. A false from
                // either call makes Init return false.
                result = this.statistics1.Init(dataStore);
            }

            return result;
        }

       

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void acceptButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
