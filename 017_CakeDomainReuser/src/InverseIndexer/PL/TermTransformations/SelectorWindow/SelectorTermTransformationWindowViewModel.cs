/*
 * The view model bound by the selector dialog: it holds the artifact list, the current selection,
 * the app value and five commands. Each setter stores its value and raises a change notification
 * through ViewModelBase.OnPropertyChanged using the name constants below. The commands are
 * assigned by the window's Init, not by this class, so they are null until Init runs.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using System.Collections.ObjectModel;
using System.Windows.Media;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Core.Enums;

namespace Cake.DomainReuser.InverseIndexer.PL.TermTransformations.SelectorWindow
{
    public class SelectorTermTransformationWindowViewModel : ViewModelBase
    {
        private RQSApp _app;

        private ObservableCollection<Artifact> _TermsTransformation;
        private Artifact _SelectedTermsTransformation;
        private CommandBase _AcceptCommand;
        private CommandBase _SearchCommand;
        private CommandBase _CopyToClipboardCommand;
        private CommandBase _ExportToExcelCommand;
        private CommandBase _RefreshCommand;

        /// <summary>
        /// There is no backing field: each read calls WindowExtension.GetCurrentExeIconForWPF, so
        /// raising this name's change makes bindings fetch the icon again.
        /// </summary>
        public ImageSource Icon
        {
            get { return WindowExtension.GetCurrentExeIconForWPF(); }
        }

        public RQSApp App
        {
            get
            {
                return _app;
            }
            // Notifies under IconPropertyName rather than AppPropertyName, so bindings that depend
            // on Icon are the ones refreshed.
            set
            {
                _app = value;
                OnPropertyChanged(IconPropertyName);
            }
        }

        public ObservableCollection<Artifact> TermsTransformation
        {
            get
            {
                return _TermsTransformation;
            }
            // Replacing the whole collection raises this notification; adding to or clearing the
            // existing collection is reported by the ObservableCollection itself.
            set
            {
                _TermsTransformation = value;
                OnPropertyChanged(TermsTransformationPropertyName);
            }
        }

        public Artifact SelectedTermsTransformation
        {
            get
            {
                return _SelectedTermsTransformation;
            }
            // HasContentSelected is derived from this value, so both names are raised. For
            // example, setting null makes HasContentSelected false and tells its bindings so.
            set
            {
                _SelectedTermsTransformation = value;
                OnPropertyChanged(SelectedTermsTransformationPropertyName);
                OnPropertyChanged(HasContentSelectedPropertyName);
            }
        }

        /// <summary>
        /// Has no setter or field; it is re-read whenever SelectedTermsTransformation's setter
        /// raises its name.
        /// </summary>
        public bool HasContentSelected
        {
            get
            {
                return SelectedTermsTransformation != null;
            }
        }

        /// <summary>
        /// Each command setter raises its own name, which lets the bindings pick up the command
        /// that the window's Init assigns after the view is built.
        /// </summary>
        public CommandBase AcceptCommand
        {
            get
            {
                return _AcceptCommand;
            }
            set
            {
                _AcceptCommand = value;
                OnPropertyChanged(AcceptCommandPropertyName);
            }
        }

        public CommandBase SearchCommand
        {
            get
            {
                return _SearchCommand;
            }
            set
            {
                _SearchCommand = value;
                OnPropertyChanged(SearchCommandPropertyName);
            }
        }

        public CommandBase CopyToClipboardCommand
        {
            get
            {
                return _CopyToClipboardCommand;
            }
            set
            {
                _CopyToClipboardCommand = value;
                OnPropertyChanged(CopyToClipboardCommandPropertyName);
            }
        }

        public CommandBase ExportToExcelCommand
        {
            get
            {
                return _ExportToExcelCommand;
            }
            set
            {
                _ExportToExcelCommand = value;
                OnPropertyChanged(ExportToExcelCommandPropertyName);
            }
        }

        public CommandBase RefreshCommand
        {
            get
            {
                return _RefreshCommand;
            }
            set
            {
                _RefreshCommand = value;
                OnPropertyChanged(RefreshCommandPropertyName);
            }
        }

        #region Constructors

        public SelectorTermTransformationWindowViewModel()
        {
        }

        #endregion

        #region Property Names

        /// <summary>
        /// These strings must match the property names exactly, because WPF bindings match change
        /// notifications by name; a mismatch silently stops updates for that property.
        /// </summary>
        private const string AppPropertyName = "App";
        private const string IconPropertyName = "Icon";
        private const string TermsTransformationPropertyName = "TermsTransformation";
        private const string SelectedTermsTransformationPropertyName = "SelectedTermsTransformation";
        private const string HasContentSelectedPropertyName = "HasContentSelected";
        private const string AcceptCommandPropertyName = "AcceptCommand";
        private const string SearchCommandPropertyName = "SearchCommand";
        private const string CopyToClipboardCommandPropertyName = "CopyToClipboardCommand";
        private const string ExportToExcelCommandPropertyName = "ExportToExcelCommand";
        private const string RefreshCommandPropertyName = "RefreshCommand";


        #endregion

    }
}
