// 017's single-cluster editor that the clusterization screen (Clusters) opens to add or edit a cluster (Init,
// EditingCluster, the dialog result).
using System;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Utilities;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Domain.Clusterization
{
    public partial class Cluster : KnowledgeManagerBaseForm
    {
        private bool isInsert;

        public Cluster()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The cluster edited (after an insert is accepted: the new cluster).
        /// </summary>
        public Cake.Engine.Cluster EditingCluster { get; private set; }

        public bool Init(DataStore dataStore, Cake.Engine.Cluster cluster, bool isInsert)
        {
            bool result = base.Init(dataStore);
            if (result)
            {
                this.isInsert = isInsert;
                EditingCluster = cluster;
                Text = Resources.Cluster;
                if (cluster != null)
                {
                    nameTextBox.Text = cluster.Name;
                    expressionTextBox.Text = cluster.Expression;
                }
            }
            return result;
        }

        /// <summary>
        /// The name must be given and no other cluster may have it; the error is shown beside the name.
        /// </summary>
        private bool ValidateName()
        {
            string error = string.Empty;
            if (string.IsNullOrWhiteSpace(nameTextBox.Text))
            {
                error = Resources.VALIDATION_NAME_CANNOT_BE_EMPTY;
            }
            else if (!dataStore.ClusterizationRepository.ValidateCluster(EditingCluster, nameTextBox.Text))
            {
                error = Resources.CLUSTER_ALREADY_EXISTS;
            }
            errorProvider1.SetError(nameTextBox, error);
            return error.Length == 0;
        }

        private void acceptButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateName())
                {
                    if (isInsert)
                    {
                        EditingCluster = dataStore.ClusterizationRepository.InsertCluster(nameTextBox.Text, expressionTextBox.Text);
                    }
                    else
                    {
                        dataStore.ClusterizationRepository.UpdateCluster(EditingCluster, nameTextBox.Text, expressionTextBox.Text);
                    }
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this, isInsert ? Resources.CANNOT_INSERT_CLUSTER : Resources.CANNOT_EDIT_CLUSTER, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
