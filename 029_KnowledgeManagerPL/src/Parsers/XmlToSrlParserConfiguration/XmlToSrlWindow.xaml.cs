using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cake.Engine;
using Microsoft.Win32;

namespace KnowledgeManager.PL.Parsers.XmlToSrlParserConfiguration
{
    /// <summary>
    /// Configures how an XML file becomes SRL: which elements become terms and which become relationships, written to
    /// the parsing options file (XmlToSrlConfiguration).
    /// </summary>
    public partial class XmlToSrlWindow : Window
    {
        private string parsingOptionsPath;
        private ObservableCollection<XmlToSrlRule> rules;

        public XmlToSrlWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The element names of the XML file, offered for the rules.
        /// </summary>
        public List<string> ElementNames { get; private set; }

        /// <summary>
        /// The parsing options file written on accepting; null until then.
        /// </summary>
        public string GeneratedFilePath { get; private set; }

        /// <summary>
        /// Opens the rules of the parsing options file given (none when there is none yet) for the XML file given; the
        /// relationship types are the engine's.
        /// </summary>
        public void Init(CAKEEngine engine, string parsingOptionsPath, string xmlPath, ImageSource banner, ImageSource background, Window owner)
        {
            Owner = owner;
            bannerImage.Source = banner;
            bannerBorder.Background = background == null ? null : new ImageBrush(background);
            xmlFileTextBlock.Text = xmlPath;
            this.parsingOptionsPath = parsingOptionsPath;
            ElementNames = XmlToSrlConfiguration.GetElementNames(xmlPath);
            List<string> relationshipTypes = new List<string> { string.Empty };
            if (engine != null)
            {
                relationshipTypes.AddRange(engine.Semantics.Values.Where(item => item.Type == SemanticType.RelationshipType).Select(item => item.Name).OrderBy(name => name));
            }

            relationshipTypeColumn.ItemsSource = relationshipTypes;
            rules = new ObservableCollection<XmlToSrlRule>(XmlToSrlConfiguration.Read(parsingOptionsPath));
            rulesDataGrid.ItemsSource = rules;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            rulesDataGrid.CommitEdit(DataGridEditingUnit.Row, true);
            string error = XmlToSrlConfiguration.Validate(rules);
            if (error != null)
            {
                MessageBox.Show(this, error, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            string path = parsingOptionsPath;
            if (string.IsNullOrWhiteSpace(path))
            {
                SaveFileDialog dialog = new SaveFileDialog { Filter = XmlToSrlUserControlResources.LoadConfigurationFileFilter };
                if (dialog.ShowDialog(this) != true)
                {
                    return;
                }

                path = dialog.FileName;
            }

            XmlToSrlConfiguration.Write(path, rules);
            GeneratedFilePath = path;
            DialogResult = true;
        }
    }
}
