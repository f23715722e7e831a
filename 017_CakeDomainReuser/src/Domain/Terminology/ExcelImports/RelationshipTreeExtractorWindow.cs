using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Microsoft.Win32;

namespace Cake.DomainReuser.Domain.Terminology.ExcelImports
{
    /// <summary>
    /// Imports terms and their relationships from an Excel metadata map: the first sheet, under a header row, lays
    /// the terms out as an indented tree (each column a level, a row's term in the column of its level); each term is
    /// related (generalization/specialization) to the nearest row above it one level up. Terms the engine lacks are
    /// created; TermsAdded and RelationshipsAdded count what is new; a row with no term one level up goes to
    /// ErrorsAsDataTable (term, error). OK imports and closes with true.
    /// </summary>
    public class RelationshipTreeExtractorWindow : Window
    {
        private readonly TextBox filePath = new TextBox();
        private DataStore dataStore;

        public RelationshipTreeExtractorWindow()
        {
            Title = "Import terms and relationships from Excel";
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

        public int TermsAdded { get; private set; }

        public int RelationshipsAdded { get; private set; }

        public DataTable ErrorsAsDataTable { get; private set; }

        public void Init(DataStore dataStore)
        {
            this.dataStore = dataStore;
        }

        private void Browse()
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = TermExtractorResources.EXCELFILTERFILES };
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
            ErrorsAsDataTable = new DataTable();
            ErrorsAsDataTable.Columns.Add(TermExtractorResources.COLUMNTERMTITLE);
            ErrorsAsDataTable.Columns.Add(TermExtractorResources.COLUMNERRORTITLE);
            DataSet workbook = TermExtractorViewModel.ReadWorkbook(filePath.Text);
            if (workbook.Tables.Count > 0)
            {
                Extract(workbook.Tables[0]);
            }
            DialogResult = true;
        }

        private void Extract(DataTable sheet)
        {
            CAKEEngine engine = dataStore.Engine;
            List<Term> levels = new List<Term>();
            foreach (DataRow row in sheet.Rows)
            {
                for (int level = 0; level < sheet.Columns.Count; level++)
                {
                    string name = row.IsNull(level) ? string.Empty : row[level].ToString().Trim();
                    if (name.Length == 0)
                    {
                        continue;
                    }
                    if (level > levels.Count)
                    {
                        ErrorsAsDataTable.Rows.Add(name, "No term one level up");
                        break;
                    }
                    if (engine.Term(name, false, false).Count == 0)
                    {
                        TermsAdded++;
                    }
                    Term term = engine.GetLoadOrCreateTerm(name, null, null, null);
                    if (level > 0)
                    {
                        Term parent = levels[level - 1];
                        SemanticItem type = engine.Semantics_GeneralizationSpecialization;
                        if (!engine.TermRelations.Any(relation => relation.Item1 == parent && relation.Item2 == term && relation.Item3 == type))
                        {
                            engine.AddTermRelation(parent, term, type);
                            RelationshipsAdded++;
                        }
                    }
                    levels.RemoveRange(level, levels.Count - level);
                    levels.Add(term);
                    break;
                }
            }
        }
    }
}
