using Cake.Utilities;
using Quarinor.Face.Excel;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Quarinor.Authoring.Library.Client.Excel.Plugin
{
    /// <summary>
    /// Setup of a workbook: which column (named by its header in the first row) takes the
    /// requirement's id, text and each quality result. On OK the choice is kept in
    /// columnsDefined and saved beside the workbook in "&lt;workbook&gt;.eqa".
    /// </summary>
    public partial class QualityConfigurationColumns : Window
    {
        /// <summary>
        /// The items to place, by the keys the ribbon uses, with their caption.
        /// </summary>
        private static readonly string[][] Items =
        {
            new[] { "Id", "Requirement id" },
            new[] { "Text", "Requirement text" },
            new[] { "QualityLevel", "Quality level" },
            new[] { "NumericQualityLevel", "Numeric quality level" },
            new[] { "QualitySummary", "Quality summary" },
            new[] { "QualityDate", "Quality date" },
            new[] { "Author", "Author" },
            new[] { "CreationDate", "Creation date" },
            new[] { "ModificationDate", "Modification date" }
        };

        private readonly Dictionary<string, ComboBox> combos = new Dictionary<string, ComboBox>();

        public Dictionary<string, string> columnsDefined;

        public QualityConfigurationColumns()
        {
            InitializeComponent();
        }

        public bool? GenerateConditionalFormat
        {
            get { return chkConditionalFormat.IsChecked; }
        }

        /// <summary>
        /// Offers the sheet's column headers; each item starts on the header spelled as its key,
        /// if there is one.
        /// </summary>
        public void Init(List<string> columnsLabels)
        {
            Init(columnsLabels, new Dictionary<string, string>(), true);
        }

        /// <summary>
        /// Offers the sheet's column headers with the columns chosen before.
        /// </summary>
        public void Init(List<string> columnsLabels, Dictionary<string, string> configuratedColumns, bool generateConditionalFormatting)
        {
            chkConditionalFormat.IsChecked = generateConditionalFormatting;
            foreach (string[] item in Items)
            {
                columnsGrid.RowDefinitions.Add(new RowDefinition());
                TextBlock caption = new TextBlock { Text = item[1], Margin = new Thickness(0, 3, 8, 3) };
                ComboBox combo = new ComboBox { ItemsSource = columnsLabels, Margin = new Thickness(0, 3, 0, 3) };
                configuratedColumns.TryGetValue(item[0], out string chosen);
                combo.SelectedItem = chosen ?? columnsLabels.FirstOrDefault(label => string.Compare(label.Replace(" ", string.Empty), item[0], true) == 0);
                Grid.SetRow(caption, columnsGrid.RowDefinitions.Count - 1);
                Grid.SetRow(combo, columnsGrid.RowDefinitions.Count - 1);
                Grid.SetColumn(combo, 1);
                columnsGrid.Children.Add(caption);
                columnsGrid.Children.Add(combo);
                combos.Add(item[0], combo);
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (combos.Values.Any(combo => combo.SelectedItem == null))
            {
                MessageBox.Show(Properties.Resources.QUALITYCOLUMNS_ALL_NEEDED, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            columnsDefined = combos.ToDictionary(pair => pair.Key, pair => (string)pair.Value.SelectedItem);

            WorkBookConfiguration configuration = new WorkBookConfiguration
            {
                CodeColumn = columnsDefined["Id"],
                DescriptionColumn = columnsDefined["Text"],
                QualityLevelColumn = columnsDefined["QualityLevel"],
                NumericQualityColumn = columnsDefined["NumericQualityLevel"],
                QualitySummaryColumn = columnsDefined["QualitySummary"],
                QualityDateColumn = columnsDefined["QualityDate"],
                AuthorColumn = columnsDefined["Author"],
                CreationDateColumn = columnsDefined["CreationDate"],
                ModificationColumn = columnsDefined["ModificationDate"]
            };
            string input = Globals.ThisAddIn.Application.ActiveWorkbook.Path + @"\" + Globals.ThisAddIn.Application.ActiveWorkbook.Name;
            configuration.SaveConfigurationToFile(Path.ChangeExtension(input, "eqa"));

            DialogResult = true;
        }
    }
}
