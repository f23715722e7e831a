// 017's grid of the rules' formalizations that the pattern metaproperties screen (PatternsMetaproperties) hosts:
// InitForMetaproperties shows the metaproperty columns and entries;
// the context menu's entries are raised as the screen's events; the selected rows are handed back as formalizations.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.DomainReuser.Domain.InferenceRules.Formalizations
{
    public partial class FormalizationsDatagrid : UserControl
    {
        public event EventHandler RefreshMenuItemClicked;
        public event EventHandler FullWizardRequested;
        public event EventHandler EditOnlyMetasRequested;
        public event EventHandler EditMetaAttributeRequested;
        public event EventHandler EditMetaValueRequested;

        public FormalizationsDatagrid()
        {
            InitializeComponent();
        }

        public Formalization SelectedFormalization
        {
            get { return FormalizationsWPFDataGrid.SelectedItem as Formalization; }
        }

        public List<Formalization> SelectedFormalizations
        {
            get { return FormalizationsWPFDataGrid.SelectedItems.OfType<Formalization>().ToList(); }
        }

        /// <summary>
        /// The grid as the metaproperties screen shows it: the attribute and value columns and the step 4 and edit entries.
        /// </summary>
        public bool InitForMetaproperties(DataStore dataStore)
        {
            foreach (DataGridColumn column in new DataGridColumn[] { AttributeColumn, AttributeSlotColumn, ValueTypeColumn, ValueColumn, ValueSlotColumn })
            {
                column.Visibility = Visibility.Visible;
            }
            foreach (MenuItem item in new[] { EditOnlyMetasMenuItem, EditMetaAttributeMenuItem, EditMetaValueMenuItem })
            {
                item.Visibility = Visibility.Visible;
            }
            return dataStore != null;
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void FullWizardMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Raise(FullWizardRequested);
        }

        private void EditOnlyMetasMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Raise(EditOnlyMetasRequested);
        }

        private void EditMetaAttributeMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Raise(EditMetaAttributeRequested);
        }

        private void EditMetaValueMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Raise(EditMetaValueRequested);
        }

        private void RefreshMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Raise(RefreshMenuItemClicked);
        }
    }
}
