using System.Windows;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine.Enums;

namespace Cake.DomainReuser
{
    /// <summary>
    /// The configuration of the databases the repository's changes are federated to: their connections (type,
    /// server, database, user, password) and whether each is active; Save keeps them.
    /// </summary>
    public class GenericConfigurationUserControl : System.Windows.Forms.UserControl
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly System.Windows.Forms.Button save = new System.Windows.Forms.Button { Text = "Save", Dock = DockStyle.Bottom };
        private readonly BindingSource databases = new BindingSource();
        private DataStore dataStore;

        public GenericConfigurationUserControl()
        {
            grid.DataSource = databases;
            save.Click += (s, e) => dataStore.Engine.SaveFederatedDatabases();
            Controls.Add(grid);
            Controls.Add(save);
        }

        public void Init(DataStore dataStore, GenericConfigurationType configurationType, bool readOnly, Window owner)
        {
            this.dataStore = dataStore;
            databases.DataSource = dataStore.Engine.FederatedDatabases;
            grid.ReadOnly = readOnly;
            grid.AllowUserToAddRows = !readOnly;
            grid.AllowUserToDeleteRows = !readOnly;
            save.Visible = !readOnly;
        }
    }
}
