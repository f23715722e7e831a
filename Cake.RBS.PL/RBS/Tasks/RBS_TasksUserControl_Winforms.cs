using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Core.Enums;

namespace Cake.RBS.PL.RBS.Tasks
{
    /// <summary>
    /// The main window's rule tasks panel (WinForms): the runs of the data store engine's rules in the session
    /// (RBSTask), the latest first, with the rule, the job it is written for, when it ran and what came of it;
    /// Refresh lists them again.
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
            tasksList.Columns.Add("Rule", 200);
            tasksList.Columns.Add("Job", 150);
            tasksList.Columns.Add("Started", 140);
            tasksList.Columns.Add("Finished", 140);
            tasksList.Columns.Add("Outcome", 300);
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
            foreach (RBSTask task in RBSTask.Ran.Where(t => t.Rule.Engine == dataStore.Engine).Reverse())
            {
                ListViewItem item = tasksList.Items.Add(task.Rule.Name);
                item.SubItems.Add(task.Rule.Type.ToString());
                item.SubItems.Add(task.Started.ToString());
                item.SubItems.Add(task.Finished.HasValue ? task.Finished.Value.ToString() : string.Empty);
                item.SubItems.Add(task.Outcome ?? string.Empty);
                item.Tag = task;
            }
            tasksList.EndUpdate();
        }
    }
}
