using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.Terminology.ExcelImports;
using Cake.Engine;
using Microsoft.Win32;

namespace Cake.DomainReuser.Domain.LightOntology.Semantics.ExcelImport
{
    /// <summary>
    /// Imports semantic clusters from an Excel workbook: its first sheet, under a header row, names a cluster in its
    /// first column and the cluster's parent (blank for a root) in its second. Clusters the engine already has are
    /// not created again; ClustersCreated counts those created. OK imports and closes with true.
    /// </summary>
    public class ClusterExtractorWindow : Window
    {
        private readonly TextBox filePath = new TextBox();

        protected DataStore dataStore;

        public ClusterExtractorWindow()
        {
            Title = "Import clusters from Excel";
            Width = 480;
            SizeToContent = SizeToContent.Height;
            DockPanel file = new DockPanel();
            Button browse = new Button { Content = "...", MinWidth = 30, Margin = new Thickness(4, 0, 0, 0) };
            browse.Click += (s, e) => Browse();
            DockPanel.SetDock(browse, Dock.Right);
            file.Children.Add(browse);
            file.Children.Add(filePath);
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            Button ok = new Button { Content = "OK", MinWidth = 75, IsDefault = true };
            ok.Click += (s, e) => Import();
            buttons.Children.Add(ok);
            buttons.Children.Add(new Button { Content = "Cancel", MinWidth = 75, IsCancel = true, Margin = new Thickness(4, 0, 0, 0) });
            StackPanel panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(file);
            panel.Children.Add(buttons);
            Content = panel;
        }

        public int ClustersCreated { get; protected set; }

        public void Init(DataStore dataStore)
        {
            this.dataStore = dataStore;
        }

        private void Browse()
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = "Excel files (*.xlsx)|*.xlsx" };
            if (dialog.ShowDialog(this) == true)
            {
                filePath.Text = dialog.FileName;
            }
        }

        private void Import()
        {
            if (string.IsNullOrWhiteSpace(filePath.Text))
            {
                return;
            }
            DataSet workbook = TermExtractorViewModel.ReadWorkbook(filePath.Text);
            if (workbook.Tables.Count > 0)
            {
                Extract(workbook.Tables[0]);
            }
            DialogResult = true;
        }

        /// <summary>
        /// Creates the clusters the sheet names.
        /// </summary>
        protected virtual void Extract(DataTable sheet)
        {
            foreach (DataRow row in sheet.Rows)
            {
                string name = Cell(row, 0);
                if (name.Length > 0)
                {
                    string parent = Cell(row, 1);
                    GetOrAddCluster(name, parent.Length > 0 ? GetOrAddCluster(parent, null) : null);
                }
            }
        }

        protected static string Cell(DataRow row, int column)
        {
            return column < row.Table.Columns.Count && !row.IsNull(column) ? row[column].ToString().Trim() : string.Empty;
        }

        /// <summary>
        /// The engine's cluster of that name (and parent, when given), created when it has none.
        /// </summary>
        protected SemanticItem GetOrAddCluster(string name, SemanticItem parent)
        {
            CAKEEngine engine = dataStore.Engine;
            SemanticItem cluster = engine.Semantics.Values.FirstOrDefault(item => string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase)
                && (parent == null || item.Parent == parent));
            if (cluster == null)
            {
                cluster = engine.AddSemanticItem(name, parent);
                ClustersCreated++;
            }
            return cluster;
        }
    }
}
