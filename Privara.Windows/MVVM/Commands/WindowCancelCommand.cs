// Privara.Windows: command that closes a dialog window as cancelled.
using System.Windows;

namespace Privara.Windows.MVVM.Commands
{
    public class WindowCancelCommand : CommandBase
    {
        private readonly Window window;

        public WindowCancelCommand(Window window)
        {
            this.window = window;
        }

        public override bool CanExecute(object parameter)
        {
            // Disabled when the command was built without a window.
            return window != null;
        }

        public override void Execute(object parameter)
        {
            // DialogResult can be set only on a window shown with ShowDialog; on any other window
            // WPF throws InvalidOperationException here.
            window.DialogResult = false;
            window.Close();
        }
    }
}
