// 017's tokenization-rule grid that the text-transformations screen hosts, like the tagging rules' grid
// TanggingRulesDatagrid.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Extensions = KnowledgeManager.PL.Extensions.Extensions;

namespace Cake.DomainReuser.Domain.Tokenization.TextTransformations
{
    public partial class TokenizationRulesDatagrid : UserControl
    {
        /// <summary>
        /// Raised with this control as sender and empty arguments when the grid is double-clicked.
        /// </summary>
        public EventHandler TokenizationRulesDataGridDoubleClick;

        private DataStore MyDataStore;

        public TokenizationRulesDatagrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Selector mode: the check-box column shows.
        /// </summary>
        public bool Init(DataStore dataStore)
        {
            // The check-box column is shown even when dataStore is null and false is returned.
            CheckBox.Visibility = Visibility.Visible;
            MyDataStore = dataStore;
            return MyDataStore != null;
        }

        public HashSet<Abc> GetSelectedTokenizationRules()
        {
            // MyDataStore must have been set by Init first. Otherwise reading Engine throws
            // NullReferenceException here and in ClearPropertiesCheckbox.
            return Extensions.GetSelectedCakeElementsForCheckBox<Abc>(MyDataStore.Engine.Abcs);
        }

        public void ClearPropertiesCheckbox()
        {
            Extensions.ClearPropertiesCheckboxInDataGrid<Abc>(MyDataStore.Engine.Abcs);
        }

        private void TokenizationRulesDataGrid_DoubleClick(object sender, RoutedEventArgs e)
        {
            // The event is raised only when a handler is attached.
            if (TokenizationRulesDataGridDoubleClick != null)
            {
                TokenizationRulesDataGridDoubleClick(this, EventArgs.Empty);
            }
        }
    }
}
