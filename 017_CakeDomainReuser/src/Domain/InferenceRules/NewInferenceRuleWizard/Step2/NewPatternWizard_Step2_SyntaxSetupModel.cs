/*
 * Holds the state that a syntax-setup step's buttons bind to: the back, next and cancel commands,
 * whether the back, next and finish buttons show, and whether cancelling asks first. Each setter
 * stores the value and then calls OnPropertyChanged with the property's name, so a bound view can
 * pick up the new value. Each string must match its property name exactly.
 */
namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.Step2
{
    using System.Windows.Input;

    using Privara.Windows.MVVM.ViewModels;

    /// <summary>
    /// The syntax setup step's view model: its navigation commands, which of its buttons show, and whether cancelling asks first.
    /// </summary>
    public class NewPatternWizard_Step2_SyntaxSetupModel : ViewModelBase
    {
        /// <summary>
        /// Null until assigned. A button bound to a null command does nothing when clicked.
        /// </summary>
        private ICommand backCommand;

        public ICommand BackCommand
        {
            get
            {
                return this.backCommand;
            }

            set
            {
                // The field is written before the notice, so a listener that reads the property
                // during the notice sees the new value.
                this.backCommand = value;
                this.OnPropertyChanged("BackCommand");
            }
        }

        private ICommand nextCommand;

        public ICommand NextCommand
        {
            get
            {
                return this.nextCommand;
            }

            set
            {
                this.nextCommand = value;
                this.OnPropertyChanged("NextCommand");
            }
        }

        private ICommand cancelCommand;

        public ICommand CancelCommand
        {
            get
            {
                return this.cancelCommand;
            }

            set
            {
                this.cancelCommand = value;
                this.OnPropertyChanged("CancelCommand");
            }
        }

        /// <summary>
        /// This class only stores and announces the flag and never reads it.
        /// </summary>
        private bool askIfWantToCancel;

        public bool AskIfWantToCancel
        {
            get
            {
                return this.askIfWantToCancel;
            }

            set
            {
                this.askIfWantToCancel = value;
                this.OnPropertyChanged("AskIfWantToCancel");
            }
        }

        /// <summary>
        /// The three visibility flags stay false until set. How false maps to a button's look
        /// depends on the binding.
        /// </summary>
        private bool backButtonVisible;

        public bool BackButtonVisible
        {
            get
            {
                return this.backButtonVisible;
            }

            set
            {
                this.backButtonVisible = value;
                this.OnPropertyChanged("BackButtonVisible");
            }
        }

        private bool nextButtonVisible;

        public bool NextButtonVisible
        {
            get
            {
                return this.nextButtonVisible;
            }

            set
            {
                this.nextButtonVisible = value;
                this.OnPropertyChanged("NextButtonVisible");
            }
        }

        private bool finishButtonVisible;

        public bool FinishButtonVisible
        {
            get
            {
                return this.finishButtonVisible;
            }

            set
            {
                this.finishButtonVisible = value;
                this.OnPropertyChanged("FinishButtonVisible");
            }
        }
    }
}
