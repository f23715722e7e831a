// Example host's artifact types part (stands in for 017 knowledgeManager's main window opening its artifact type
// screens): the hierarchy of an engine in memory as the hierarchical selector's items show it, a type's generic type
// changed as the type editor saves it (a loop refused), and the artifact type selector searching and picking a type.
using System;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Configuration.Configuration.ArtifactTypes;
using Cake.Engine;

namespace KnowledgeManagerExample
{
    public static class ArtifactTypesExample
    {
        /// <summary>
        /// `artifact-types [screenshot.png]`
        /// </summary>
        public static int Run(string[] args)
        {
            string screenshot = args.Length > 1 ? args[1] : null;
            SessionEngine engine = new SessionEngine();
            Cake.Engine.ArtifactType requirement = AddType(engine, 501, "Requirement", 10);
            Cake.Engine.ArtifactType safety = AddType(engine, 502, "Safety requirement", 11);
            AddType(engine, 503, "Test case", 20);
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);

            Console.WriteLine("Editor save 'Safety requirement' under 'Requirement': {0}",
                dataStore.ArtifactTypes.UpdateArtifactType(safety, safety.Name, "A requirement on safety", requirement, 11));
            Console.WriteLine("Editor save 'Requirement' under 'Safety requirement': {0} (a loop)",
                dataStore.ArtifactTypes.UpdateArtifactType(requirement, requirement.Name, null, safety, 10));
            foreach (Cake.Engine.ArtifactType type in engine.ArtifactTypes.Values)
            {
                if (type.GenericType_Simple == type)
                {
                    Print(new ArtifactTypesTreeListViewItem(type), "");
                }
            }

            using (SelectArtifactType form = new SelectArtifactType())
            {
                Console.WriteLine("SelectArtifactType.Init: {0}", form.Init(dataStore, false, true));
                form.StartPosition = FormStartPosition.CenterScreen;
                Timer timer = new Timer { Interval = 300 };
                int step = 0;
                timer.Tick += (s, e) =>
                {
                    DataGridView grid = (DataGridView)form.Controls.Find("artifactTypesDataGridView", true)[0];
                    if (step == 0)
                    {
                        form.Controls.Find("artifactTypeTextBox", true)[0].Text = "requirement";
                        ((Button)form.Controls.Find("selectArtifactTypesButton", true)[0]).PerformClick();
                        Console.WriteLine("Search 'requirement': {0} rows; label '{1}'", grid.RowCount, form.Controls.Find("artifactTypeNumberLabel", true)[0].Text);
                    }
                    else if (step == 1)
                    {
                        Program.Screenshot(form, screenshot);
                        grid.ClearSelection();
                        grid.Rows[1].Selected = true;
                        ((Button)form.Controls.Find("okButton", true)[0]).PerformClick();
                        timer.Stop();
                    }
                    step++;
                };
                timer.Start();
                form.ShowDialog();
                Console.WriteLine("Picked: '{0}' (dialog result {1})", form.Type != null ? form.Type.Name : null, form.DialogResult);
            }
            return 0;
        }

        private static Cake.Engine.ArtifactType AddType(SessionEngine engine, int code, string name, int kmCode)
        {
            Cake.Engine.ArtifactType type = new Cake.Engine.ArtifactType(engine, code, name) { JC = kmCode };
            engine.ArtifactTypes.Add(code, type);
            return type;
        }

        private static void Print(ListViewItem item, string indent)
        {
            Console.WriteLine("{0}{1} '{2}' KM code {3}", indent, item.Text, item.SubItems[1].Text, item.SubItems[2].Text);
            foreach (ListViewItem child in ((ArtifactTypesTreeListViewItem)item).Items)
            {
                Print(child, indent + "  ");
            }
        }
    }
}
