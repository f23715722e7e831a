/*
 * Keeps the editable rows of an artifact-type configuration grid, a generated file path and the
 * commands that the grid and the window buttons bind to. Rows come in from an
 * ArtifactTypeConfigurationDataTable through ReloadCollection, can be changed in place by
 * UpdateRow, and are copied back out into a new table by CreateTableFromCollectionOfRows.
 * RefreshTable re-adds the same rows so that the grid redraws them. This class creates none of the
 * commands: each one stays null until its setter assigns it, and every setter raises
 * PropertyChanged so that a binding made earlier picks up the new value. Every method below works
 * on whatever collection the ConfigurationSource field holds at the time of the call.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Cake.Utilities;
using static Cake.Utilities.SRLConfiguration;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.RepositoryConnectionManager
{
    public class SrlContentConfigurationWindowModel : ViewModelBase
    {
        #region Private Instances
        /// <summary>
        /// Backing list for the grid. The constructor creates it, and ReloadCollection and
        /// RefreshTable fill it in place instead of replacing it. A view bound to this instance
        /// therefore follows the Clear and Add notifications of the ObservableCollection.
        /// </summary>
        private ObservableCollection<ArtifactTypeConfigurationRow> _configurationSource;
        /// <summary>
        /// OnPropertyChanged receives these strings as they are. Each one must equal its public
        /// property name exactly, or bound views will not refresh when the property changes.
        /// </summary>
        private const string ConfigurationSourceName = "ConfigurationSource";

        /// <summary>
        /// Only the GeneratedFilePath property reads and writes this field. Nothing in this class
        /// sets it on its own.
        /// </summary>
        private string _generatedFilePath;
        private const string GeneratedFilePathName = "GeneratedFilePath";

        //Indexable Column
        private DelegateCommand<bool> _indexableAllChangedCommand;
        /// <summary>
        /// Most grid columns have two commands that take a bool: one named for the whole column
        /// (All... or the bare column name) and one named Detail... for a single row.
        /// </summary>
        private const string IndexableAllChangedCommandPropertyName = "IndexableAllChangedCommand";
        private DelegateCommand<bool> _detailIndexableChangedCommand;
        private const string DetailIndexableChangedCommandPropertyName = "DetailIndexableChangedCommand";

        //Artifact Column
        private DelegateCommand<bool> _artifactAllChangedCommand;
        private const string ArtifactAllChangedCommandPropertyName = "ArtifactAllChangedCommand";
        private DelegateCommand<bool> _detailArtifactAllChangedCommand;
        private const string DetailArtifactAllChangedCommandPropertyName = "DetailArtifactAllChangedCommand";

        //Quality Unit Column
        private DelegateCommand<bool> _allQualityUnitChangedCommand;
        private const string AllQualityUnitChangedCommandPropertyName = "AllQualityUnitChangedCommand";
        private DelegateCommand<bool> _detailQualityUnitChangedCommand;
        private const string DetailQualityUnitChangedCommandPropertyName = "DetailQualityUnitChangedCommand";

        //Textual Source Column
        private DelegateCommand<bool> _isRequirementChangedCommand;
        private const string IsRequirementChangedCommandPropertyName = "IsRequirementChangedCommand";
        private DelegateCommand<bool> _detailIsRequirementChangedCommand;
        private const string DetailIsRequirementChangedCommandPropertyName = "DetailIsRequirementChangedCommand";

        //Try Parsing Relationship(s) Column
        private DelegateCommand<bool> _allRshpChangedCommand;
        private const string AllRshpChangedCommandPropertyName = "AllRshpChangedCommand";
        private DelegateCommand<bool> _detailRshpChangedCommand;
        private const string DetailRshpChangedCommandPropertyName = "DetailRshpChangedCommand";

        //IncludeSubContentAsFlat Column
        private DelegateCommand<bool> _allIncludeSubContentAsFlatChangedCommand;
        private const string AllIncludeSubContentAsFlatChangedCommandPropertyName = "AllIncludeSubContentAsFlatChangedCommand";
        private DelegateCommand<bool> _detailIncludeSubContentAsFlatChangedCommand;

        /// <summary>
        /// The constant's name leaves out "Command", but its value matches the property
        /// DetailIncludeSubContentAsFlatChangedCommand, and the value is what bindings see.
        /// </summary>
        private const string DetailIncludeSubContentAsFlatChangedPropertyName = "DetailIncludeSubContentAsFlatChangedCommand";

        //Try Parsing Property(ies) Column
        private DelegateCommand<bool> _allPropertyChangedCommand;
        private const string AllPropertyChangedCommandPropertyName = "AllPropertyChangedCommand";
        private DelegateCommand<bool> _detailPropertyChangedCommand;
        private const string DetailPropertyChangedCommandPropertyName = "DetailPropertyChangedCommand";

        /// <summary>
        /// The window-level buttons use plain ICommand properties rather than
        /// DelegateCommand&lt;bool&gt;, so their parameter type is left to whoever assigns them.
        /// </summary>
        private ICommand _okCommand;
        private const string OkCommandPropertyName = "OkCommand";
        private ICommand _cancelCommand;
        private const string CancelCommandPropertyName = "CancelCommand";
        private ICommand _selectAllCommand;
        private const string SelectAllCommandPropertyName = "SelectAllCommand";
        private ICommand _unselectAllCommand;
        private const string UnselectAllCommandPropertyName = "UnselectAllCommand";
        private ICommand _exportConfigurationCommand;
        private const string ExportConfigurationCommandPropertyName = "ExportConfigurationCommand";
        #endregion
        #region Public Instances
        /// <summary>
        /// The collection is created here, so ReloadCollection, UpdateRow and RefreshTable never
        /// start from a null field unless the ConfigurationSource setter later stores null.
        /// </summary>
        public SrlContentConfigurationWindowModel()
        {
            _configurationSource = new ObservableCollection<ArtifactTypeConfigurationRow>();
        }

        /// <summary>
        /// The setter swaps the reference itself. After a swap, the methods below read and change
        /// the newly assigned collection, not the old one.
        /// </summary>
        public ObservableCollection<ArtifactTypeConfigurationRow> ConfigurationSource
        {
            get { return _configurationSource; }
            set
            {
                _configurationSource = value;
                OnPropertyChanged(ConfigurationSourceName);
            }
        }
        public string GeneratedFilePath
        {
            get { return _generatedFilePath; }
            set
            {
                _generatedFilePath = value;
                OnPropertyChanged(GeneratedFilePathName);
            }
        }

        /// <summary>
        /// A null table is ignored and the current rows stay. Otherwise the list is cleared and the
        /// table's own row objects are added by reference, so an edit made through the grid changes
        /// those rows inside the passed table.
        /// </summary>
        internal void ReloadCollection(ArtifactTypeConfigurationDataTable table)
        {
            if (table != null)
            {
                _configurationSource.Clear();
                foreach (var item in table.Rows)
                {
                    _configurationSource.Add((ArtifactTypeConfigurationRow)item);
                }
                // The Clear and Add calls already raise CollectionChanged. This call also notifies
                // listeners of the ConfigurationSource property as a whole.
                OnPropertyChanged(ConfigurationSourceName);
            }
        }

        /// <summary>
        /// Finds the first row whose ArtifactType equals dr.ArtifactType ignoring case, so
        /// "Requirement" matches "REQUIREMENT". It copies only AsArtifact, Indexable and
        /// QualityUnit, and every other column of that row keeps its value. With no match, or with
        /// a null dr beyond the check, no row changes, though a non-null dr still raises
        /// PropertyChanged.
        /// </summary>
        internal void UpdateRow(ArtifactTypeConfigurationRow dr)
        {
            if (dr != null)
            {
                foreach (var d in _configurationSource)
                {
                    if (string.Compare(dr.ArtifactType, d.ArtifactType, true) == 0)
                    {
                        d.AsArtifact = dr.AsArtifact;
                        d.Indexable = dr.Indexable;
                        d.QualityUnit = dr.QualityUnit;
                        // The loop stops at the first match, so if two rows differ only in case,
                        // only the earlier one is updated.
                        break;
                    }
                }
                OnPropertyChanged(ConfigurationSourceName);
            }
        }
        /// <summary>
        /// Rebuilds the collection so that the bound grid refreshes its rows
        /// </summary>
        internal void RefreshTable()
        {
            // A null or empty collection skips the rebuild, but PropertyChanged is still raised
            // below.
            if (_configurationSource?.Count > 0)
            {
                // The rows are snapshotted before Clear. Without the copy, clearing would drop
                // every row and nothing would remain to add back.
                var list = _configurationSource.ToList();
                _configurationSource.Clear();
                foreach (var s in list)
                {
                    _configurationSource.Add(s);
                }
                // Clearing only drops the temporary list's references. The rows themselves are
                // back in the collection.
                list.Clear();
            }
            OnPropertyChanged(ConfigurationSourceName);
        }
        /// <summary>
        /// Builds a new table with new rows, so the result does not share row objects with the
        /// grid, and later grid edits do not reach it. An empty or null collection yields an empty
        /// table.
        /// </summary>
        internal ArtifactTypeConfigurationDataTable CreateTableFromCollectionOfRows()
        {
            var result = new ArtifactTypeConfigurationDataTable();
            // A single variable is reused, but every pass of the loop assigns a new row to it.
            ArtifactTypeConfigurationRow newRow;
            if (_configurationSource?.Count > 0)
            {
                foreach (var dr in _configurationSource)
                {
                    newRow = result.NewArtifactTypeConfigurationRow();
                    // ArtifactType is copied without a null check.
                    newRow.ArtifactType = dr.ArtifactType;
                    // Each remaining column is copied only when the source value is not null, so a
                    // null column stays unset in the copy. For example, a row with Indexable true
                    // and QualityUnit null becomes a new row with Indexable true and QualityUnit
                    // left unassigned.
                    if (!dr.IsIndexableNull()) newRow.Indexable = dr.Indexable;
                    // AsArtifact is guarded by its own null check, so it is copied only when
                    // AsArtifact is set.
                    if (!dr.IsNull("AsArtifact")) newRow.AsArtifact = dr.AsArtifact;
                    if (!dr.IsQualityUnitNull()) newRow.QualityUnit = dr.QualityUnit;
                    if (!dr.IsParseMetaPropertiesNull()) newRow.ParseMetaProperties = dr.ParseMetaProperties;
                    if (!dr.IsIsTextualNull()) newRow.IsTextual = dr.IsTextual;
                    if (!dr.IsParseRshpsNull()) newRow.ParseRshps = dr.ParseRshps;
                    if (!dr.IsIncludeSubContentAsFlatNull()) newRow.IncludeSubContentAsFlat = dr.IncludeSubContentAsFlat;
                    
                    result.AddArtifactTypeConfigurationRow(newRow);
                }
            }
            return result;
        }
        /// <summary>
        /// Each command property follows the same pattern: a plain getter, and a setter that stores
        /// the value and raises PropertyChanged under the matching constant name.
        /// </summary>
        public DelegateCommand<bool> IndexableAllChangedCommand
        {
            get { return _indexableAllChangedCommand; }
            set
            {
                _indexableAllChangedCommand = value;
                OnPropertyChanged(IndexableAllChangedCommandPropertyName);
            }
        }

        public DelegateCommand<bool> DetailIndexableChangedCommand
        {
            get { return _detailIndexableChangedCommand; }
            set
            {
                _detailIndexableChangedCommand = value;
                OnPropertyChanged(DetailIndexableChangedCommandPropertyName);
            }
        }

        public DelegateCommand<bool> ArtifactAllChangedCommand
        {
            get { return _artifactAllChangedCommand; }
            set
            {
                _artifactAllChangedCommand = value;
                OnPropertyChanged(ArtifactAllChangedCommandPropertyName);
            }
        }

        public DelegateCommand<bool> DetailArtifactAllChangedCommand
        {
            get { return _detailArtifactAllChangedCommand; }
            set
            {
                _detailArtifactAllChangedCommand = value;
                OnPropertyChanged(DetailArtifactAllChangedCommandPropertyName);
            }
        }

        public DelegateCommand<bool> AllQualityUnitChangedCommand
        {
            get { return _allQualityUnitChangedCommand; }
            set
            {
                _allQualityUnitChangedCommand = value;
                OnPropertyChanged(AllQualityUnitChangedCommandPropertyName);
            }
        }

        public DelegateCommand<bool> DetailQualityUnitChangedCommand
        {
            get { return _detailQualityUnitChangedCommand; }
            set
            {
                _detailQualityUnitChangedCommand = value;
                OnPropertyChanged(DetailQualityUnitChangedCommandPropertyName);
            }
        }

        public DelegateCommand<bool> IsRequirementChangedCommand
        {
            get { return _isRequirementChangedCommand; }
            set
            {
                _isRequirementChangedCommand = value;
                OnPropertyChanged(IsRequirementChangedCommandPropertyName);
            }
        }

        public DelegateCommand<bool> DetailIsRequirementChangedCommand
        {
            get { return _detailIsRequirementChangedCommand; }
            set
            {
                _detailIsRequirementChangedCommand = value;
                OnPropertyChanged(DetailIsRequirementChangedCommandPropertyName);
            }
        }

        public DelegateCommand<bool> AllRshpChangedCommand
        {
            get { return _allRshpChangedCommand; }
            set
            {
                _allRshpChangedCommand = value;
                OnPropertyChanged(AllRshpChangedCommandPropertyName);
            }
        }

        public DelegateCommand<bool> DetailRshpChangedCommand
        {
            get { return _detailRshpChangedCommand; }
            set
            {
                _detailRshpChangedCommand = value;
                OnPropertyChanged(DetailRshpChangedCommandPropertyName);
            }
        }
        public DelegateCommand<bool> AllIncludeSubContentAsFlatChangedCommand
        {
            get { return _allIncludeSubContentAsFlatChangedCommand; }
            set
            {
                _allIncludeSubContentAsFlatChangedCommand = value;
                OnPropertyChanged(AllIncludeSubContentAsFlatChangedCommandPropertyName);
            }
        }
        /// <summary>
        /// The setter raises PropertyChanged with DetailIncludeSubContentAsFlatChangedPropertyName.
        /// That constant's value carries the "Command" suffix, so bindings to this property are
        /// notified.
        /// </summary>
        public DelegateCommand<bool> DetailIncludeSubContentAsFlatChangedCommand
        {
            get { return _detailIncludeSubContentAsFlatChangedCommand; }
            set
            {
                _detailIncludeSubContentAsFlatChangedCommand = value;
                OnPropertyChanged(DetailIncludeSubContentAsFlatChangedPropertyName);
            }
        }
        public DelegateCommand<bool> AllPropertyChangedCommand
        {
            get { return _allPropertyChangedCommand; }
            set
            {
                _allPropertyChangedCommand = value;
                OnPropertyChanged(AllPropertyChangedCommandPropertyName);
            }
        }

        public DelegateCommand<bool> DetailPropertyChangedCommand
        {
            get { return _detailPropertyChangedCommand; }
            set
            {
                _detailPropertyChangedCommand = value;
                OnPropertyChanged(DetailPropertyChangedCommandPropertyName);
            }
        }
        /// <summary>
        /// The window's buttons bind to OkCommand, CancelCommand, SelectAllCommand,
        /// UnselectAllCommand and ExportConfigurationCommand. All five stay null until assigned
        /// from outside this class.
        /// </summary>
        public ICommand OkCommand
        {
            get { return _okCommand; }
            set
            {
                _okCommand = value;
                OnPropertyChanged(OkCommandPropertyName);
            }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
            set
            {
                _cancelCommand = value;
                OnPropertyChanged(CancelCommandPropertyName);
            }
        }

        public ICommand SelectAllCommand
        {
            get { return _selectAllCommand; }
            set
            {
                _selectAllCommand = value;
                OnPropertyChanged(SelectAllCommandPropertyName);
            }
        }

        public ICommand UnselectAllCommand
        {
            get { return _unselectAllCommand; }
            set
            {
                _unselectAllCommand = value;
                OnPropertyChanged(UnselectAllCommandPropertyName);
            }
        }

        public ICommand ExportConfigurationCommand
        {
            get { return _exportConfigurationCommand; }
            set
            {
                _exportConfigurationCommand = value;
                OnPropertyChanged(ExportConfigurationCommandPropertyName);
            }
        }
        #endregion
    }
}
