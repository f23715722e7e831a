using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Cake.DomainReuser.BLL;
using Cake.RBS.Compiler;
using Core.Enums;

namespace Cake.RBS.PL.RBS
{
    /// <summary>
    /// The main window's rules panel (WinForms): the list of the data store engine's rules (RBSRulesUserControl)
    /// hosted in the panel, compiled as rules over the engine (RBS_EngineRuleCompiler) and run over it, the result
    /// shown; Refresh reloads the list from the engine.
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
            RBS_EngineRuleCompiler compiler = new RBS_EngineRuleCompiler();
            rulesControl.Init(dataStore.Engine, dataStore.Retrieval, dataStore.Indexer, () => compiler, () => new List<RuleParameter>(),
                compiledRule => MessageBox.Show(Convert.ToString(compiler.Run(compiledRule, dataStore.Engine)), Text), app, false, null);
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
