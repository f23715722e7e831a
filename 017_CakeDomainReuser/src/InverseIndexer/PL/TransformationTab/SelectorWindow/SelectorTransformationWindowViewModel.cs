/*
 * A WPF view model that exposes an application object, a collection of Artifact items, the
 * selected item and five commands as bindable properties, raising a property-changed notification
 * from each setter. Selection drives the derived HasContentSelected flag, so the view can enable
 * controls only when an item is chosen. The commands hold no logic here and are assigned from
 * outside through their setters.
 */
using System.Collections.ObjectModel;
using Cake.DomainReuser.BLL;
using System.Windows;
using Privara.Windows.MVVM.ViewModels;
using Privara.Windows.MVVM.Commands;
using Core.Enums;
using Cake.Engine;
using Cake.IConnectionFactory;
using KnowledgeManager.PL;



namespace Cake.DomainReuser.InverseIndexer.PL.TransformationTab.SelectorWindow
{
    public class SelectorTransformationWindowViewModel : ViewModelBase
    {
        #region Icon

        /// <summary>
        /// Computed on every get from the running executable's icon; there is no backing field, so
        /// no change notification is ever raised for it.
        /// </summary>
        public System.Windows.Media.ImageSource Icon
        {
            get { return Cake.Utilities.WindowExtension.GetCurrentExeIconForWPF(); }
        }

        #endregion

        #region App

        private RQSApp _app;
        /// <summary>
        /// The setter notifies on every assignment, even when the same instance is set again.
        /// </summary>
        public RQSApp App
        {
            get { return _app; }
            set
            {
                _app = value;
                OnPropertyChanged(AppPropertyName);
            }
        }

        #endregion

        #region Transformation

        private ObservableCollection<Artifact> _Transformation;
        /// <summary>
        /// Replacing the whole collection raises a notification here; adding or removing items
        /// inside it is reported to bindings by ObservableCollection itself.
        /// </summary>
        public ObservableCollection<Artifact> Transformation
        {
            get { return _Transformation; }
            set
            {
                _Transformation = value;
                OnPropertyChanged(TransformationPropertyName);
            }
        }
        #endregion

        #region SelectedTransformation

        private Artifact _SelectedTransformation;
        /// <summary>
        /// Two notifications are raised because HasContentSelected is derived from this value;
        /// without the second, bindings to that flag would keep a stale state.
        /// </summary>
        public Artifact SelectedTransformation
        {
            get { return _SelectedTransformation; }
            set
            {
                _SelectedTransformation = value;
                OnPropertyChanged(SelectedTransformationPropertyName);
                OnPropertyChanged(HasContentSelectedPropertyName);
            }
        }
        #endregion

        #region HasContentSelected
        /// <summary>
        /// For example, setting SelectedTransformation to null makes this false, and any Artifact
        /// makes it true.
        /// </summary>
        public bool HasContentSelected
        {
            get { return SelectedTransformation != null; }
        }
        #endregion

       
        #region AcceptCommand

        private CommandBase _AcceptCommand;
        /// <summary>
        /// The setter notifies so that a command replaced after the view has bound still reaches
        /// the bound controls; the other commands below follow the same pattern.
        /// </summary>
        public CommandBase AcceptCommand
        {
            get { return _AcceptCommand; }
            set
            {
                _AcceptCommand = value;
                OnPropertyChanged(AcceptCommandPropertyName);
            }
        }
        #endregion

        #region SearchCommand

        private CommandBase _SearchCommand;
        public CommandBase SearchCommand
        {
            get { return _SearchCommand; }
            set
            {
                _SearchCommand = value;
                OnPropertyChanged(SearchCommandPropertyName);
            }
        }
        #endregion

        #region CopyToClipboardCommand

        private CommandBase _CopyToClipboardCommand;
        public CommandBase CopyToClipboardCommand
        {
            get { return _CopyToClipboardCommand; }
            set
            {
                _CopyToClipboardCommand = value;
                OnPropertyChanged(CopyToClipboardCommandPropertyName);
            }
        }
        #endregion

        #region ExportToExcelCommand

        private CommandBase _ExportToExcelCommand;
        public CommandBase ExportToExcelCommand
        {
            get { return _ExportToExcelCommand; }
            set
            {
                _ExportToExcelCommand = value;
                OnPropertyChanged(ExportToExcelCommandPropertyName);
            }
        }
        #endregion

        #region RefreshCommand

        private CommandBase _RefreshCommand;
        public CommandBase RefreshCommand
        {
            get { return _RefreshCommand; }
            set
            {
                _RefreshCommand = value;
                OnPropertyChanged(RefreshCommandPropertyName);
            }
        }
        #endregion



        /// <summary>
        /// Each name must match its property's name exactly, because WPF matches notifications by
        /// string and a mismatch leaves bindings silently unrefreshed.
        /// </summary>
        private const string AppPropertyName = "App";
        private const string IconPropertyName = "Icon";
        private const string TransformationPropertyName = "Transformation";
        private const string SelectedTransformationPropertyName = "SelectedTransformation";
        private const string HasContentSelectedPropertyName = "HasContentSelected";
        private const string AcceptCommandPropertyName = "AcceptCommand";
        private const string SearchCommandPropertyName = "SearchCommand";
        private const string CopyToClipboardCommandPropertyName = "CopyToClipboardCommand";
        private const string ExportToExcelCommandPropertyName = "ExportToExcelCommand";
        private const string RefreshCommandPropertyName = "RefreshCommand";


     
       
    }
    }
