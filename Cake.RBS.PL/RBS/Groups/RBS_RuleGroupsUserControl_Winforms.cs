/*
 * A WinForms panel with a tree: one node per RBSRuleType value, and under each node the engine's
 * rules of that type sorted by name. Init must be called before anything shows. Refresh reloads
 * only after Init and then repaints. Every reload rebuilds the whole tree, so expansion and
 * selection are reset.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Core.Enums;

namespace Cake.RBS.PL.RBS.Groups
{
    /// <summary>
    /// The main window's rule groups panel (WinForms): the data store engine's rules grouped by the type of job they
    /// are written for; Refresh reloads the tree from the engine.
    /// </summary>
    public class RBS_RuleGroupsUserControl_Winforms : UserControl
    {
        private readonly TreeView groupsTree = new TreeView();

        private DataStore dataStore;

        public RBS_RuleGroupsUserControl_Winforms()
        {
            groupsTree.Dock = DockStyle.Fill;
            Controls.Add(groupsTree);
        }

        public void Init(DataStore dataStore, RQSApp app)
        {
            this.dataStore = dataStore;
            LoadGroups();
        }

        public override void Refresh()
        {
            if (dataStore != null)
            {
                LoadGroups();
            }
            base.Refresh();
        }

        private void LoadGroups()
        {
            // BeginUpdate and EndUpdate suspend repainting while every node is rebuilt.
            groupsTree.BeginUpdate();
            groupsTree.Nodes.Clear();
            // Every enum value gets a group node even when it has no rules, so empty groups appear
            // as childless nodes.
            foreach (RBSRuleType type in Enum.GetValues(typeof(RBSRuleType)))
            {
                TreeNode groupNode = groupsTree.Nodes.Add(type.ToString());
                // Rules in the Deleted or REMOVED state are left out.
                foreach (RBS_Rule rule in dataStore.Engine.RBS_Rules.Values
                    .Where(r => r.Type == type && r.State != CAKEElementState.Deleted && r.State != CAKEElementState.REMOVED)
                    .OrderBy(r => r.Name))
                {
                    TreeNode ruleNode = groupNode.Nodes.Add(rule.Name);
                    ruleNode.ToolTipText = rule.Description;
                    // The Tag keeps the rule object, so code handling a node can get the rule back
                    // from it.
                    ruleNode.Tag = rule;
                }
            }
            groupsTree.ExpandAll();
            groupsTree.EndUpdate();
        }
    }
}
