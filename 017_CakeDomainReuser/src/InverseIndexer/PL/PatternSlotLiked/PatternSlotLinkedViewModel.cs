/*
 * Holds the bindable state for a view that works with two selected Pattern objects and a
 * collection of SlotLinkedInformation entries, plus a model-generation flag, an input string and
 * twelve command slots. The class builds none of its commands or data itself: outside code assigns
 * them through the setters, and each setter stores the value and raises a change notification by
 * name. Two read-only values are derived rather than stored: Icon is fetched again on every read,
 * and AreLinks is worked out from CurrentLinks. Changes made inside CurrentLinks raise nothing
 * here, so the owner calls UpdateReadProperties after editing that collection.
 */
using System.Collections.ObjectModel;
using Privara.Windows.MVVM.ViewModels;
using Privara.Windows.MVVM.Commands;
using Core.Enums;
using Cake.Engine;
using System.Windows.Media; 

namespace Cake.DomainReuser.InverseIndexer.PL.PatternSlotLiked
{
    public class PatternSlotLinkedViewModel : ViewModelBase
    {
        /// <summary>
        /// The constructor sets nothing, so every reference starts null and both bools start false:
        /// AreLinks reads false and every command is null until the owner assigns them.
        /// </summary>
        public PatternSlotLinkedViewModel() { }

        #region Iconfunctions

        private RQSApp _app;
        private Pattern _SelectedPattern1;
        private Pattern _SelectedPattern2;

        private bool _AreLinksSelected;
        private string _InputValueModelGeneration;
        private bool _ModelGenerationMode;
        private ObservableCollection<SlotLinkedInformation> _CurrentLinks;

        private CommandBase _AddLinkCommand;
        private CommandBase _RemoveLinkCommand;
        private CommandBase _SwitchPatternsCommand;
        private CommandBase _AcceptCommand;
        private CommandBase _AddAdditionalInfoToSlot;
        private CommandBase _SearchCommand;
        private CommandBase _SelectAllClickCommand;
        private CommandBase _SelectNoneClickCommand;
        private CommandBase _InverseSelectionClickCommand;
        private CommandBase _CopyToClipboardCommand;
        private CommandBase _ExportToExcelCommand;
        private CommandBase _RefreshCommand;

        /// <summary>
        /// Each constant is passed to OnPropertyChanged and must spell the property name exactly as
        /// the view binds it; if a property is renamed and its constant is not, the notification
        /// names a property that no longer exists and the bound control stops updating.
        /// </summary>
        private const string AppPropertyName = "App";
        private const string IconPropertyName = "Icon";
        private const string SelectedPattern1PropertyName = "SelectedPattern1";
        private const string SelectedPattern2PropertyName = "SelectedPattern2";

        private const string InputValueModelGenerationPropertyName = "InputValueModelGeneration";
        private const string ModelGenerationModePropertyName = "ModelGenerationMode";
        private const string PatternSelector1PropertyName = "PatternSelector1";
        private const string PatternSelector2PropertyName = "PatternSelector2";
        private const string SlotLinkedPropertyName = "SlotLinked";
        private const string SlotLinkedSelectedPropertyName = "SlotLinkedSelected";
        private const string SelectedSlotsLinkedPropertyName = "SelectedSlotsLinked";
        private const string CurrentLinksPropertyName = "CurrentLinks";
        private const string AreLinksPropertyName = "AreLinks";
        private const string AreLinksSelectedPropertyName = "AreLinksSelected";

        private const string AddLinkCommandPropertyName = "AddLinkCommand";
        private const string RemoveLinkCommandPropertyName = "RemoveLinkCommand";
        private const string SwitchPatternsCommandPropertyName = "SwitchPatternsCommand";
        private const string AcceptCommandPropertyName = "AcceptCommand";
        /// <summary>
        /// This string matches the property name AddAdditionalInfoToSlot, so setting that
        /// command refreshes a binding to it; change the two together.
        /// </summary>
        private const string AddAdditionalInfoToSlotPropertyName = "AddAdditionalInfoToSlot";
        private const string SearchCommandPropertyName = "SearchCommand";
        private const string SelectAllClickCommandPropertyName = "SelectAllClickCommand";
        private const string SelectNoneClickCommandPropertyName = "SelectNoneClickCommand";
        private const string InverseSelectionClickCommandPropertyName = "InverseSelectionClickCommand";
        private const string CopyToClipboardCommandPropertyName = "CopyToClipboardCommand";
        private const string ExportToExcelCommandPropertyName = "ExportToExcelCommand";
        private const string RefreshCommandPropertyName = "RefreshCommand";

        /// <summary>
        /// These start at 1 and 2, and no code in the class writes them again, so PatternSelector1
        /// and PatternSelector2 always return 1 and 2.
        /// </summary>
        private int _PatternSelector1 = 1;
        private int _PatternSelector2 = 2;

        #endregion


        /// <summary>
        /// Nothing is cached: each read calls the helper again, and a bound control re-reads it
        /// only when a notification for "Icon" is raised, as the App setter does.
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                return Cake.Utilities.WindowExtension.GetCurrentExeIconForWPF();
            }
        }


        /// <summary>
        /// The setter raises the notification for Icon, using IconPropertyName, so assigning App
        /// makes bound controls read Icon again.
        /// </summary>
        public RQSApp App
        {
            get { return _app; }
            set
            {
                _app = value;
                OnPropertyChanged(IconPropertyName);
            }
        }

        /// <summary>
        /// Neither pattern setter compares the old and new value, so assigning the same Pattern
        /// again still raises the notification; nothing here keeps the two selections apart.
        /// </summary>
        public Pattern SelectedPattern1
        {
            get { return _SelectedPattern1; }
            set
            {
                _SelectedPattern1 = value;
                OnPropertyChanged(SelectedPattern1PropertyName);
            }
        }
        public Pattern SelectedPattern2
        {
            get { return _SelectedPattern2; }
            set
            {
                _SelectedPattern2 = value;
                OnPropertyChanged(SelectedPattern2PropertyName);
            }
        }



        /// <summary>
        /// ModelGenerationMode and InputValueModelGeneration are stored as given. No code in this
        /// class reads one to set the other, so any link between them lives in the code that uses
        /// this view model.
        /// </summary>
        public bool ModelGenerationMode
        {
            get { return _ModelGenerationMode; }
            set
            {
                _ModelGenerationMode = value;
                OnPropertyChanged(ModelGenerationModePropertyName);
            }
        }
        public string InputValueModelGeneration
        {
            get { return _InputValueModelGeneration; }
            set
            {
                _InputValueModelGeneration = value;
                OnPropertyChanged(InputValueModelGenerationPropertyName);
            }
        }

        /// <summary>
        /// Both selector properties have getters only and no notification, which is consistent with
        /// their values never changing.
        /// </summary>
        public int PatternSelector1
        {
            get { return _PatternSelector1; }
        }
        public int PatternSelector2
        {
            get { return _PatternSelector2; }
        }

        /// <summary>
        /// AreLinks is computed from this collection, so the setter also raises AreLinks; without
        /// that second call a control bound to AreLinks would keep showing the result for the old
        /// collection.
        /// </summary>
        public ObservableCollection<SlotLinkedInformation> CurrentLinks
        {
            get { return _CurrentLinks; }
            set
            {
                _CurrentLinks = value;
                this.OnPropertyChanged(CurrentLinksPropertyName);
                this.OnPropertyChanged(AreLinksPropertyName);
            }
        }
        /// <summary>
        /// The check short-circuits, so a null collection gives false without reading Count. For
        /// example, null gives false, an empty collection gives false and a collection with one
        /// link gives true.
        /// </summary>
        public bool AreLinks
        {
            get
            {
                return (CurrentLinks != null && CurrentLinks.Count > 0);
            }
        }
        /// <summary>
        /// This flag is stored, not computed from CurrentLinks, so the owner must set it whenever
        /// the selection changes; UpdateReadProperties only re-raises its notification and does not
        /// recompute it.
        /// </summary>
        public bool AreLinksSelected
        {
            get { return _AreLinksSelected; }
            set
            {
                _AreLinksSelected = value;
                this.OnPropertyChanged(AreLinksSelectedPropertyName);
            }
        }



        /// <summary>
        /// Every command setter, this one and the eleven that follow, stores the instance and
        /// raises its own name, so a button bound to it picks up a command assigned after the view
        /// has loaded.
        /// </summary>
        public CommandBase AddLinkCommand
        {
            get { return _AddLinkCommand; }
            set
            {
                _AddLinkCommand = value;
                OnPropertyChanged(AddLinkCommandPropertyName);
            }
        }
        public CommandBase RemoveLinkCommand
        {
            get { return _RemoveLinkCommand; }
            set
            {
                _RemoveLinkCommand = value;
                OnPropertyChanged(RemoveLinkCommandPropertyName);
            }
        }
        public CommandBase SwitchPatternsCommand
        {
            get { return _SwitchPatternsCommand; }
            set
            {
                _SwitchPatternsCommand = value;
                OnPropertyChanged(SwitchPatternsCommandPropertyName);
            }
        }
        public CommandBase AcceptCommand
        {
            get { return _AcceptCommand; }
            set
            {
                _AcceptCommand = value;
                OnPropertyChanged(AcceptCommandPropertyName);
            }
        }
        public CommandBase AddAdditionalInfoToSlot
        {
            get { return _AddAdditionalInfoToSlot; }
            set
            {
                _AddAdditionalInfoToSlot = value;
                OnPropertyChanged(AddAdditionalInfoToSlotPropertyName);
            }
        }
        public CommandBase SearchCommand
        {
            get { return _SearchCommand; }
            set
            {
                _SearchCommand = value;
                OnPropertyChanged(SearchCommandPropertyName);
            }
        }

        public CommandBase SelectAllClickCommand
        {
            get { return _SelectAllClickCommand; }
            set
            {
                _SelectAllClickCommand = value;
                OnPropertyChanged(SelectAllClickCommandPropertyName);

            }
        }
        public CommandBase SelectNoneClickCommand
        {
            get { return _SelectNoneClickCommand; }
            set
            {
                _SelectNoneClickCommand = value;
                OnPropertyChanged(SelectNoneClickCommandPropertyName);

            }
        }
        public CommandBase InverseSelectionClickCommand
        {
            get { return _InverseSelectionClickCommand; }
            set
            {
                _InverseSelectionClickCommand = value;
                OnPropertyChanged(InverseSelectionClickCommandPropertyName);

            }
        }
        public CommandBase CopyToClipboardCommand
        {
            get { return _CopyToClipboardCommand; }
            set
            {
                _CopyToClipboardCommand = value;
                OnPropertyChanged(CopyToClipboardCommandPropertyName);
            }
        }
        public CommandBase ExportToExcelCommand
        {
            get { return _ExportToExcelCommand; }
            set
            {
                _ExportToExcelCommand = value;
                OnPropertyChanged(ExportToExcelCommandPropertyName);
            }
        }
        public CommandBase RefreshCommand
        {
            get { return _RefreshCommand; }
            set
            {
                _RefreshCommand = value;
                OnPropertyChanged(RefreshCommandPropertyName);
            }

        }





        /// <summary>
        /// Call this after adding or removing items in CurrentLinks, or after changing the
        /// selection in place. Neither action passes through a setter, so without this call bound
        /// controls keep the old AreLinks and AreLinksSelected values.
        /// </summary>
        public void UpdateReadProperties()
        {
            OnPropertyChanged(AreLinksPropertyName);
            OnPropertyChanged(AreLinksSelectedPropertyName);
        }
    }
}
