using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Core.Enums;

namespace Cake.RBS.PL.RBS.Tasks
{
    /// <summary>
    /// The main window's rule tasks panel (WinForms): the jobs the rule-based system runs rules for (the rule types)
    /// and how many of the data store engine's rules each has; Refresh recounts them.
    /// </summary>
    public class RBS_TasksUserControl_Winforms : UserControl
    {
        private readonly ListView tasksList = new ListView();

        private DataStore dataStore;

        public RBS_TasksUserControl_Winforms()
        {
            tasksList.Dock = DockStyle.Fill;
            tasksList.View = View.Details;
            tasksList.FullRowSelect = true;
            tasksList.Columns.Add("Task", 250);
            tasksList.Columns.Add("Rules", 80);
            Controls.Add(tasksList);
        }

        public void Init(DataStore dataStore, RQSApp app)
        {
            this.dataStore = dataStore;
            LoadTasks();
        }

        public override void Refresh()
        {
            if (dataStore != null)
            {
                LoadTasks();
            }
            base.Refresh();
        }

        private void LoadTasks()
        {
            tasksList.BeginUpdate();
            tasksList.Items.Clear();
            foreach (RBSRuleType type in Enum.GetValues(typeof(RBSRuleType)))
            {
                int count = dataStore.Engine.RBS_Rules.Values.Count(r => r.Type == type && r.State != CAKEElementState.Deleted && r.State != CAKEElementState.REMOVED);
                ListViewItem item = tasksList.Items.Add(type.ToString());
                item.SubItems.Add(count.ToString());
                item.Tag = type;
            }
            tasksList.EndUpdate();
        }
    }
}
