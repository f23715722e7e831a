using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Cake.DomainReuser.BLL;
using Core.Enums;

namespace Cake.RBS.PL.RBS
{
    /// <summary>
    /// The main window's rules panel (WinForms): the list of the data store engine's rules (RBSRulesUserControl)
    /// hosted in the panel; Refresh reloads the list from the engine.
    /// </summary>
    public class RBSRulesUserControl_Winforms : UserControl
    {
        private readonly RBSRulesUserControl rulesControl = new RBSRulesUserControl();

        private DataStore dataStore;

        public RBSRulesUserControl_Winforms()
        {
            ElementHost host = new ElementHost();
            host.Dock = DockStyle.Fill;
            host.Child = rulesControl;
            Controls.Add(host);
        }

        public void Init(DataStore dataStore, RQSApp app)
        {
            this.dataStore = dataStore;
            rulesControl.Init(dataStore.Engine, dataStore.Retrieval, dataStore.Indexer, null, null, null, app, false, null);
            rulesControl.LoadRules();
        }

        public override void Refresh()
        {
            if (dataStore != null)
            {
                rulesControl.LoadRules();
            }
            base.Refresh();
        }
    }
}
