/*
 * Holds the bindable state of a semantic selection window: display texts and icons, two DataTable
 * lists for grammaticals and terms, permission flags, and the commands the window's buttons call.
 * Only Grammaticals, Terms and SemanticColumnHeader raise property change notifications, so only
 * those can be swapped while the view is bound. Every other member is a plain auto-property, and
 * the view sees its value only when it reads it, so it has to be filled before binding.
 */
using System.Data;
using System.Windows.Input;
using Privara.Windows.MVVM.ViewModels;
using Privara.Windows.MVVM.Commands;

namespace KnowledgeManager.PL.Semantics.SemanticSelection
{
	public class SelectSemanticWindowViewModel : ViewModelBase
	{
        public string WindowTitle
        {
            get;
            set;
        }

        public System.Windows.Media.ImageSource WindowIconSource
        {
            get;
            set;
        }

        public string FilterGroupBoxHeader
        {
            get;
            set;
        }

        public string FilterLabelText
        {
            get;
            set;
        }

        public string GrammaticalGroupBoxHeader
        {
            get;
            set;
        }

        private DataTable myGrammaticals = null;
        public static readonly string GrammaticalsPropertyName = "Grammaticals";
        /// <summary>
        /// Replacing the table raises the notification; edits to rows of the same table are
        /// reported by the DataTable's own events, not by this setter.
        /// </summary>
        public DataTable Grammaticals
        {
            get
            {
                return this.myGrammaticals;
            }

            set
            {
                this.myGrammaticals = value;
                this.OnPropertyChanged(SelectSemanticWindowViewModel.GrammaticalsPropertyName);
            }
        }

        public static readonly string SelectedGrammaticalPropertyName = "SelectedGrammatical";
       
        private string _SemanticColumnHeader = null;
        private const string SemanticColumnHeaderPropertyName = "SemanticColumnHeader";
        /// <summary>
        /// The notification name comes from a constant, so the setter and any code listening for it
        /// share one string.
        /// </summary>
        public string SemanticColumnHeader
        {
            get
            {
                return this._SemanticColumnHeader;
            }

            set
            {
                this._SemanticColumnHeader = value;
                this.OnPropertyChanged(SelectSemanticWindowViewModel.SemanticColumnHeaderPropertyName);
            }
        }

        public System.Windows.Media.ImageSource GrammaticalIconSource { get; set; }

        public string textualimageSource { get; set; }

        public bool CanAddGrammaticals { get; set; }

        public bool CanEditGrammaticals { get; set; }

        public bool ShowTermsBelongingToTheSemantic { get; set; }
        
        private DataTable myTerms = null;
        public static readonly string TermsPropertyName = "Terms";
        /// <summary>
        /// Like Grammaticals, assigning a new table notifies the view, while row changes inside the
        /// same table don't pass through here.
        /// </summary>
        public DataTable Terms
        {
            get
            {
                return this.myTerms;
            }

            set
            {
                this.myTerms = value;
                this.OnPropertyChanged(SelectSemanticWindowViewModel.TermsPropertyName);
            }
        }

        public bool CanAddTerms { get; set; }

        public string ShowingOnlyNonDeletedText { get; set; }
        
        public ICommand SearchCommand { get; set; }

        public ICommand UpdateTermsCommand { get; set; }

        public ICommand AddGrammaticalCommand { get; set; }

        /// <summary>
        /// Typed as CommandBase rather than ICommand, unlike its neighbours, so owner code can call
        /// RaiseCanExecuteChanged on it, as the selector view model does with its own commands.
        /// </summary>
        public CommandBase EditGrammaticalCommand { get; set; }

        public ICommand AddTermCommand { get; set; }

        public ICommand EditTermCommand { get; set; }

        public ICommand RefreshGrammaticalCommand { get; set; }

        public ICommand OkCommand { get; set; }

        public ICommand CancelCommand { get; set; }
    }
}
