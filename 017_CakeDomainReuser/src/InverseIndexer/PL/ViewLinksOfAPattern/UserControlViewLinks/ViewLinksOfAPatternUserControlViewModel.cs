/*
 * Holds the state a view binds to for showing the links of a selected pattern: the data store, the
 * selected pattern, a two-level map of linked patterns, and two collections of (pattern, pattern,
 * artifact, link) rows named LinkWith and LinkBy. Each setter raises PropertyChanged for its own
 * property and for any flag derived from it. That way bindings on AreElementsLinkWith,
 * AreElementsLinkBy, SelectedLinkWith and SelectedLinkBy re-read their values when a collection or
 * selection is replaced. The commands are assigned from outside; this class only stores and
 * publishes them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Cake.Engine;
using Cake.DomainReuser.InverseIndexer.PL;
using Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation;
using Cake.DomainReuser.BLL;

using Privara.Windows.MVVM.ViewModels;
using Privara.Windows.MVVM.Commands;

namespace Cake.DomainReuser.InverseIndexer.PL.ViewLinksOfAPattern.UserControlViewLinks
{
    public class ViewLinksOfAPatternUserControlViewModel : ViewModelBase
    {
        public DataStore DataStore
        {
            get { return _DataStore; }
            set
            {
                _DataStore = value;
                OnPropertyChanged(DataStorePropertyName);
            }
        }
        private DataStore _DataStore;

        public Pattern PatternSelected
        {
            get { return _PatternSelected; }
            set
            {
                _PatternSelected = value;
                OnPropertyChanged(PatternSelectedPropertyName);
            }
        }
        private Pattern _PatternSelected;

        /// <summary>
        /// Two-level lookup: an outer pattern, then an inner pattern, yields a Link. Replacing the
        /// dictionary raises a change, but editing the existing dictionaries does not.
        /// </summary>
        public Dictionary<Pattern, Dictionary<Pattern, Link>> DictionaryPatternsLinked
        {
            get { return _DictionaryPatternsLinked; }
            set
            {
                _DictionaryPatternsLinked = value;
                OnPropertyChanged(DictionaryPatternsLinkedPropertyName);
            }
        }
        private Dictionary<Pattern, Dictionary<Pattern, Link>> _DictionaryPatternsLinked;

        public ObservableCollection<Tuple<Pattern, Pattern, Artifact, Link>> LinkWith
        {
            get { return _LinkWith; }
            set
            {
                // Also notifies AreElementsLinkWith, because that flag is computed from this
                // collection and has no setter of its own.
                _LinkWith = value;
                OnPropertyChanged(LinkWithPropertyName);
                OnPropertyChanged(AreElementsLinkWithPropertyName);
            }
        }
        private ObservableCollection<Tuple<Pattern, Pattern, Artifact, Link>> _LinkWith;

        public ObservableCollection<Tuple<Pattern, Pattern, Artifact, Link>> LinkBy
        {
            get { return _LinkBy; }
            set
            {
                // Also notifies AreElementsLinkBy, which is computed from this collection.
                _LinkBy = value;
                OnPropertyChanged(LinkByPropertyName);
                OnPropertyChanged(AreElementsLinkByPropertyName);
            }
        }
        private ObservableCollection<Tuple<Pattern, Pattern, Artifact, Link>> _LinkBy;

        public Tuple<Pattern, Pattern, Artifact, Link> SelectedPatternLinksWith
        {
            get { return _SelectedPatternLinksWith; }
            set
            {
                // Also notifies SelectedLinkWith, so bindings on that flag re-read it whenever the
                // selected row changes.
                _SelectedPatternLinksWith = value;
                OnPropertyChanged(SelectedPatternLinksWithPropertyName);
                OnPropertyChanged(SelectedLinkWithPropertyName);
            }
        }
        private Tuple<Pattern, Pattern, Artifact, Link> _SelectedPatternLinksWith;

        public Tuple<Pattern, Pattern, Artifact, Link> SelectedPatternLinksBy
        {
            get { return _SelectedPatternLinksBy; }
            set
            {
                // Also notifies SelectedLinkBy for the same reason on the LinkBy side.
                _SelectedPatternLinksBy = value;
                OnPropertyChanged(SelectedPatternLinksByPropertyName);
                OnPropertyChanged(SelectedLinkByPropertyName);
            }
        }
        private Tuple<Pattern, Pattern, Artifact, Link> _SelectedPatternLinksBy;

        /// <summary>
        /// Constant values exposed for bindings. No change is ever raised for them because they
        /// never change.
        /// </summary>
        public bool True
        {
            get
            {

                return true;
            }
        }

        public bool False
        {
            get
            {

                return false;
            }
        }

        /// <summary>
        /// False for a null collection as well as an empty one. It is only re-notified when
        /// LinkWith is replaced or UpdateOnPropertyChanged runs, so adding rows to the existing
        /// collection does not refresh it by itself.
        /// </summary>
        public bool AreElementsLinkWith
        {
            get
            {
                return ((LinkWith != null) && (LinkWith.Count > 0));
            }
        }

        public bool AreElementsLinkBy
        {
            get
            {
                return ((LinkBy != null) && (LinkBy.Count > 0));
            }
        }

        /// <summary>
        /// True exactly when a LinkWith row is selected.
        /// </summary>
        public bool SelectedLinkWith
        {
            get { return (SelectedPatternLinksWith != null); }
        }

        public bool SelectedLinkBy
        {
            get { return (SelectedPatternLinksBy != null); }
        }

        /// <summary>
        /// Null until the owner of this view model assigns it, so bound controls have no command
        /// before then.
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
        private CommandBase _Search;

        public CommandBase EditTransformationCommand
        {
            get
            {
                return _EditTransformationCommand;
            }
            set
            {
                _EditTransformationCommand = value;
                OnPropertyChanged(EditTransformationCommandPropertyName);
            }
        }
        private CommandBase _EditTransformationCommand;

        public CommandBase EditLinkCommand
        {
            get
            {
                return _EditLinkCommand;
            }
            set
            {
                _EditLinkCommand = value;
                OnPropertyChanged(EditLinkCommandPropertyName);
            }
        }
        private CommandBase _EditLinkCommand;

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
        private CommandBase _CopyToClipboardCommand;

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
        private CommandBase _ExportToExcelCommand;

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
        private CommandBase _Refresh;

        /// <summary>
        /// Re-raises all four derived flags. Call it after changing the contents of LinkWith or
        /// LinkBy, because only replacing those properties raises these notifications.
        /// </summary>
        public void UpdateOnPropertyChanged()
        {
            OnPropertyChanged(AreElementsLinkWithPropertyName);
            OnPropertyChanged(AreElementsLinkByPropertyName);
            OnPropertyChanged(SelectedLinkWithPropertyName);
            OnPropertyChanged(SelectedLinkByPropertyName);
        }

        /// <summary>
        /// Each string must match its property name exactly, because it is passed to
        /// OnPropertyChanged and bindings look properties up by that name.
        /// </summary>
        private const string DataStorePropertyName = "DataStore";
        private const string PatternSelectedPropertyName = "PatternSelected";
        private const string LinkWithPropertyName = "LinkWith";
        private const string LinkByPropertyName = "LinkBy";

        private const string DictionaryPatternsLinkedPropertyName = "DictionaryPatternsLinked";

        private const string AreElementsLinkWithPropertyName = "AreElementsLinkWith";
        private const string AreElementsLinkByPropertyName = "AreElementsLinkBy";

        private const string SelectedPatternLinksWithPropertyName = "SelectedPatternLinksWith";
        private const string SelectedPatternLinksByPropertyName = "SelectedPatternLinksBy";

        private const string EditTransformationCommandPropertyName = "EditTransformationCommand";
        private const string EditLinkCommandPropertyName = "EditLinkCommand";

        private const string TruePropertyName = "True";
        private const string FalsePropertyName = "False";
        private const string SearchPropertyName = "Search";

        private const string SelectedLinkWithPropertyName = "SelectedLinkWith";
        private const string SelectedLinkByPropertyName = "SelectedLinkBy";

        private const string CopyToClipboardCommandPropertyName = "CopyToClipboardCommand";
        private const string ExportToExcelCommandPropertyName = "ExportToExcelCommand";
        private const string RefreshPropertyName = "Refresh";
    }
}
