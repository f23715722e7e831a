using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.Subdomains.Thesaurus.ClassificationCodeReport
{
    /// <summary>
    /// The classification codes report (the main window's conceptual model tab): each live term that has a
    /// classification code, with its code, ordered by code and then by name.
    /// </summary>
    public class ClassificationCodeReport : UserControl
    {
        private readonly DataGridView codesDataGridView;

        public ClassificationCodeReport()
        {
            codesDataGridView = new DataGridView
            {
                Name = "codesDataGridView",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            codesDataGridView.Columns.Add("classificationCodeColumn", "Classification code");
            codesDataGridView.Columns.Add("termColumn", "Term");
            Controls.Add(codesDataGridView);
        }

        public void Init(DataStore dataStore)
        {
            codesDataGridView.Rows.Clear();
            foreach (Term term in dataStore.Engine.Terms.Values
                .Where(term => term.State != CAKEElementState.Deleted && !string.IsNullOrWhiteSpace(term.ClassificationCode))
                .OrderBy(term => term.ClassificationCode, StringComparer.CurrentCultureIgnoreCase)
                .ThenBy(term => term.Name, StringComparer.CurrentCultureIgnoreCase))
            {
                codesDataGridView.Rows.Add(term.ClassificationCode, term.Name);
            }
        }
    }
}
