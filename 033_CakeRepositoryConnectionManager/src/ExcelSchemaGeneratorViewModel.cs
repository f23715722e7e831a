/*
 * Holds the editable state behind an Excel schema generator form. It keeps three data tables for
 * components, relations and properties, plus the single fields the form fills in before a row is
 * added. Setting Components raises change notifications for the members derived from it, because
 * ListOfComponents, IsEnabledComponentsDependency and ColumnsForComponent compute their values
 * from that table whenever they are read. ColumnsForComponent offers the spreadsheet column
 * letters that no component uses yet, and it keeps its result cached between reads. The commands
 * are only storage: something outside this class assigns them, and they raise no notifications.
 */
using Privara.Windows.MVVM.ViewModels;
using System;
using Cake.RepositoryConnectionManager;
using Oslc.Km.Parsers.Excel;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;

namespace Cake.RepositoryConnectionManager
{
    public class ExcelSchemaGeneratorViewModel : ViewModelBase
    {
        #region Private Members

        /// <summary>
        /// Backing table for Components. It stays null until the Components setter runs, and
        /// ListOfComponents treats null as a table with no rows.
        /// </summary>
        private ExcelDataModel.NodesDataTable _myComponents;
        private ExcelDataModel.RelationDataTable _myRelations;
        private ExcelDataModel.PropertyDataTable _myProperties;
        /// <summary>
        /// Cached result of the ColumnsForComponent getter. Null means the list has not been built
        /// yet.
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
        /// <summary>
        /// These names are passed to OnPropertyChanged, and each must match the public property it
        /// announces. Renaming a property means changing its string here as well.
        /// </summary>
        private string SelectedComponentPropertyName = "SelectedComponentProperty";
        private string SelectedComponentTypePropertyName = "SelectedComponentTypeProperty";
        private string ComponentsName = "Components";
        private string RelationsName = "Relations";
        private string PropertiesName = "Properties";
        private string RelationTypePropertyName = "RelationTypeProperty";
        private string TargetComponentPropertyName = "TargetComponentProperty";
        private string SourceComponentPropertyName = "SourceComponentProperty";
        private string IsEnabledComponentsDependencyName = "IsEnabledComponentsDependency";
        private string ListOfComponentsName = "ListOfComponents";
        private string ColumnsForComponentName = "ColumnsForComponent";
        private string PropertyComponentName = "PropertyComponent";
        private string PropertyKeyName = "PropertyKey";
        private string PropertyOperatorName = "PropertyOperator";
        private string PropertyValueName = "PropertyValue";
        /// <summary>
        /// Constant exposed unchanged through TipeOperator.
        /// </summary>
        private const string myTypeOperator = "1";

        #endregion
        #region Public Members
        private ExcelDataModel _Data;
        public ExcelDataModel Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        public ExcelDataModel.NodesDataTable Components
        {
            get { return _myComponents; }
            // The four notifications cover every member computed from _myComponents, so bound
            // views re-read the component list, the enable flag and the column list for the new
            // table.
            set
            {
                _myComponents = value;
                OnPropertyChanged(ListOfComponentsName);
                OnPropertyChanged(IsEnabledComponentsDependencyName);
                OnPropertyChanged(ColumnsForComponentName);
                OnPropertyChanged(ComponentsName);
            }
        }

        public ExcelDataModel.RelationDataTable Relations
        {
            get { return _myRelations; }
            set
            {
                _myRelations = value;
                OnPropertyChanged(RelationsName);
            }
        }

        public ExcelDataModel.PropertyDataTable Properties
        {
            get { return _myProperties; }
            set
            {
                _myProperties = value;
                OnPropertyChanged(PropertiesName);
            }
        }

        /// <summary>
        /// Set it to true to make the next read of ColumnsForComponent rebuild its list. The getter
        /// clears it back to false once the rebuild starts.
        /// </summary>
        private bool _NeedToReloadComponents;
        public bool NeedToReloadComponents
        {
            get { return _NeedToReloadComponents; }
            set { _NeedToReloadComponents = value; }
        }

        public ObservableCollection<string> ColumnsForComponent
        {
            get
            {
                // The list is rebuilt only on the first read or when NeedToReloadComponents is
                // set. Otherwise the cached collection is returned, even after Components changes,
                // and the flag is cleared as soon as a rebuild begins.
                if (excelColums is null || NeedToReloadComponents)
                {
                    NeedToReloadComponents = false;
                    excelColums = new ObservableCollection<string>();
                    int index = 1;

                    // Walks index 1 through 26 and turns each index into a column letter. Because
                    // this is a do-while, the body runs at least once.
                    do
                    {
                        var dividend = index;
                        var columnName = string.Empty;

                        // Base-26 conversion with no zero digit, building the letters right to
                        // left. For index 3: modulo = 2, the letter is 'C' (65 + 2), and dividend
                        // = round((3 - 2) / 26) = 0, so the loop ends with "C". For index 26:
                        // modulo = 25 gives 'Z', and dividend rounds to 0. Since the index never
                        // goes past 26, every name is a single letter.
                        while (dividend > 0)
                        {
                            var modulo = (dividend - 1) % 26;
                            char letra = Convert.ToChar(65 + modulo);
                            columnName = letra + columnName;
                            dividend = Convert.ToInt32(Math.Round((dividend - modulo) / (double)26));
                        }

                        // A letter is skipped when any existing component already uses it. The
                        // comparison ignores case, so "c" in the table hides "C".
                        bool AddValue = true;
                        foreach (string item in ListOfComponents)
                        {
                            if (string.Compare(item, columnName, true) == 0)
                                AddValue = false;
                        }
                        if (AddValue)
                            excelColums.Add(columnName);

                        index++;
                    }
                    while (index < 27);  // A through Z
                }
                return excelColums;
            }
            set
            {
                // Assigning a list replaces the cache directly. The next read returns that list
                // unchanged unless NeedToReloadComponents is set.
                excelColums = value;
                OnPropertyChanged(ColumnsForComponentName);
            }
        }

        /// <summary>
        /// Builds a fresh collection holding the four comparison operators on every read.
        /// </summary>
        public ObservableCollection<string> OperatorsDetail
        {
            get
            {
                return new ObservableCollection<string>()
                {
                    "=",
                    ">",
                    "<",
                    "<>"
                };
            }
        }

        private string _GeneratedFilePath;
        public string GeneratedFilePath
        {
            get { return _GeneratedFilePath; }
            set { _GeneratedFilePath = value; }
        }

        public string SelectedComponentProperty
        {
            get { return selectedComponent; }
            set
            {
                selectedComponent = value;
                OnPropertyChanged(SelectedComponentPropertyName);
            }
        }

        public string SelectedComponentTypeProperty
        {
            get { return selectedComponentType; }
            set
            {
                selectedComponentType = value;
                OnPropertyChanged(SelectedComponentTypePropertyName);
            }
        }

        /// <summary>
        /// Rebuilt on every read from the Column value of each row in the component table. When the
        /// table is null it returns an empty collection, never null.
        /// </summary>
        public ObservableCollection<string> ListOfComponents
        {
            get
            {
                var myCollection = new ObservableCollection<string>() { };

                if (_myComponents is not null)
                    foreach (var myRow in _myComponents)
                    {
                        myCollection.Add(myRow.Column);
                    }
                return myCollection;
            }
        }

        /// <summary>
        /// True once the component table has at least one row. It builds the whole ListOfComponents
        /// collection just to count it.
        /// </summary>
        public bool IsEnabledComponentsDependency
        {
            get
            {
                bool flag = false;

                if (ListOfComponents.Count > 0)
                    flag = true;

                return flag;
            }
        }

        public string SourceComponentProperty
        {
            get { return sourceComponent; }
            set
            {
                sourceComponent = value;
                OnPropertyChanged(SourceComponentPropertyName);
            }
        }

        public string TargetComponentProperty
        {
            get { return targetComponent; }
            set
            {
                targetComponent = value;
                OnPropertyChanged(TargetComponentPropertyName);
            }
        }

        public string RelationTypeProperty
        {
            get { return relationType; }
            set
            {
                relationType = value;
                OnPropertyChanged(RelationTypePropertyName);
            }
        }

        public string PropertyComponent
        {
            get { return myPropertyComponent; }
            set
            {
                myPropertyComponent = value;
                OnPropertyChanged(PropertyComponentName);
            }
        }

        public string PropertyKey
        {
            get { return myPropertyKey; }
            set
            {
                myPropertyKey = value;
                OnPropertyChanged(PropertyKeyName);
            }
        }

        public string PropertyOperator
        {
            get { return myPropertyOperator; }
            set
            {
                myPropertyOperator = value;
                OnPropertyChanged(PropertyOperatorName);
            }
        }

        public string PropertyValue
        {
            get { return myPropertyValue; }
            set
            {
                myPropertyValue = value;
                OnPropertyChanged(PropertyValueName);
            }
        }

        /// <summary>
        /// Read-only; always returns the constant myTypeOperator.
        /// </summary>
        public string TipeOperator
        {
            get { return myTypeOperator; }
        }

        #region ICommdans
        /// <summary>
        /// The command properties are plain storage. Their setters raise no change notification, so
        /// a view binding to them picks up a value only if it is assigned before the binding reads
        /// it.
        /// </summary>
        private ICommand _LoadCommand;
        public ICommand LoadCommand
        {
            get { return _LoadCommand; }
            set { _LoadCommand = value; }
        }

        private ICommand _AddComponentCommand;
        public ICommand AddComponentCommand
        {
            get { return _AddComponentCommand; }
            set { _AddComponentCommand = value; }
        }

        private ICommand _DeleteComponentCommand;
        public ICommand DeleteComponentCommand
        {
            get { return _DeleteComponentCommand; }
            set { _DeleteComponentCommand = value; }
        }


        private ICommand _AddPropertyCommand;
        public ICommand AddPropertyCommand
        {
            get { return _AddPropertyCommand; }
            set { _AddPropertyCommand = value; }
        }

        private ICommand _DeletePropertyCommand;
        public ICommand DeletePropertyCommand
        {
            get { return _DeletePropertyCommand; }
            set { _DeletePropertyCommand = value; }
        }


        private ICommand _AddRelationCommand;
        public ICommand AddRelationCommand
        {
            get { return _AddRelationCommand; }
            set { _AddRelationCommand = value; }
        }

        private ICommand _DeleteRelationCommand;
        public ICommand DeleteRelationCommand
        {
            get { return _DeleteRelationCommand; }
            set { _DeleteRelationCommand = value; }
        }

        private ICommand _AcceptCommand;
        public ICommand AcceptCommand
        {
            get { return _AcceptCommand; }
            set { _AcceptCommand = value; }
        }

        private ICommand _CancelCommand;
        public ICommand CancelCommand
        {
            get { return _CancelCommand; }
            set { _CancelCommand = value; }
        }


        /// <summary>
        /// Creates the data model but leaves the three tables null until their setters are called.
        /// The flag starts false, and the first read of ColumnsForComponent still builds the list
        /// because the cache is null.
        /// </summary>
        public ExcelSchemaGeneratorViewModel() : base()
        {
            this.Data = new ExcelDataModel();
            this.NeedToReloadComponents = false;}
        #endregion
        #endregion
    }
}
