// Privara.Windows: base of the library's ICommand implementations.
using System;
using System.Windows.Input;

namespace Privara.Windows.MVVM.Commands
{
    public abstract class CommandBase : ICommand
    {
        /// <summary>
        /// Handlers join CommandManager.RequerySuggested, which WPF raises on input and focus
        /// changes. It keeps only weak references, so a subscriber must hold on to its own handler.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public abstract bool CanExecute(object parameter);

        public abstract void Execute(object parameter);

        public void RaiseCanExecuteChanged()
        {
            // Re-queries every command in the application, not only this one.
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
