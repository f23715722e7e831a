/*
 * Dialog that asks for a new column's name and type for a given DataTable and, once confirmed,
 * exposes them through ColumnName and ColumnType. Init must be called after construction: it
 * stores the table, wires the view model's OKCommand to OkButton_Click and focuses the text box.
 * Pressing Return in the text box follows the same path. A name is accepted only if it passes
 * view-model validation and is not already a column of the table; the dialog then closes with
 * DialogResult true.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cake.Utilities;

namespace KnowledgeManager.PL.Patterns.MetaProperties.MetaPropertiesAttributeValue.NewColumnWindow
{
    /// <summary>
    /// Interaction logic for NewColumnWindow.xaml
    /// </summary>
    public partial class NewColumnWindow : Window
    {
        DataTable _dataTable;
        string _ColumnName;
        Type _columnType;
        public string ColumnName
        {
            get { return _ColumnName; }
        }

        public Type ColumnType
        {
            get { return _columnType; }
        }

        public NewColumnWindow()
        {
            InitializeComponent();
        }

        public void Init(DataTable dataTable)
        {
            _dataTable = dataTable;
            ViewModel.OKCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) =>
            {
                OkButton_Click();
            });

            text.Focus();

        }

        private void OkButton_Click()
        {

            // The text is copied into the view model first because validation reads
            // ViewModel.ColumnName, not the text box.
            ViewModel.ColumnName = text.Text;

            if (ViewModel.IsValid())
            {
                // With a null table, the "already exists" warning is shown as well, and the dialog
                // stays open.
                if (_dataTable != null && !_dataTable.Columns.Contains(text.Text))
                {
                    _ColumnName = ViewModel.ColumnName;
                    _columnType = MetapropertiesToBasicTypeConverter(ViewModel.SelectedColumnType);
                    ThisWindow.DialogResult = true;
                    ThisWindow.Close();
                }
                else
                {
                    MessageBox.Show(NewColumnResources.ALREADYEXISTSCOLUMN, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Tab is let through for focus movement, and only Return triggers confirmation.
        /// </summary>
        private void text_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Tab)            
            {
                if (e.Key == Key.Return)
                {
                    OkButton_Click();
                }
            }
        }

        /// <summary>
        /// String maps to typeof(string) and Double to typeof(double). Any other value gives null.
        /// </summary>
        private Type MetapropertiesToBasicTypeConverter(Cake.Engine.Enums.METAPROPERTIESIndexValueType selectedColumnType)
        {
            Type resultType = null;

            if (selectedColumnType == Cake.Engine.Enums.METAPROPERTIESIndexValueType.String)
            {
                resultType = typeof(string);
            }

            if (selectedColumnType == Cake.Engine.Enums.METAPROPERTIESIndexValueType.Double)
            {
                resultType = typeof(double);
            }

            return resultType;
 
        }

    }
}
