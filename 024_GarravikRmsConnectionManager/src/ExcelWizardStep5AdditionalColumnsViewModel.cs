using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// View model of the wizard's additional-columns step: the window's buttons, assigned by its Init.
    /// </summary>
    public class ExcelWizardStep5AdditionalColumnsViewModel : ViewModelBase
    {
        private CommandBase _okCommand;
        private CommandBase _cancelCommand;
        private CommandBase _backCommand;
        private CommandBase _testCommand;

        public CommandBase OKCommand
        {
            get { return _okCommand; }
            set { _okCommand = value; OnPropertyChanged("OKCommand"); }
        }

        public CommandBase CancelCommand
        {
            get { return _cancelCommand; }
            set { _cancelCommand = value; OnPropertyChanged("CancelCommand"); }
        }

        public CommandBase BackCommand
        {
            get { return _backCommand; }
            set { _backCommand = value; OnPropertyChanged("BackCommand"); }
        }

        public CommandBase TestCommand
        {
            get { return _testCommand; }
            set { _testCommand = value; OnPropertyChanged("TestCommand"); }
        }
    }
}
