/*
 * Holds the state behind a WPF screen where a user maps Excel sheet columns to components,
 * relations, properties and general settings, and exposes that state as bindable properties and
 * commands. Each setter stores its value and raises OnPropertyChanged with a constant name, so the
 * view refreshes the matching binding. Components drives several derived read-only properties:
 * ListOfComponents copies each row's Column value, IsEnabledComponentsDependency tests whether
 * that list has any entries, and ColumnsForComponent offers the letters A to Z that no component
 * has taken yet. The command properties are plain storage that something outside this class must
 * fill before the view invokes them.
 */
namespace Cake.RepositoryConnectionManager
{
    using Oslc.Km.Parsers.Excel;
    using System;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Windows;

    using System.Windows.Input;
    using Privara.Windows.MVVM.ViewModels;

    public class ExcelSchemaDefinitionV18ViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing fields for the tables the view edits. The constructor does not fill them from
        /// Data, so they stay null until their setters run; ListOfComponents checks for that null
        /// case.
        /// </summary>
        private ExcelDataModel.NodesDataTable _myComponents;
        private DataTable _myColumns;
        private ExcelDataModel.RelationDataTable _myRelations;
        private ExcelDataModel.PropertyDataTable _myProperties;
        private ExcelDataModel.GeneralDataTable _myGeneral;

        /// <summary>
        /// Cache for ColumnsForComponent. A null value means the list is built on the next read of
        /// that property.
        /// </summary>
        private ObservableCollection<string> excelColums;
        private string selectedComponent;
        private string selectedComponentType;
        private string relationType;
        private string targetComponent;
        private string sourceComponent;

        private string myPropertyComponent;
        private string myPropertyKey;
        private string myPropertyOperator;
        private string myPropertyValue;


        private string mySrlPath;

        private string myHierarchicalViewName;
        private string mySelectedSheet;

        /// <summary>
        /// Returned unchanged by TipeOperator. Because it is const, it cannot be changed at
        /// runtime.
        /// </summary>
        private const string myTypeOperator = "1";

        /// <summary>
        /// Names passed to OnPropertyChanged. Each one must equal the public property name a
        /// binding uses, or the view will not refresh. For example, SelectedSheetViewNameName must
        /// hold "SelectedSheet" to match the SelectedSheet property.
        /// </summary>
        private const string SelectedComponentPropertyName = "SelectedComponentProperty";

        private const string SelectedComponentTypePropertyName = "SelectedComponentTypeProperty";

        private const string ColumnsName = "Columns";

        private const string ComponentsName = "Components";

        private const string RelationsName = "Relations";

        private const string PropertiesName = "Properties";

        private const string GeneralName = "General";

        private const string RelationTypePropertyName = "RelationTypeProperty";

        private const string TargetComponentPropertyName = "TargetComponentProperty";

        private const string SourceComponentPropertyName = "SourceComponentProperty";

        private const string IsEnabledComponentsDependencyName = "IsEnabledComponentsDependency";

        private const string ListOfComponentsName = "ListOfComponents";

        private const string ColumnsForComponentName = "ColumnsForComponent";

        private const string PropertyComponentName = "PropertyComponent";

        private const string PropertyKeyName = "PropertyKey";

        private const string PropertyOperatorName = "PropertyOperator";

        private const string PropertyValueName = "PropertyValue";

        private const string SrlPathName = "SrlPath";

        private const string HierarchicalViewNameName = "HierarchicalViewName";

        private const string SelectedSheetViewNameName = "SelectedSheet";

        /// <summary>
        /// Creates an empty ExcelDataModel for Data and clears the reload flag. The table
        /// properties are left null.
        /// </summary>
        public ExcelSchemaDefinitionV18ViewModel()
            : base()
        {
            this.Data = new ExcelDataModel();

            // excelColums is still null here, so the first read of ColumnsForComponent builds the
            // list even though this flag is false.
            NeedToReloadComponents = false;
        }

        public ExcelDataModel Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        /// <summary>
        /// Raises a change only for Columns itself; no derived property depends on this table.
        /// </summary>
        public DataTable Columns
        {
            get { return _myColumns; }
            set
            {
                _myColumns = value;
                this.OnPropertyChanged(ColumnsName);
            }
        }

        /// <summary>
        /// Raises changes for three derived properties as well as Components, because
        /// ListOfComponents, IsEnabledComponentsDependency and ColumnsForComponent are all computed
        /// from this table. The notification alone does not rebuild the cached ColumnsForComponent
        /// list; that happens only if NeedToReloadComponents is true when the view reads it again.
        /// </summary>
        public ExcelDataModel.NodesDataTable Components
        {
            get { return _myComponents; }
            set
            {
                _myComponents = value;
                this.OnPropertyChanged(ListOfComponentsName);
                this.OnPropertyChanged(IsEnabledComponentsDependencyName);
                this.OnPropertyChanged(ColumnsForComponentName);
                this.OnPropertyChanged(ComponentsName);
            }
        }

        public ExcelDataModel.RelationDataTable Relations
        {
            get { return _myRelations; }
            set
            {
                _myRelations = value;
                this.OnPropertyChanged(RelationsName);
            }
        }

        public ExcelDataModel.PropertyDataTable Properties
        {
            get { return _myProperties; }
            set
            {
                _myProperties = value;
                this.OnPropertyChanged(PropertiesName);
            }
        }

        public ExcelDataModel.GeneralDataTable General
        {
            get { return _myGeneral; }
            set
            {
                _myGeneral = value;
                this.OnPropertyChanged(GeneralName);
            }
        }

        /// <summary>
        /// SrlPath, SelectedSheet and HierarchicalViewName are plain notifying properties with no
        /// validation; null or empty strings are stored as given.
        /// </summary>
        public string SrlPath
        {
            get { return mySrlPath; }
            set
            {
                mySrlPath = value;
                this.OnPropertyChanged(SrlPathName);
            }
        }

        public string SelectedSheet
        {
            get { return mySelectedSheet; }
            set
            {
                mySelectedSheet = value;
                this.OnPropertyChanged(SelectedSheetViewNameName);
            }
        }

        public string HierarchicalViewName
        {
            get { return myHierarchicalViewName; }
            set
            {
                myHierarchicalViewName = value;
                this.OnPropertyChanged(HierarchicalViewNameName);
            }
        }

        /// <summary>
        /// Set this to true to make the next read of ColumnsForComponent rebuild its list from the
        /// current components. It raises no change notification itself.
        /// </summary>
        public bool NeedToReloadComponents
        {
            get { return _NeedToReloadComponents; }
            set { _NeedToReloadComponents = value; }
        }

        private bool _NeedToReloadComponents;

        /// <summary>
        /// Lists the column letters A to Z that are not yet used as a component column, in
        /// alphabetical order. The list is cached in excelColums, and the getter returns the same
        /// instance until the cache is cleared or the reload flag is set.
        /// </summary>
        public ObservableCollection<string> ColumnsForComponent
        {
            get
            {
                // The list is rebuilt only on the first read or after NeedToReloadComponents was
                // set to true.
                if (excelColums == null || NeedToReloadComponents)
                {
                    // The flag is cleared before the rebuild, so later reads reuse this list until
                    // someone sets the flag again.
                    NeedToReloadComponents = false;
                    this.excelColums = new ObservableCollection<string>();
                    // Indexes 1 to 26 map to the single letters A to Z. Raising the bound above 26
                    // would make the loop below produce two-letter names such as AA.
                    for (Int32 i = 1; i <= 26; ++i)
                    {
                        int dividend = i;
                        string columnName = String.Empty;
                        int modulo;

                        // Converts a 1-based index to Excel-style letters, working from the last
                        // letter to the first. For i = 1: modulo = 0, which gives 'A', and
                        // dividend = (1 - 0) / 26 = 0, so the loop stops. For i = 26: modulo = 25,
                        // which gives 'Z', and dividend = 1 / 26 = 0.
                        while (dividend > 0)
                        {
                            modulo = (dividend - 1) % 26;
                            columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                            dividend = (dividend - modulo) / 26;
                        }
                        // A letter is offered only if no component already uses it. The comparison
                        // ignores case, so a component column "b" removes "B" from the list.
                        // ListOfComponents builds a new collection on each read of this loop.
                        bool thereIsOne = true;
                        foreach (string colName in this.ListOfComponents)
                            if (string.Compare(colName, columnName, true) == 0)
                                thereIsOne = false;
                        if (thereIsOne)
                            this.excelColums.Add(columnName);
                    }
                }
                return this.excelColums;
            }
            // Replaces the cache directly and notifies the view. NeedToReloadComponents is left as
            // it was, so a true flag would still rebuild this list on the next read.
            set
            {
                this.excelColums = value;
                this.OnPropertyChanged(ColumnsForComponentName);
            }
        }

        /// <summary>
        /// Builds a new four-item collection on every read, so changes a caller makes to the
        /// returned list are not kept.
        /// </summary>
        public ObservableCollection<string> OperatorsDetail
        {
            get
            {
                return new ObservableCollection<string>(new string[]{
                            "=",
                            ">",
                            "<",
                            "<>"
                            });
            }
        }

        /// <summary>
        /// GeneratedFilePath, like Data and NeedToReloadComponents, raises no change notification,
        /// so a bound view will not see later assignments.
        /// </summary>
        public string GeneratedFilePath
        {
            get { return this._GeneratedFilePath; }
            set { this._GeneratedFilePath = value; }
        }

        public string SelectedComponentProperty
        {
            get { return selectedComponent; }
            set
            {
                this.selectedComponent = value;
                this.OnPropertyChanged(SelectedComponentPropertyName);
            }
        }

        public string SelectedComponentTypeProperty
        {
            get { return selectedComponentType; }
            set
            {
                this.selectedComponentType = value;
                this.OnPropertyChanged(SelectedComponentTypePropertyName);
            }
        }

        /// <summary>
        /// Returns a new collection on every read, with the Column value of each NodesRow in table
        /// order. It is empty when Components is null or has no rows. Duplicate column values are
        /// copied as they are.
        /// </summary>
        public ObservableCollection<string> ListOfComponents
        {
            get
            {
                ObservableCollection<string> componentsList = new ObservableCollection<string>();
                if (_myComponents != null)
                    foreach (ExcelDataModel.NodesRow component in _myComponents)
                    {
                        componentsList.Add(component.Column);
                    }
                return componentsList;
            }
        }

        /// <summary>
        /// True only when at least one component row exists. Each read rebuilds ListOfComponents
        /// just to count it.
        /// </summary>
        public bool IsEnabledComponentsDependency
        {
            get
            {
                bool _IsEnabledComponentsDependency = false;
                if (this.ListOfComponents.Count > 0)
                {
                    _IsEnabledComponentsDependency = true;
                }
                return _IsEnabledComponentsDependency;
            }
        }

        public string SourceComponentProperty
        {
            get { return sourceComponent; }
            set
            {
                this.sourceComponent = value;
                this.OnPropertyChanged(SourceComponentPropertyName);
            }
        }

        public string TargetComponentProperty
        {
            get { return targetComponent; }
            set
            {
                this.targetComponent = value;
                this.OnPropertyChanged(TargetComponentPropertyName);
            }
        }

        public string RelationTypeProperty
        {
            get { return relationType; }
            set
            {
                this.relationType = value;
                this.OnPropertyChanged(RelationTypePropertyName);
            }
        }

        public string PropertyComponent
        {
            get { return myPropertyComponent; }
            set
            {
                this.myPropertyComponent = value;
                this.OnPropertyChanged(PropertyComponentName);
            }
        }

        public string PropertyKey
        {
            get { return myPropertyKey; }
            set
            {
                this.myPropertyKey = value;
                this.OnPropertyChanged(PropertyKeyName);
            }
        }

        public string PropertyOperator
        {
            get { return myPropertyOperator; }
            set
            {
                this.myPropertyOperator = value;
                this.OnPropertyChanged(PropertyOperatorName);
            }
        }

        public string PropertyValue
        {
            get { return myPropertyValue; }
            set
            {
                this.myPropertyValue = value;
                this.OnPropertyChanged(PropertyValueName);
            }
        }

        /// <summary>
        /// Read-only access to the constant myTypeOperator; it never changes, so it needs no
        /// notification.
        /// </summary>
        public string TipeOperator
        {
            get { return myTypeOperator; }
        }

        /// <summary>
        /// Like OperatorsDetail, it returns a new three-item collection on each read, with the
        /// strings exactly as written.
        /// </summary>
        public ObservableCollection<string> SrlType
        {
            get
            {
                return new ObservableCollection<string>(
                    new string[] {
                    "Artifact",
                    "Propery",
                    "Textual Property"
                    }
                    );
            }
        }

        /// <summary>
        /// Each command property only stores and returns an ICommand and raises no change
        /// notification. Commands assigned after the view has bound will therefore not reach it,
        /// and a command that was never assigned stays null.
        /// </summary>
        public ICommand ExportCommand
        {
            get { return _ExportCommand; }
            set { _ExportCommand = value; }
        }

        public ICommand OpenFileCommand
        {
            get { return _OpenFileCommand; }
            set { _OpenFileCommand = value; }
        }

        public ICommand ClearFileCommand
        {
            get { return _ClearFileCommand; }
            set { _ClearFileCommand = value; }
        }

        public ICommand SetArtifactCommand
        {
            get { return _SetArtifactCommand; }
            set { _SetArtifactCommand = value; }
        }

        public ICommand SetArtifactTypeCommand
        {
            get { return _SetArtifactTypeCommand; }
            set { _SetArtifactTypeCommand = value; }
        }

        public ICommand SetPropertyCommand
        {
            get { return _SetPropertyCommand; }
            set { _SetPropertyCommand = value; }
        }

        public ICommand SetParentArtifactCommand
        {
            get { return _SetParentArtifactCommand; }
            set { _SetParentArtifactCommand = value; }
        }

        public ICommand SetTextualArtifactCommand
        {
            get { return _SetTextualArtifactCommand; }
            set { _SetTextualArtifactCommand = value; }
        }

        public ICommand RemoveParsinProcessCommand
        {
            get { return _RemoveParsinProcessCommand; }
            set { _RemoveParsinProcessCommand = value; }
        }

        public ICommand SelectAllCommand
        {
            get { return _SelectAllCommand; }
            set { _SelectAllCommand = value; }
        }

        public ICommand SelectNoneCommand
        {
            get { return _SelectNoneCommand; }
            set { _SelectNoneCommand = value; }
        }

        public ICommand LoadCommand
        {
            get { return _LoadCommand; }
            set { _LoadCommand = value; }
        }

        public ICommand AddComponentCommand
        {
            get { return _AddComponentCommand; }
            set { _AddComponentCommand = value; }
        }

        public ICommand DeleteComponentCommand
        {
            get { return _DeleteComponentCommand; }
            set { _DeleteComponentCommand = value; }
        }

        public ICommand AddPropertyCommand
        {
            get { return _AddPropertyCommand; }
            set { _AddPropertyCommand = value; }
        }

        public ICommand DeletePropertyCommand
        {
            get { return _DeletePropertyCommand; }
            set { _DeletePropertyCommand = value; }
        }

        public ICommand AddRelationCommand
        {
            get { return _AddRelationCommand; }
            set { _AddRelationCommand = value; }
        }

        public ICommand DeleteRelationCommand
        {
            get { return _DeleteRelationCommand; }
            set { _DeleteRelationCommand = value; }
        }

        public ICommand AcceptCommand
        {
            get { return _AcceptCommand; }
            set { _AcceptCommand = value; }
        }

        public ICommand CancelCommand
        {
            get { return _CancelCommand; }
            set { _CancelCommand = value; }
        }

        public ICommand SearchRSHPTypeCommand
        {
            get { return _SearchRSHPTypeCommand; }
            set { _SearchRSHPTypeCommand = value; }
        }

        public ICommand CancelSearchRSHPTypeCommand
        {
            get { return _CancelSearchRSHPTypeCommand; }
            set { _CancelSearchRSHPTypeCommand = value; }
        }

        #region Private fields:

        /// <summary>
        /// Assigned once in the constructor. The typed table properties above are kept separately
        /// and are not read from it.
        /// </summary>
        private ExcelDataModel _Data;
        private string _GeneratedFilePath;
        private ICommand _ExportCommand;
        private ICommand _OpenFileCommand;
        private ICommand _ClearFileCommand;
        private ICommand _SetArtifactCommand;
        private ICommand _SetArtifactTypeCommand;
        private ICommand _SetPropertyCommand;
        private ICommand _SetParentArtifactCommand;
        private ICommand _SetTextualArtifactCommand;
        private ICommand _RemoveParsinProcessCommand;
        private ICommand _SelectAllCommand;
        private ICommand _SelectNoneCommand;
        private ICommand _LoadCommand;
        private ICommand _AddComponentCommand;
        private ICommand _DeleteComponentCommand;
        private ICommand _AddPropertyCommand;
        private ICommand _DeletePropertyCommand;
        private ICommand _AddRelationCommand;
        private ICommand _DeleteRelationCommand;
        private ICommand _AcceptCommand;
        private ICommand _CancelCommand;
        private ICommand _SearchRSHPTypeCommand;
        private ICommand _CancelSearchRSHPTypeCommand;

        #endregion Private fields:
    }
}
