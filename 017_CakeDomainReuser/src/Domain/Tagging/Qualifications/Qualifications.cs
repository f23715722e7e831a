using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Domain.Tagging.Qualifications
{
    /// <summary>
    /// The engine's qualifications (a term qualifying another), listed by term and qualifier.
    /// </summary>
    public class Qualifications : KnowledgeManagerBaseUserControl
    {
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };

        public Qualifications()
        {
            grid.Columns.Add("Term", "Term");
            grid.Columns.Add("Qualifier", "Qualifier");
            Controls.Add(grid);
        }

        public new bool Init(DataStore dataStore)
        {
            bool result = base.Init(dataStore);
            grid.Rows.Clear();
            foreach (Qualification qualification in dataStore.Engine.Qualifications.Values.Where(q => q.State != CAKEElementState.Deleted && q.State != CAKEElementState.REMOVED))
            {
                grid.Rows.Add(qualification.Term != null ? qualification.Term.Name : string.Empty,
                              qualification.Qualifier != null ? qualification.Qualifier.Name : string.Empty);
            }
            return result;
        }
    }
}
