using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using KnowledgeManager.PL.Patterns.MetaProperties.MetaPropertiesAttributeValue;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace KnowledgeManager.PL.Patterns.MetaProperties.MetaPropertiesAttrValue
{
    /// <summary>
    /// Interaction logic for MetapropertiesAttributeValueWindow.xaml: the attributes and values of one
    /// metaproperty (several for a complex one), entered or edited by the user.
    /// </summary>
    public partial class MetapropertiesAttributeValueWindow : Window
    {
        /// <summary>
        /// The rows being edited: copies of the values given to Init.
        /// </summary>
        private ObservableCollection<SlotRestrictionSetup_MetapropertyInfo> rows = new ObservableCollection<SlotRestrictionSetup_MetapropertyInfo>();

        /// <summary>
        /// The value types allowed for each attribute name; null when any is.
        /// </summary>
        private Dictionary<string, List<METAPROPERTIESIndexValueType>> typesOfValues;

        /// <summary>
        /// The kind of metaproperty edited (simple unless a complex one was given).
        /// </summary>
        private MetadataType complexType = MetadataType.Simple;

        public MetapropertiesAttributeValueWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The values the user accepted: new values (not yet stored), one per row; empty until OK.
        /// </summary>
        public List<SlotRestrictionSetup_MetapropertyInfo> ListOfSLotRestrictionSetupMetaPropertyInfo { get; private set; } = new List<SlotRestrictionSetup_MetapropertyInfo>();

        /// <summary>
        /// Inits the window for a metaproperty made from a slot's text: the types give the value types allowed
        /// for each attribute.
        /// </summary>
        public bool Init(DataStore dataStore, Pattern_SLOT slot, List<SlotRestrictionSetup_MetapropertyInfo> metaproperties,
            List<IGenericContainer> operations, Dictionary<string, List<METAPROPERTIESIndexValueType>> types, bool isReadOnly)
        {
            this.typesOfValues = types;
            return this.Init(metaproperties, isReadOnly);
        }

        /// <summary>
        /// Inits the window for a metaproperty of a pattern being set up from its tokens and slots.
        /// </summary>
        public bool Init(DataStore dataStore, List<SlotRestrictionSetup_MetapropertyInfo> metaproperties, List<List<SyntaxInputInfo>> tokens,
            List<SlotSetup> slotSetups, bool fromPattern, bool isReadOnly)
        {
            return this.Init(metaproperties, isReadOnly);
        }

        /// <summary>
        /// Inits the window for a metaproperty of a term (its name in the title), or of a pattern.
        /// </summary>
        public bool Init(DataStore dataStore, List<SlotRestrictionSetup_MetapropertyInfo> metaproperties, bool fromPattern, Term term,
            bool fromTranslationManagement)
        {
            if (term != null)
            {
                this.Title = string.Format("{0} - {1}", MetaPropertiesAttributeValueResources.TITLE, term.NormalizedNameFormat);
            }
            return this.Init(metaproperties, false);
        }

        private bool Init(List<SlotRestrictionSetup_MetapropertyInfo> metaproperties, bool isReadOnly)
        {
            this.rows = new ObservableCollection<SlotRestrictionSetup_MetapropertyInfo>();
            foreach (SlotRestrictionSetup_MetapropertyInfo metaproperty in metaproperties ?? new List<SlotRestrictionSetup_MetapropertyInfo>())
            {
                this.rows.Add(new SlotRestrictionSetup_MetapropertyInfo
                {
                    ATTRIBUTE_As_String = metaproperty.ATTRIBUTE_As_String,
                    VALUE_As_String = metaproperty.VALUE_As_String,
                    ValueType = metaproperty.ValueType,
                    OperationType = metaproperty.OperationType,
                    PatternInstanceStartIndex = metaproperty.PatternInstanceStartIndex
                });
                if (metaproperty.ComplexType == MetadataType.ComplexSingle || metaproperty.ComplexType == MetadataType.ComplexMulti)
                {
                    this.complexType = metaproperty.ComplexType;
                }
            }
            if (this.rows.Count == 0)
            {
                this.rows.Add(new SlotRestrictionSetup_MetapropertyInfo());
            }
            this.ValuesDataGrid.ItemsSource = this.rows;
            this.ValuesDataGrid.IsReadOnly = isReadOnly;
            this.AddButton.IsEnabled = this.DeleteButton.IsEnabled = this.OkButton.IsEnabled = !isReadOnly;
            return true;
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            this.ValuesDataGrid.CommitEdit();
            this.rows.Add(new SlotRestrictionSetup_MetapropertyInfo());
        }

        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            SlotRestrictionSetup_MetapropertyInfo selected = this.ValuesDataGrid.SelectedItem as SlotRestrictionSetup_MetapropertyInfo;
            if (selected != null && MessageBox.Show(MetaPropertiesAttributeValueResources.MESSAGEDELETEROWS, WindowExtension.GetCurrentExeTitle(),
                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                this.rows.Remove(selected);
            }
        }

        /// <summary>
        /// Accepts the values when each has an attribute and a value of its type; else says what is wrong and
        /// stays open.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            this.ValuesDataGrid.CommitEdit(System.Windows.Controls.DataGridEditingUnit.Row, true);
            if (this.rows.Count == 0)
            {
                MessageBox.Show(MetaPropertiesAttributeValueResources.TABLENOTEMPTY, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            foreach (SlotRestrictionSetup_MetapropertyInfo row in this.rows)
            {
                List<METAPROPERTIESIndexValueType> types;
                if (this.typesOfValues != null && row.ATTRIBUTE_As_String != null && this.typesOfValues.TryGetValue(row.ATTRIBUTE_As_String, out types) && types.Count > 0)
                {
                    row.ValueType = types[0];
                }
                string error = this.ErrorText(row.Check());
                if (error != null)
                {
                    this.ValuesDataGrid.SelectedItem = row;
                    MessageBox.Show(error, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }
            MetadataType type = this.rows.Count > 1 ? MetadataType.ComplexMulti : this.complexType;
            foreach (SlotRestrictionSetup_MetapropertyInfo row in this.rows)
            {
                row.ComplexType = type;
            }
            this.ListOfSLotRestrictionSetupMetaPropertyInfo = this.rows.ToList();
            this.DialogResult = true;
        }

        private string ErrorText(MetapropertyValueError error)
        {
            switch (error)
            {
                case MetapropertyValueError.EmptyAttribute:
                    return MetaPropertiesAttributeValueResources.ERROR_NO_ATTRIBUTES;
                case MetapropertyValueError.EmptyValue:
                    return MetaPropertiesAttributeValueResources.ERROR_NO_VALUE;
                case MetapropertyValueError.NotNumeric:
                    return MetaPropertiesAttributeValueResources.ERRORNUMERIC;
                default:
                    return null;
            }
        }
    }
}
