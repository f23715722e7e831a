/*
 * Holds the bindable state for a window where the user picks a term and then a prefix substitute,
 * a suffix substitute or both for it. Callers assign the collections of terms and substitutes, the
 * three current selections and six command slots from outside. Every setter stores the value and
 * raises a change notification under a constant name. The derived flags AreTerms and
 * AreTermSelected are recomputed on each read, but the view only hears about them when Terms or
 * TermSelected is reassigned or UpdateOnPropertyChanged is called. OnValidateField requires a term
 * and, once one is chosen, at least one of prefix or suffix.
 */
using Cake.Engine;
using Cake.Utilities;
using System.Collections.ObjectModel;
using System.Windows.Media;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Core.Enums;

namespace Cake.DomainReuser.InverseIndexer.PL.SelectTermSubstitutesWindow
{
    public class SelectTermSubstitutesWindowViewModel : ValidatableViewModelBase
    {
        #region Constructors

        /// <summary>
        /// Does nothing, so every collection, selection and command stays null until a caller
        /// assigns it; AreTerms and AreTermSelected read false until then.
        /// </summary>
        public SelectTermSubstitutesWindowViewModel()
        {
            
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the icon image
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                // The executable's icon is fetched on every read and nothing is cached, so the
                // Icon notification raised by the App setter makes the view fetch it again.
                return WindowExtension.GetCurrentExeIconForWPF();
            }
        }

        private RQSApp _app;
        /// <summary>
        /// Gets or sets the app
        /// </summary>
        public RQSApp App
        {
            get { return _app; }
            // Stores the app and raises the change notification under the name Icon, which makes
            // bindings re-read the icon.
            set
            {
                _app = value;
                OnPropertyChanged("Icon");
            }
        }

        #region Properties for Pattern Links to mapped

        private Term _TermSelected;
        public Term TermSelected
        {
            get
            {
                return _TermSelected;
            }
            // AreTermSelected is computed from this field, so it is announced here too; without
            // that, controls bound to AreTermSelected would keep their old state after a new
            // selection.
            set
            {
                _TermSelected = value;
                OnPropertyChanged(TermSelectedPropertyName);
                OnPropertyChanged(AreTermSelectedPropertyName);
            }
        }

        private Substitute _PrefixSelected;
        public Substitute PrefixSelected
        {
            get
            {
                return _PrefixSelected;
            }
            set
            {
                _PrefixSelected = value;
                OnPropertyChanged(PrefixSelectedPropertyName);
            }
        }

        private Substitute _SuffixSelected;
        public Substitute SuffixSelected
        {
            get
            {
                return _SuffixSelected;
            }
            set
            {
                _SuffixSelected = value;
                OnPropertyChanged(SuffixSelectedPropertyName);
            }
        }

        private ObservableCollection<Term> _Terms;
        public ObservableCollection<Term> Terms
        {
            get
            {
                return _Terms;
            }
            // AreTerms depends on this reference and its count, so it is announced here as well;
            // adding items to the same collection later does not pass through this setter.
            set
            {
                _Terms = value;
                OnPropertyChanged(TermsPropertyName);
                OnPropertyChanged(AreTermsPropertyName);
            }
        }

        private ObservableCollection<Substitute> _PrefixSubstitutes;
        public ObservableCollection<Substitute> PrefixSubstitutes
        {
            get
            {
                return _PrefixSubstitutes;
            }
            set
            {
                _PrefixSubstitutes = value;
                OnPropertyChanged(PrefixSubstitutesPropertyName);
            }
        }

        private ObservableCollection<Substitute> _SuffixSubstitutes;
        public ObservableCollection<Substitute> SuffixSubstitutes
        {
            get
            {
                return _SuffixSubstitutes;
            }
            set
            {
                _SuffixSubstitutes = value;
                OnPropertyChanged(SuffixSubstitutesPropertyName);
            }
        }

        /// <summary>
        /// True only when Terms is non-null and holds at least one term; an empty collection counts
        /// the same as none.
        /// </summary>
        public bool AreTerms { get { return Terms != null && Terms.Count > 0; } }

        /// <summary>
        /// Depends only on TermSelected being non-null; the substitute selections do not affect it.
        /// </summary>
        public bool AreTermSelected { get { return TermSelected != null; } }

        #region Property Names

        /// <summary>
        /// Names passed to OnPropertyChanged and compared in OnValidateField; each must equal its
        /// property's name for WPF bindings to pick up the notice.
        /// </summary>
        private const string AppPropertyName = "App";
        private const string IconPropertyName = "Icon";

        private const string TermSelectedPropertyName = "TermSelected";
        private const string PrefixSelectedPropertyName = "PrefixSelected";
        private const string SuffixSelectedPropertyName = "SuffixSelected";
        private const string TermsPropertyName = "Terms";
        private const string PrefixSubstitutesPropertyName = "PrefixSubstitutes";
        private const string SuffixSubstitutesPropertyName = "SuffixSubstitutes";

        private const string AreTermsPropertyName = "AreTerms";
        private const string AreTermSelectedPropertyName = "AreTermSelected";

        private const string SearchCommandPropertyName = "SearchCommand";
        private const string SelectNoneCommandPropertyName = "SelectNoneCommand";
        private const string CopyToClipboardCommandPropertyName = "CopyToClipboardCommand";
        private const string ExportToExcelCommandPropertyName = "ExportToExcelCommand";
        private const string RefreshCommandPropertyName = "RefreshCommand";
        private const string AcceptCommandPropertyName = "AcceptCommand";


        #endregion

        #region Commands Properties

        /// <summary>
        /// Command slots the owner fills in; this class only stores them and announces a
        /// replacement, it never executes them.
        /// </summary>
        private CommandBase _SearchCommand;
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

        private CommandBase _SelectNoneCommand;
        public CommandBase SelectNoneCommand
        {
            get
            {
                return _SelectNoneCommand;
            }
            set
            {
                _SelectNoneCommand = value;
                OnPropertyChanged(SelectNoneCommandPropertyName);
            }
        }

        private CommandBase _CopyToClipboardCommand;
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

        private CommandBase _ExportToExcelCommand;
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

        private CommandBase _RefreshCommand;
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

        private CommandBase _AcceptCommand;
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
        #endregion


        #endregion
        #endregion

        #region Methods

        #region Validation Logic

        /// <summary>
        /// Returns an empty string when the field passes and the same fixed error text when it
        /// fails; names are compared case-insensitively, and any field other than the three
        /// selections always gets an empty string.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            string result = string.Empty;

            if (string.Compare(TermSelectedPropertyName, fieldName, ignoreCase: true) == 0)
            {
                if (TermSelected == null)
                {
                    result = "ERRRROROROREOROEWROEWROEWORWORWOORW";
                }
            }
            else if (string.Compare(PrefixSelectedPropertyName, fieldName, ignoreCase: true) == 0 |
                     string.Compare(SuffixSelectedPropertyName, fieldName, ignoreCase: true) == 0)
            {
                // Prefix and suffix are only judged once a term is chosen; with no term, both
                // fields report the same error as TermSelected.
                if (TermSelected == null)
                {
                    result = "ERRRROROROREOROEWROEWROEWORWORWOORW";
                }
                else if (PrefixSelected == null && SuffixSelected == null)
                {
                    // Reached when a term is chosen but neither substitute is, and the field being
                    // asked about gets the error. Example: term chosen, prefix null and suffix set
                    // gives no error for either field; with both null, each field reports an
                    // error.
                    if (string.Compare(PrefixSelectedPropertyName, fieldName, ignoreCase: true) == 0 && PrefixSelected == null)
                    {
                        result = "ERRRROROROREOROEWROEWROEWORWORWOORW";
                    }
                    else if (string.Compare(SuffixSelectedPropertyName, fieldName, ignoreCase: true) == 0 && SuffixSelected == null)
                    {
                        result = "ERRRROROROREOROEWROEWROEWORWORWOORW";
                    }
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Updates Everything all Properties and Commands.
        /// </summary>
        public void UpdateOnPropertyChanged()
        {
            // AreTerms and AreTermSelected are computed, read-only properties, so a caller that
            // changes the contents of Terms in place must call this to make the view re-evaluate
            // them.
            OnPropertyChanged(AreTermsPropertyName);
            OnPropertyChanged(AreTermSelectedPropertyName);
        }
        #endregion
    }
}
