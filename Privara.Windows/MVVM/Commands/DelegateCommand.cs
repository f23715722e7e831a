// Privara.Windows: command that runs a delegate, with an optional can-execute test.
using System;

namespace Privara.Windows.MVVM.Commands
{
    public class DelegateCommand<T> : CommandBase
    {
        private readonly Func<T, bool> canExecute;
        private readonly Action<T> execute;

        /// <summary>
        /// Without a test, the command can always execute.
        /// </summary>
        public DelegateCommand(Action<T> execute)
            : this(null, execute)
        {
        }

        public DelegateCommand(Func<T, bool> executeWhen, Action<T> execute)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");
            this.canExecute = executeWhen;
            this.execute = execute;
        }

        public override bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(Cast(parameter));
        }

        public override void Execute(object parameter)
        {
            execute(Cast(parameter));
        }

        /// <summary>
        /// Null gives default(T), a T passes through unchanged, and anything else goes through
        /// Convert.ChangeType. So the string "5" becomes 5 for an int command, while "abc" throws a
        /// FormatException out of CanExecute or Execute.
        /// </summary>
        private static T Cast(object parameter)
        {
            if (parameter == null)
                return default(T);
            if (parameter is T)
                return (T)parameter;
            return (T)Convert.ChangeType(parameter, typeof(T));
        }
    }
}
