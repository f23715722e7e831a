using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.IMOLAAttributesManagement
{
    /// <summary>
    /// The attributes the IMOLA terms may have: the engine's ACC metadata terms (the metadata of its metadata instances
    /// relationships, as the attributes import stores them), each with its name and type (the term's word type). Names
    /// and types are edited in the grid and rows deleted (the attribute's relationships with it); OK writes them into
    /// the engine.
    /// </summary>
    public class AttributesManagementWindow : Window
    {
        public class AttributeDefinition
        {
            public Term Term { get; set; }

            public string Name { get; set; }

            public string Type { get; set; }
        }

        private readonly ObservableCollection<AttributeDefinition> attributes = new ObservableCollection<AttributeDefinition>();
        private DataStore dataStore;
        private List<AttributeDefinition> loaded;

        public AttributesManagementWindow()
        {
            Title = RibbonMenuResources.ATTRIBUTESMANAGEMENT;
            Width = 480;
            Height = 400;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        /// <summary>
        /// The attributes of the main window's engine.
        /// </summary>
        public void Init()
        {
            Init(Program.LatestFluent.DataStore);
        }

        public void Init(DataStore dataStore)
        {
            this.dataStore = dataStore;
            loaded = GetAttributes(dataStore);
            attributes.Clear();
            foreach (AttributeDefinition attribute in loaded)
            {
                attributes.Add(new AttributeDefinition { Term = attribute.Term, Name = attribute.Name, Type = attribute.Type });
            }

            DataGrid grid = new DataGrid { ItemsSource = attributes, AutoGenerateColumns = false, CanUserAddRows = false, CanUserDeleteRows = true };
            grid.Columns.Add(new DataGridTextColumn { Header = DatagridResources.AttributeNameColumn, Binding = new System.Windows.Data.Binding("Name") });
            grid.Columns.Add(new DataGridTextColumn { Header = DatagridResources.AttributeTypeColumn, Binding = new System.Windows.Data.Binding("Type") });
            Button ok = new Button { Content = "OK", MinWidth = 75, IsDefault = true };
            ok.Click += (sender, e) =>
            {
                grid.CommitEdit(DataGridEditingUnit.Row, true);
                SaveAttributes(this.dataStore, attributes, loaded.Where(old => !attributes.Any(kept => kept.Term == old.Term)));
                DialogResult = true;
            };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            buttons.Children.Add(ok);
            buttons.Children.Add(new Button { Content = "Cancel", MinWidth = 75, IsCancel = true, Margin = new Thickness(4, 0, 0, 0) });
            DockPanel panel = new DockPanel { Margin = new Thickness(8) };
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(grid);
            Content = panel;
        }

        /// <summary>
        /// The metadata terms of the engine's live metadata instances relationships, by name.
        /// </summary>
        public static List<AttributeDefinition> GetAttributes(DataStore dataStore)
        {
            CAKEEngine engine = dataStore.Engine;
            return engine.DomainArtifact.RSHPs
                .Where(rshp => rshp.Kind == engine.Semantics_Acc_MetadataInstances && rshp.State != CAKEElementState.Deleted && rshp.State != CAKEElementState.REMOVED)
                .SelectMany(rshp => rshp.KEs.Where(ke => ke.Concept_order == 2 && ke.Term != null).Select(ke => ke.Term))
                .Distinct().OrderBy(term => term.Name, StringComparer.CurrentCultureIgnoreCase)
                .Select(term => new AttributeDefinition { Term = term, Name = term.Name, Type = term.Kind != null ? term.Kind.Description : string.Empty }).ToList();
        }

        /// <summary>
        /// Writes the rows into their terms (a blank name keeps the term's; a type is a word type's name, an unknown one
        /// keeps the term's) and deletes the metadata relationships of the attributes deleted.
        /// </summary>
        public static void SaveAttributes(DataStore dataStore, IEnumerable<AttributeDefinition> rows, IEnumerable<AttributeDefinition> deleted)
        {
            CAKEEngine engine = dataStore.Engine;
            foreach (AttributeDefinition row in rows)
            {
                string name = string.IsNullOrWhiteSpace(row.Name) ? row.Term.Name : row.Name.Trim();
                Term_Tag kind = engine.Term_TagFromName(row.Type, true) ?? row.Term.Kind;
                if (name != row.Term.Name || kind != row.Term.Kind)
                {
                    row.Term.Name = name;
                    row.Term.Kind = kind;
                    if (row.Term.State != CAKEElementState.NEW)
                    {
                        row.Term.State = CAKEElementState.Modified;
                    }
                }
            }
            foreach (AttributeDefinition attribute in deleted.ToList())
            {
                foreach (Term instance in engine.DomainArtifact.RSHPs
                    .Where(rshp => rshp.Kind == engine.Semantics_Acc_MetadataInstances && rshp.KEs.Any(ke => ke.Concept_order == 2 && ke.Term == attribute.Term))
                    .SelectMany(rshp => rshp.KEs.Where(ke => ke.Concept_order == 1).Select(ke => ke.Term)).Distinct().ToList())
                {
                    dataStore.Vocabulary.ACC_DeleteMetadataRshp(instance, attribute.Term);
                }
            }
        }
    }
}
