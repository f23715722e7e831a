/*
 * View model for a WPF window that lists term/substitute entries, shows conflicting prefix and
 * suffix substitutes, and exposes commands for search, exceptions, selection, copy, Excel export
 * and refresh. The constructor sets nothing, so every collection and command stays null until
 * outside code assigns it. Most setters raise PropertyChanged for their own name and also for the
 * boolean flags derived from them (NoSubstitutesAdded, NoItemsSelected, AreElements,
 * AreElementsSelected), which count collection items on each read. Adding to or removing from an
 * ObservableCollection does not go through these setters, so code that changes a collection in
 * place must call UpdateNoSubstitutesAdded to make bindings read the flags again.
 */
using Cake.Engine;
using Cake.Utilities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using System.Windows.Media;
using Core;
using Cake.DomainReuser.BLL;
using Core.Enums;

namespace Cake.DomainReuser.InverseIndexer.PL.AddPatternSlotSubstituteWindow.PL {
    #region GenerateRequirementWindowViewModel

    public class GenerateRequirementWindowViewModel : ViewModelBase
    {
        #region Private Variables

        /// <summary>
        /// Only written through the App setter, which raises the Icon notification for it.
        /// </summary>
        private Core.Enums.RQSApp _app;
        /// <summary>
        /// Prefix and suffix conflict lists; replacing either one also re-raises
        /// NoSubstitutesAdded.
        /// </summary>
        private ObservableCollection<Substitute> _ConflictSubstitutePrefix;
        private ObservableCollection<Substitute> _ConflictSubstituteSuffix;
        private ObservableCollection<Substitute> _CurrentSubstitutes;
        /// <summary>
        /// A plain List: bindings see a new list only when the property is assigned, not when items
        /// are added.
        /// </summary>
        private List<Substitute> _currentSubstitutesToSave;
        private string _InforForUser;
        private ObservableCollection<TermSubstituteExceptionPatternSlot> _listTermSubstituteVisaulRepresentation;
        private TermSubstituteExceptionPatternSlot _selectedTermSubstituteVisualRepresentation;
        private ObservableCollection<TermSubstituteExceptionPatternSlot> _selectedTermsSubstituteVisualRepresentation;
        private CommandBase _addException;
        private CommandBase _removeException;
        private CommandBase _AddElementToSelectedCommand;
        private CommandBase _Search;
        private CommandBase _CopyToClipboardCommand;
        private CommandBase _ExportToExcelCommand;
        private CommandBase _Refresh;

        #endregion


        #region PropertyNames

        private const string AppPropertyName = "App";
        private const string IconPropertyName = "Icon";
        private const string ConflictSubstitutePrefixPropertyName = "ConflictSubstitutePrefix";
        private const string ConflictSubstituteSuffixPropertyName = "ConflictSubstituteSuffix";
        private const string CurrentSubstitutesPropertyName = "CurrentSubstitutes";
        private const string CurrentSubstitutesToSavePropertyName = "CurrentSubstitutesToSave";
        private const string InforForUserPropertyName = "InforForUser";
        private const string ListTermSubstituteVisaulRepresentationPropertyName = "ListTermSubstituteVisaulRepresentation";
        private const string SelectedTermSubstituteVisualRepresentationPropertyName = "SelectedTermSubstituteVisualRepresentation";
        private const string SelectedTermsSubstituteVisualRepresentationPropertyName = "SelectedTermsSubstituteVisualRepresentation";
        private const string NoSubstitutesAddedPropertyName = "NoSubstitutesAdded";
        private const string NoItemsSelectedPropertyName = "NoItemsSelected";
        private const string AreElementsPropertyName = "AreElements";
        private const string AreElementsSelectedPropertyName = "AreElementsSelected";
        private const string AddElementToSelectedCommandPropertyName = "AddElementToSelectedCommand";
        private const string AddExceptionPropertyName = "AddExeption";
        private const string RemoveExceptionPropertyName = "RemoveExeption";
        private const string SearchPropertyName = "Search";
        private const string SelectAllClickCommandPropertyName = "SelectAllClickCommand";
        private const string SelectNoneClickCommandPropertyName = "SelectNoneClickCommand";
        private const string InverseSelectionClickCommandPropertyName = "InverseSelectionClickCommand";
        private const string CopyToClipboardCommandPropertyName = "CopyToClipboardCommand";
        private const string ExportToExcelCommandPropertyName = "ExportToExcelCommand"; 
        private const string RefreshPropertyName = "Refresh";

        #endregion

        #region Constructor
        /// <summary>
        /// Sets up nothing. Callers must assign the collections and commands before the derived
        /// flags can be true or the buttons can run anything.
        /// </summary>
        public GenerateRequirementWindowViewModel()
        {
        }
        #endregion
        #region Methods

        /// <summary>
        /// Computed again on every read from the running executable's icon. It does not use _app,
        /// but the App setter raises this name so bindings fetch it again.
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                return Cake.Utilities.WindowExtension.GetCurrentExeIconForWPF();
            }
        }
        
        /// <summary>
        /// The setter raises Icon rather than App, so a binding to App itself does not see the new
        /// value.
        /// </summary>
        public Core.Enums.RQSApp App
        {
            get
            {
                return _app;
            }
            set
            {
                _app = value;
                OnPropertyChanged(IconPropertyName);
            }
        }
        

        /// <summary>
        /// Raises NoSubstitutesAdded as well, so any control bound to that flag reads it again when
        /// this list is replaced.
        /// </summary>
        public ObservableCollection<Substitute> ConflictSubstitutePrefix
        {
            get
            {
                return _ConflictSubstitutePrefix;
            }
            set
            {
                _ConflictSubstitutePrefix = value;
                OnPropertyChanged(ConflictSubstitutePrefixPropertyName);
                OnPropertyChanged(NoSubstitutesAddedPropertyName);
            }
        }

        public ObservableCollection<Substitute> ConflictSubstituteSuffix
        {
            get
            {
                return _ConflictSubstituteSuffix;
            }
            set
            {
                _ConflictSubstituteSuffix = value;
                OnPropertyChanged(ConflictSubstituteSuffixPropertyName);
                OnPropertyChanged(NoSubstitutesAddedPropertyName);

            }
        }

        /// <summary>
        /// Replacing this collection raises only its own name, yet NoSubstitutesAdded reads it.
        /// Call UpdateNoSubstitutesAdded afterwards to refresh that flag.
        /// </summary>
        public ObservableCollection<Substitute> CurrentSubstitutes
        {
            get
            {
                return _CurrentSubstitutes;
            }
            set
            {
                _CurrentSubstitutes = value;
                OnPropertyChanged(CurrentSubstitutesPropertyName);
            }
        }

        /// <summary>
        /// Notifies when a new list is assigned; changes to its contents are not reported.
        /// </summary>
        public List<Substitute> CurrentSubstitutesToSave
        {
            get
            {
                return _currentSubstitutesToSave;
            }
            set
            {
                _currentSubstitutesToSave = value;
                OnPropertyChanged(CurrentSubstitutesToSavePropertyName);
            }
        }

        public string InforForUser
        {
            get
            {
                return _InforForUser;
            }
            set
            {
                _InforForUser = value;
                OnPropertyChanged(InforForUserPropertyName);
            }
        }

        /// <summary>
        /// Also raises AreElements, because that flag is computed from this collection's count.
        /// </summary>
        public ObservableCollection<TermSubstituteExceptionPatternSlot> ListTermSubstituteVisaulRepresentation
        {
            get
            {
                return _listTermSubstituteVisaulRepresentation;
            }
            set
            { 
                _listTermSubstituteVisaulRepresentation = value;
                OnPropertyChanged(ListTermSubstituteVisaulRepresentationPropertyName);
                OnPropertyChanged(AreElementsPropertyName);
            }
        }

        /// <summary>
        /// Single selected row. Setting it re-raises both selection flags, because NoItemsSelected
        /// reads this value.
        /// </summary>
        public TermSubstituteExceptionPatternSlot SelectedTermSubstituteVisualRepresentation
        {
            get
            {
                return _selectedTermSubstituteVisualRepresentation;
            }
            set
            { 
                _selectedTermSubstituteVisualRepresentation = value;
                OnPropertyChanged(SelectedTermSubstituteVisualRepresentationPropertyName);
                OnPropertyChanged(NoItemsSelectedPropertyName);
                OnPropertyChanged(AreElementsSelectedPropertyName);
            }
        }

        /// <summary>
        /// Multi-row selection. Its setter raises the same two flags as the single selection, since
        /// both flags read its count.
        /// </summary>
        public ObservableCollection<TermSubstituteExceptionPatternSlot> SelectedTermsSubstituteVisualRepresentation
        {
            get
            {
                return _selectedTermsSubstituteVisualRepresentation;
            }
            set
            {
                _selectedTermsSubstituteVisualRepresentation = value;
                OnPropertyChanged(SelectedTermsSubstituteVisualRepresentationPropertyName);
                OnPropertyChanged(NoItemsSelectedPropertyName);
                OnPropertyChanged(AreElementsSelectedPropertyName);
            }
        }

        /// <summary>
        /// True only when CurrentSubstitutes is non-null and holds at least one item. For example,
        /// null gives false, 0 items gives false and 2 items gives true.
        /// </summary>
        public bool NoSubstitutesAdded
        {
            get
            {
                return (CurrentSubstitutes!=null &&  CurrentSubstitutes.Count > 0);
            }
        }

        public bool NoItemsSelected
        {
            get
            {
                // && binds tighter than ||, so this is true when the multi-selection holds items,
                // or when a single item is selected whatever the collection holds. With the
                // collection null and a single item set it is true; with the collection empty and
                // no single item it is false.
                return (SelectedTermsSubstituteVisualRepresentation != null && SelectedTermsSubstituteVisualRepresentation.Count > 0 || SelectedTermSubstituteVisualRepresentation!=null);
            }
        }

        /// <summary>
        /// Raises all four derived flags at once. Needed after items are added to or removed from
        /// the bound collections, because those in-place edits never reach the setters that would
        /// raise the flags.
        /// </summary>
        public void UpdateNoSubstitutesAdded()
        {             
            OnPropertyChanged(NoSubstitutesAddedPropertyName);
            OnPropertyChanged(NoItemsSelectedPropertyName);
            OnPropertyChanged(AreElementsPropertyName);
            OnPropertyChanged(AreElementsSelectedPropertyName);
        }


        /// <summary>
        /// True only when the list is non-null and not empty; a null list gives false rather than
        /// throwing.
        /// </summary>
        public bool AreElements
        {
            get
            {
                return (ListTermSubstituteVisaulRepresentation != null && ListTermSubstituteVisaulRepresentation.Count > 0);
            }
        }

        /// <summary>
        /// Unlike NoItemsSelected, this ignores the single selected item and counts only the
        /// multi-selection collection.
        /// </summary>
        public bool AreElementsSelected
        {
            get
            {
                return (SelectedTermsSubstituteVisualRepresentation != null && SelectedTermsSubstituteVisualRepresentation.Count > 0);
            }
        }

        public void ListTermSubstituteVisaulRepresentation_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            
        }

        /// <summary>
        /// Command properties are filled by outside code; their setters raise PropertyChanged so
        /// already-bound buttons pick up a command assigned later.
        /// </summary>
        public CommandBase Search
        {
            get
            {
                return _Search;
            }
            set
            {
                _Search = value;
                OnPropertyChanged(SearchPropertyName);
            }
        }

        public CommandBase AddException
        {
            get
            {
                return _addException;
            }
            set
            {
                _addException = value;
                OnPropertyChanged(AddExceptionPropertyName);
            }
        }

        public CommandBase RemoveException
        {
            get
            {
                return _removeException;
            }
            set
            {
                _removeException = value;
                OnPropertyChanged(RemoveExceptionPropertyName);
            }
        }


        /// <summary>
        /// These auto-properties raise no change notification, so they must be assigned before the
        /// view binds to them, or the binding keeps the null it first read.
        /// </summary>
        public CommandBase SelectAllClickCommand { get; set; }
        public CommandBase SelectNoneClickCommand { get; set; }
        public CommandBase InverseSelectionClickCommand { get; set; }

        /// <summary>
        /// Same pattern as the other notifying command properties: assigning a command raises this
        /// property's name.
        /// </summary>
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

        /// <summary>
        /// Assigning a new command raises the Refresh name so the bound control takes up the new
        /// command.
        /// </summary>
        public CommandBase Refresh
        {
            get
            {
                return _Refresh;
            }
            set
            {
                _Refresh = value;
                OnPropertyChanged(RefreshPropertyName);
            }
        }

        #endregion
        /// <summary>
        /// Notifying command property; a command assigned after binding still reaches the view.
        /// </summary>
        public CommandBase AddElementToSelectedCommand
        {
            get
            {
                return _AddElementToSelectedCommand;
            }
            set
            {
                _AddElementToSelectedCommand = value;
                OnPropertyChanged(AddElementToSelectedCommandPropertyName);
            }
        }



        /// <summary>
        /// Auto-property with no notification, like the selection commands above: it must be set
        /// before binding happens.
        /// </summary>
        public CommandBase RemoveElementFromSelectedCommand { get; set; }

        /// <summary>
        /// Also raises no notification, so it must be assigned before the window binds to it.
        /// </summary>
        public CommandBase AcceptCommand { get; set; }
    }
    #endregion
}
