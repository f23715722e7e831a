/*
 * Holds the bindable state of an artifacts data grid: the data store, the selected row and
 * artifact, the result table, a few scalar values, and a set of command slots. None of it has
 * logic of its own. Each property is a backing field, a public getter and a setter that stores the
 * value and then raises PropertyChanged with a name string, so bound controls re-read it. Commands
 * are not created here: they stay null until outside code assigns them through their public
 * setters, and any binding to a command that is still null gets nothing to execute. Every setter
 * raises its notification unconditionally except SelectionChanged's, which first checks that the
 * value differs.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts
{
    /// <summary>
    /// Exposes plain data and command slots to the view; OnPropertyChanged comes from ViewModelBase
    /// and is fed by the name constants declared next to each property.
    /// </summary>
    public class ArtifactsDataGridViewModel : ViewModelBase
    {
        #region Selected artifact row

        /// <summary>
        /// Starts as null, so the grid has no selected row until something assigns one; the setter
        /// notifies even when the same row is assigned again.
        /// </summary>
        private ArtifactDataSet.ArtifactsRow _selectedArtifactRow = null;
        /// <summary>
        /// The string, not the constant's identifier, is what bindings match, so it must equal the
        /// property name exactly or the view will not refresh.
        /// </summary>
        private static string SelectedArtifactRowPropertyName = "SelectedArtifactRow";
        public ArtifactDataSet.ArtifactsRow SelectedArtifactRow
        {
            get { return _selectedArtifactRow; }
            set
            {
                _selectedArtifactRow = value;
                OnPropertyChanged(SelectedArtifactRowPropertyName);

            }
        }


        #endregion

        #region DataStore

        /// <summary>
        /// Shared store handed in from outside; reassigning it notifies the view but does not
        /// reload the results table, which is a separate property.
        /// </summary>
        private DataStore _dataStore;
        private static string DataStorePropertyName = "DataStore";
        public DataStore DataStore
        {
            get { return _dataStore; }
            set { _dataStore = value; OnPropertyChanged(DataStorePropertyName); }
        }

        #endregion DataStore

        #region Artifact selected

        /// <summary>
        /// Kept apart from SelectedArtifactRow: nothing in this class syncs the two, so setting one
        /// leaves the other unchanged.
        /// </summary>
        private Artifact _artifactSelected = null;
        private static string ArtifactSelectedName = "ArtifactSelected";
        public Artifact ArtifactSelected
        {
            get { return _artifactSelected; }
            set
            {
                _artifactSelected = value;
                OnPropertyChanged(ArtifactSelectedName);
            }
        }

        #endregion

        #region Artifact code selected

        /// <summary>
        /// Defaults to 0 until a selection assigns a code.
        /// </summary>
        private int _artifactCodeSelected;
        private static string ArtifactCodeSelectedName = "ArtifactCodeSelected";
        public int ArtifactCodeSelected
        {
            get { return _artifactCodeSelected; }
            set
            {
                _artifactCodeSelected = value;
                OnPropertyChanged(ArtifactCodeSelectedName);
            }
        }

        #endregion

        #region ArtifactResultsDataTable

        /// <summary>
        /// Replacing the whole table raises this notification; adding or removing rows inside the
        /// same table does not go through this setter at all.
        /// </summary>
        private ArtifactDataSet.ArtifactsDataTable _artifactsDataTable;
        private static string ArtifactResultsDataTableName = "ArtifactResultsDataTable";
        public ArtifactDataSet.ArtifactsDataTable ArtifactResultsDataTable
        {
            get { return _artifactsDataTable; }
            set
            {
                _artifactsDataTable = value;
                OnPropertyChanged(ArtifactResultsDataTableName);

            }
        }


        #endregion

        #region Search command

        /// <summary>
        /// Its name string is declared before the field, unlike the command regions further down;
        /// declaration order has no effect on lookup.
        /// </summary>
        private static string SearchCommandName = "SearchCommand";
        private Privara.Windows.MVVM.Commands.CommandBase _SearchCommand;
        public Privara.Windows.MVVM.Commands.CommandBase SearchCommand
        {
            get { return _SearchCommand; }
            set
            {
                _SearchCommand = value;
                OnPropertyChanged(SearchCommandName);
            }
        }


        #endregion

        #region IdArtifact

        /// <summary>
        /// Explicitly initialised to 0, which is also the int default.
        /// </summary>
        private int _idArtifact = 0;
        private static string IdArtifactPropertyName = "IdArtifact";
        public int IdArtifact
        {
            get { return _idArtifact; }
            set { _idArtifact = value; OnPropertyChanged(IdArtifactPropertyName); }
        }

        #endregion

        #region ArtifactsNumberLabel

        private int _artifactsNumberLabel;
        /// <summary>
        /// The identifier is spelled with an extra "t", but the string value "ArtifactsNumberLabel"
        /// matches the property, and only that value reaches the binding.
        /// </summary>
        private static string ArtifactsNumberLabeltPropertyName = "ArtifactsNumberLabel";
        /// <summary>
        /// Holds an int despite the Label suffix, so any text shown for it comes from the binding,
        /// not from here.
        /// </summary>
        public int ArtifactsNumberLabel
        {
            get { return _artifactsNumberLabel; }
            set
            {
                _artifactsNumberLabel = value;
                OnPropertyChanged(ArtifactsNumberLabeltPropertyName);
            }
        }


        #endregion

        #region ViewArtifactDetailCommand

        /// <summary>
        /// Each command region from here on follows the same shape: field, property, then a const
        /// name string placed after the property.
        /// </summary>
        private Privara.Windows.MVVM.Commands.CommandBase _viewArtifactDetailCommand;

        public Privara.Windows.MVVM.Commands.CommandBase ViewArtifactDetailCommand
        {
            get { return _viewArtifactDetailCommand; }
            set
            {
                _viewArtifactDetailCommand = value;
                OnPropertyChanged(ViewArtifactDetailCommandPropertyName);
            }
        }
        /// <summary>
        /// A const rather than a static string here; both give the same notification name.
        /// </summary>
        private const string ViewArtifactDetailCommandPropertyName = "ViewArtifactDetailCommand";

        #endregion

        #region DeleteArtifactCommand

        /// <summary>
        /// Null until assigned from outside, like the other command slots.
        /// </summary>
        private Privara.Windows.MVVM.Commands.CommandBase _deleteArtifactCommand;

        public Privara.Windows.MVVM.Commands.CommandBase DeleteArtifactCommand
        {
            get { return _deleteArtifactCommand; }
            set
            {
                _deleteArtifactCommand = value;
                OnPropertyChanged(DeleteArtifactCommandPropertyName);
            }
        }
        private const string DeleteArtifactCommandPropertyName = "DeleteArtifactCommand";

        #endregion

        #region MouseDoubleClickOnCommand

        /// <summary>
        /// The region title says MouseDoubleClickOnCommand, but the property and its name string
        /// are MouseDoubleClickCommand, and that is what bindings must use.
        /// </summary>
        private Privara.Windows.MVVM.Commands.CommandBase _mouseDoubleClickCommand;

        public Privara.Windows.MVVM.Commands.CommandBase MouseDoubleClickCommand
        {
            get { return _mouseDoubleClickCommand; }
            set
            {
                _mouseDoubleClickCommand = value;
                OnPropertyChanged(MouseDoubleClickCommandPropertyName);
            }
        }
        private const string MouseDoubleClickCommandPropertyName = "MouseDoubleClickCommand";

        #endregion

        #region SelectAllRowsCommand

        /// <summary>
        /// The select-all, unselect-all and invert-selection commands below are three independent
        /// slots; assigning one does not set or clear the others.
        /// </summary>
        private Privara.Windows.MVVM.Commands.CommandBase _selectAllRowsCommand;

        public Privara.Windows.MVVM.Commands.CommandBase SelectAllRowsCommand
        {
            get { return _selectAllRowsCommand; }
            set
            {
                _selectAllRowsCommand = value;
                OnPropertyChanged(SelectAllRowsCommandPropertyName);
            }
        }
        private const string SelectAllRowsCommandPropertyName = "SelectAllRowsCommand";

        #endregion

        #region UnselectAllRowsCommand

        private Privara.Windows.MVVM.Commands.CommandBase _unselectAllRowsCommand;

        public Privara.Windows.MVVM.Commands.CommandBase UnselectAllRowsCommand
        {
            get { return _unselectAllRowsCommand; }
            set
            {
                _unselectAllRowsCommand = value;
                OnPropertyChanged(UnselectAllRowsCommandPropertyName);
            }
        }
        private const string UnselectAllRowsCommandPropertyName = "UnselectAllRowsCommand";

        #endregion

        #region InvertSelectionCommand

        private Privara.Windows.MVVM.Commands.CommandBase _invertSelectionCommand;

        public Privara.Windows.MVVM.Commands.CommandBase InvertSelectionCommand
        {
            get { return _invertSelectionCommand; }
            set
            {
                _invertSelectionCommand = value;
                OnPropertyChanged(InvertSelectionCommandPropertyName);
            }
        }
        private const string InvertSelectionCommandPropertyName = "InvertSelectionCommand";

        #endregion

        #region CopyToClipboardCommand

        /// <summary>
        /// The property only stores the command; copying happens inside whatever command is
        /// assigned.
        /// </summary>
        private Privara.Windows.MVVM.Commands.CommandBase _copyToClipboardCommand;

        public Privara.Windows.MVVM.Commands.CommandBase CopyToClipboardCommand
        {
            get { return _copyToClipboardCommand; }
            set
            {
                _copyToClipboardCommand = value;
                OnPropertyChanged(CopyToClipboardCommandPropertyName);
            }
        }
        private const string CopyToClipboardCommandPropertyName = "CopyToClipboardCommand";

        #endregion

        #region ExportToExcelCommand

        /// <summary>
        /// As with the clipboard slot, the export itself lives in the assigned command.
        /// </summary>
        private Privara.Windows.MVVM.Commands.CommandBase _exportToExcelCommand;

        public Privara.Windows.MVVM.Commands.CommandBase ExportToExcelCommand
        {
            get { return _exportToExcelCommand; }
            set
            {
                _exportToExcelCommand = value;
                OnPropertyChanged(ExportToExcelCommandPropertyName);
            }
        }
        private const string ExportToExcelCommandPropertyName = "ExportToExcelCommand";

        #endregion

        #region RefreshCommand

        /// <summary>
        /// A refresh command assigned here is separate from ArtifactResultsDataTable; it refreshes
        /// the table only if the assigned command does so.
        /// </summary>
        private Privara.Windows.MVVM.Commands.CommandBase _refreshCommand;

        public Privara.Windows.MVVM.Commands.CommandBase RefreshCommand
        {
            get { return _refreshCommand; }
            set
            {
                _refreshCommand = value;
                OnPropertyChanged(RefreshCommandPropertyName);
            }
        }
        private const string RefreshCommandPropertyName = "RefreshCommand";

        #endregion

        #region SelectionChanged
        /// <summary>
        /// Its field name has no underscore prefix, unlike the others in this class; it behaves the
        /// same.
        /// </summary>
        private Privara.Windows.MVVM.Commands.CommandBase selectionChanged;
        public Privara.Windows.MVVM.Commands.CommandBase SelectionChanged
        {
            get { return selectionChanged; }
            set
            {
                // The only setter in this class that skips the notification when the same value is
                // assigned again.
                if (selectionChanged != value)
                {
                    selectionChanged = value;
                    OnPropertyChanged(SelectionChangedPropertyName);
                }
            }
        }
        private const string SelectionChangedPropertyName = "SelectionChanged";

        #endregion

        #region ExecuteTemplateGeneration
        /// <summary>
        /// The field drops the Command suffix, but notifications must use the property name.
        /// </summary>
        private Privara.Windows.MVVM.Commands.CommandBase _ExecuteTemplateGeneration;
        public Privara.Windows.MVVM.Commands.CommandBase ExecuteTemplateGenerationCommand
        {
            get { return _ExecuteTemplateGeneration; }
            set
            {


                _ExecuteTemplateGeneration = value;
                OnPropertyChanged(ExecuteTemplateGenerationPropertyName);
            }
        }
        /// <summary>
        /// Holds "ExecuteTemplateGenerationCommand", the property's name rather than the field's,
        /// which is what a binding on this property listens for.
        /// </summary>
        private const string ExecuteTemplateGenerationPropertyName = "ExecuteTemplateGenerationCommand";
        #endregion

        #region ManageTemplateGeneration
        private Privara.Windows.MVVM.Commands.CommandBase _ManageTemplateGeneration;
        public Privara.Windows.MVVM.Commands.CommandBase ManageTemplateGenerationCommand
        {
            get { return _ManageTemplateGeneration; }
            set
            {


                _ManageTemplateGeneration = value;
                OnPropertyChanged(ManageTemplateGenerationPropertyName);
            }
        }
        /// <summary>
        /// Like the execute variant above, this string uses the property name, including the
        /// Command suffix.
        /// </summary>
        private const string ManageTemplateGenerationPropertyName = "ManageTemplateGenerationCommand";
        #endregion

        #region ViewArtifactVersions

        private Privara.Windows.MVVM.Commands.CommandBase _ViewArtifactVersions;

        public Privara.Windows.MVVM.Commands.CommandBase ViewArtifactVersions
        {
            get { return _ViewArtifactVersions; }
            set
            {
                _ViewArtifactVersions = value;
                OnPropertyChanged(ViewArtifactVersionsPropertyName);
            }
        }

        /// <summary>
        /// This property has no Command suffix, so its name string has none either.
        /// </summary>
        private const string ViewArtifactVersionsPropertyName = "ViewArtifactVersions";

        #endregion

        #region Create new Artifact version

        private Privara.Windows.MVVM.Commands.CommandBase _CreateNewArtifactversion;

        public Privara.Windows.MVVM.Commands.CommandBase CreateNewArtifactversion
        {
            get { return _CreateNewArtifactversion; }
            set
            {
                _CreateNewArtifactversion = value;
                OnPropertyChanged(CreateNewArtifactversionPropertyName);
            }
        }

        /// <summary>
        /// Keeps the lower-case "v" of CreateNewArtifactversion, since the string must match the
        /// property name character for character.
        /// </summary>
        private const string CreateNewArtifactversionPropertyName = "CreateNewArtifactversion";

        #endregion
    }

}
