using System.Collections.ObjectModel;
using System.Windows.Input;
using Quarinor.Dal;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// View model of the quality project editor: the project's name and description, its connections
    /// to the requirements tools (in their order) and which tools may be added.
    /// </summary>
    public class QualityProjectConnectionWindowViewModel : Privara.Windows.MVVM.ViewModels.ValidatableViewModelBase
    {
        /// <summary>
        /// What the last test of a connection gave (kept in the connection row as an integer).
        /// </summary>
        public enum ConnectionStatus
        {
            NotTested,
            Success,
            Error,
            InternalError
        }

        private ObservableCollection<QualityProjectDataSet.QualityProjectConnectionRow> _Projects;
        private string _Window_Title;
        private string _QualityProjectName;
        private string _QualityProjectNameTitle;
        private string _Description;

        public string Window_Title
        {
            get { return _Window_Title; }
            set { _Window_Title = value; OnPropertyChanged(nameof(Window_Title)); }
        }

        public string QualityProjectName
        {
            get { return _QualityProjectName; }
            set { _QualityProjectName = value; OnPropertyChanged(nameof(QualityProjectName)); }
        }

        public string QualityProjectNameTitle
        {
            get { return _QualityProjectNameTitle; }
            set { _QualityProjectNameTitle = value; OnPropertyChanged(nameof(QualityProjectNameTitle)); }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; OnPropertyChanged(nameof(Description)); }
        }

        public ObservableCollection<QualityProjectDataSet.QualityProjectConnectionRow> Projects
        {
            get { return _Projects; }
            set { _Projects = value; OnPropertyChanged(nameof(Projects)); }
        }

        public bool IsDOORSInstalled { get; set; }

        public bool IsExcelInstalled { get; set; }

        public bool IsIntegrityAvailable { get; set; }

        public bool IsIrqaFaceInstalled { get; set; }

        public bool IsOslcKmInstalled { get; set; }

        public bool IsOslcRmInstalled { get; set; }

        public bool IsReqIFInstalled { get; set; }

        public bool IsReqtifyInstalled { get; set; }

        public ICommand ActivateDeactivateCommand { get; set; }

        public ICommand AddNewRMSConnectionCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        public ICommand DeleteAllRMSConnectionCommand { get; set; }

        public ICommand DeleteRMSConnectionCommand { get; set; }

        public ICommand EditActiveBlocksCommand { get; set; }

        public ICommand EditRMSConnectionCommand { get; set; }

        public ICommand MoveDownCommand { get; set; }

        public ICommand MoveUpCommand { get; set; }

        public ICommand OkCommand { get; set; }

        public ICommand TestConnectionsCommand { get; set; }

        /// <summary>
        /// The error of the project's connections: a quality project needs at least one.
        /// </summary>
        public string ValidateProjects()
        {
            return Projects == null || Projects.Count == 0 ? "A quality project needs at least one connection." : string.Empty;
        }

        protected override string OnValidateField(string fieldName)
        {
            if (fieldName == nameof(QualityProjectName) && string.IsNullOrWhiteSpace(QualityProjectName))
            {
                return "The quality project needs a name.";
            }
            return string.Empty;
        }
    }
}
