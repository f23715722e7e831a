/*
 * Holds the binding state for the libraries view. Three display flags choose the group box title,
 * the count label and a DevExpress filter criteria. Each flag setter raises PropertyChanged for
 * every computed property that depends on it. Commands are assigned from outside, and
 * ReevaluateCommands makes each assigned command re-query its CanExecute.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Core;
using DevExpress.Data.Filtering;
using KnowledgeManager.PL.Extensions;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.Libraries
{
    public class LibrariesViewModel : ViewModelBase
    {
        private ObservableCollection<Library> myLibraries;
        private bool _displayingLibraries;
        private bool _displayingExternalConnectors;
        private bool _displayingQualityCertificates;
        private bool _allItemsAreLibraries;

        /// <summary>
        /// Each string must match its public property name exactly, or bound controls will not
        /// update; MyFilterPropertyName maps to MyIsExternalFilter.
        /// </summary>
        private const string LibrariesPropertyName = "Libraries";
        private const string DisplayingQualityCertificatesPropertyName = "DisplayingQualityCertificates";
        private const string DisplayingLibrariesPropertyName = "DisplayingLibraries";
        private const string IMPORTED_LIBRARIES_GROUPBOXPropertyName = "IMPORTED_LIBRARIES_GROUPBOX";
        private const string LibrariesNumberLabelPropertyName = "LibrariesNumberLabel";
        private const string MyFilterPropertyName = "MyIsExternalFilter";
        private const string AllItemsAreLibrariesPropertyName = "AllItemsAreLibraries";

        private const string DisplayingExternalConnectorsPropertyName = "DisplayingExternalConnectors";

        /// <summary>
        /// The notification is raised on every set, even when the value is unchanged.
        /// </summary>
        public bool AllItemsAreLibraries
        {
            get { return _allItemsAreLibraries; }
            set
            {
                _allItemsAreLibraries = value;
                OnPropertyChanged(AllItemsAreLibrariesPropertyName);
            }
        }

        /// <summary>
        /// Also notifies the title, the label and the filter, since they are computed from the
        /// flags; NotDisplayingExternalConnectors is not notified here.
        /// </summary>
        public bool DisplayingQualityCertificates
        {
            get { return _displayingQualityCertificates; }
            set
            {
                _displayingQualityCertificates = value;
                OnPropertyChanged(DisplayingQualityCertificatesPropertyName);
                OnPropertyChanged(IMPORTED_LIBRARIES_GROUPBOXPropertyName);
                OnPropertyChanged(LibrariesNumberLabelPropertyName);
                OnPropertyChanged(MyFilterPropertyName);
            }
        }

        /// <summary>
        /// The title, label and filter getters do not read _displayingLibraries, so this flag does
        /// not change their values; its setter still tells bindings to re-read them.
        /// </summary>
        public bool DisplayingLibraries
        {
            get { return _displayingLibraries; }
            set
            {
                _displayingLibraries = value;
                OnPropertyChanged(DisplayingLibrariesPropertyName);
                OnPropertyChanged(IMPORTED_LIBRARIES_GROUPBOXPropertyName);
                OnPropertyChanged(LibrariesNumberLabelPropertyName);
                OnPropertyChanged(MyFilterPropertyName);

            }
        }

        /// <summary>
        /// Computed property; only the DisplayingExternalConnectors setter raises its notification.
        /// </summary>
        public bool NotDisplayingExternalConnectors
        {
            get { return !_displayingExternalConnectors; }
        }

        public bool DisplayingExternalConnectors
        {
            get { return _displayingExternalConnectors; }
            set
            {
                _displayingExternalConnectors = value;
                OnPropertyChanged(DisplayingExternalConnectorsPropertyName);
                OnPropertyChanged("NotDisplayingExternalConnectors");
                OnPropertyChanged(IMPORTED_LIBRARIES_GROUPBOXPropertyName);
                OnPropertyChanged(LibrariesNumberLabelPropertyName);
                OnPropertyChanged(MyFilterPropertyName);
            }
        }

        /// <summary>
        /// Precedence is external connectors, then quality certificates, then libraries. For
        /// example, with both flags true the external-connectors title is returned, and with both
        /// false the libraries title is returned.
        /// </summary>
        public string IMPORTED_LIBRARIES_GROUPBOX
        {
            get
            {
                if (_displayingExternalConnectors)
                {
                    return Properties.Resources.EXTERNAL_CONNECTORS_GROUPBOX;

                }
                if (_displayingQualityCertificates)
                {
                    return Properties.Resources.IMPORTED_QUALITYCERTIFICATES_GROUPBOX;
                }
                return Properties.Resources.IMPORTED_LIBRARIES_GROUPBOX;
            }
        }
        /// <summary>
        /// Uses the same precedence as IMPORTED_LIBRARIES_GROUPBOX, so the title and label always
        /// describe the same mode.
        /// </summary>
        public string LibrariesNumberLabel
        {
            get
            {
                if (_displayingExternalConnectors)
                {
                    return Properties.Resources.ExternalConnectorsNumberLabel;

                }
                if (_displayingQualityCertificates)
                {
                    return Properties.Resources.QualityCertificatesNumberLabel;
                }
                return Properties.Resources.LibrariesNumberLabel;
            }
        }

        /// <summary>
        /// A new criteria is built on each read: IsOslcKmConfiguration equals false AND IsExternal
        /// equals DisplayingExternalConnectors. For example, when DisplayingExternalConnectors is
        /// false, only rows with both properties false pass. The property names are plain strings,
        /// so they must match the Library member names.
        /// </summary>
        public CriteriaOperator MyIsExternalFilter
        {
            get
            {
                return CriteriaOperator.And(new BinaryOperator("IsOslcKmConfiguration", false), new BinaryOperator("IsExternal", DisplayingExternalConnectors));
            }
        }

        /// <summary>
        /// IsCM is a plain auto-property, so changes to it raise no notification.
        /// </summary>
        public bool IsCM { get; set; }

        /// <summary>
        /// Only replacing the whole collection raises a notification here; changes inside the
        /// collection rely on its own collection events.
        /// </summary>
        public ObservableCollection<Library> Libraries
        {
            get { return myLibraries; }
            set
            {
                myLibraries = value;
                OnPropertyChanged(LibrariesPropertyName);
            }
        }

        /// <summary>
        /// This command and DeleteKnowledgeInterfaceCommand notify when assigned. The auto-property
        /// commands further down do not, so assigning them after the view has read them is not seen
        /// by bindings.
        /// </summary>
        CommandBase _editExternalConnectorCommand;
        public CommandBase EditExternalConnectorCommand
        {
            get { return _editExternalConnectorCommand; }
            set
            {
                _editExternalConnectorCommand = value;
                OnPropertyChanged("EditExternalConnectorCommand");
            }
        }

        CommandBase _deleteKnowledgeInterfaceCommand;
        public CommandBase DeleteKnowledgeInterfaceCommand
        {
            get { return _deleteKnowledgeInterfaceCommand; }
            set
            {
                _deleteKnowledgeInterfaceCommand = value;
                OnPropertyChanged("DeleteKnowledgeInterfaceCommand");
            }
        }

        /// <summary>
        /// Passes Program.Ralsaren through as read-only, with no change notification.
        /// </summary>
        public bool Ralsaren { get { return Program.Ralsaren; } }

        /// <summary>
        /// Commands that were never assigned are skipped by the null-conditional calls. Call this
        /// after any state change that affects a command's CanExecute.
        /// </summary>
        public void ReevaluateCommands()
        {
            ImportLibraryFromConnectionCommand?.RaiseCanExecuteChanged();
            ImportLibraryFromFileCommand?.RaiseCanExecuteChanged();
            ReImportLibraryFromFileCommand?.RaiseCanExecuteChanged();
            ReImportQualityCertificateFromFileCommand?.RaiseCanExecuteChanged();
            AddNewExternalConnectorCommand?.RaiseCanExecuteChanged();
            EditExternalConnectorCommand?.RaiseCanExecuteChanged();
            DeleteLibraryCommand?.RaiseCanExecuteChanged();
            DeleteQualityCertificateCommand?.RaiseCanExecuteChanged();
            DeleteKnowledgeInterfaceCommand?.RaiseCanExecuteChanged();
            LoadExternalConnectorCommand?.RaiseCanExecuteChanged();
            EditOrderCommand?.RaiseCanExecuteChanged();
            RefreshCommand?.RaiseCanExecuteChanged();
            ChangeContainerKECommand?.RaiseCanExecuteChanged();
            CopyToClipboardCommand?.RaiseCanExecuteChanged();
        }

        public CommandBase ImportLibraryFromConnectionCommand { get; set; }
        public CommandBase ImportLibraryFromFileCommand { get; set; }
        public CommandBase ReImportLibraryFromFileCommand { get; set; }
        public CommandBase ReImportQualityCertificateFromFileCommand { get; set; }
        public CommandBase AddNewExternalConnectorCommand { get; set; }
        public CommandBase DeleteLibraryCommand { get; set; }
        public CommandBase DeleteQualityCertificateCommand { get; set; }
        public CommandBase LoadExternalConnectorCommand { get; set; }
        public CommandBase CopyToClipboardCommand { get; set; }
        public CommandBase RefreshCommand { get; set; }
        public CommandBase EditOrderCommand { get; set; }
        public CommandBase ChangeContainerKECommand { get; set; }
    }
}
