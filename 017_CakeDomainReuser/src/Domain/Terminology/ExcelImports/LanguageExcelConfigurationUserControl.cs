using System.Collections.Generic;
using System.Windows.Controls;

namespace Cake.DomainReuser.Domain.Terminology.ExcelImports
{
    /// <summary>
    /// One language's row of the Excel term import: the column the term's translation into that language comes from.
    /// </summary>
    public class LanguageExcelConfigurationUserControl : UserControl
    {
        private readonly Label label = new Label { Width = 120 };
        private readonly ComboBox columnsComboBox = new ComboBox { Margin = new System.Windows.Thickness(2) };

        public LanguageExcelConfigurationUserControl()
        {
            DockPanel panel = new DockPanel();
            panel.Children.Add(label);
            panel.Children.Add(columnsComboBox);
            Content = panel;
        }

        /// <summary>
        /// The language's name shown.
        /// </summary>
        public string labelTranslation
        {
            get { return label.Content as string; }
            set { label.Content = value; }
        }

        /// <summary>
        /// The language's internal code.
        /// </summary>
        public int LanguageCode { get; set; }

        /// <summary>
        /// The column chosen; null when none is.
        /// </summary>
        public string SelectedTranslation
        {
            get { return columnsComboBox.SelectedItem as string; }
        }

        /// <summary>
        /// Offers the sheet's columns, keeping the column chosen when the sheet still has it.
        /// </summary>
        public void init(List<string> columns)
        {
            string selected = SelectedTranslation;
            columnsComboBox.ItemsSource = columns;
            columnsComboBox.SelectedItem = columns != null && columns.Contains(selected) ? selected : null;
        }
    }
}
