using System.Windows.Input;
using Privara.Windows.MVVM.Commands;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// The view models hold their commands as ICommand: a command of Privara's MVVM re-evaluates whether it can run.
    /// </summary>
    internal static class CommandExtensions
    {
        internal static void RaiseCanExecuteChanged(this ICommand command)
        {
            (command as CommandBase)?.RaiseCanExecuteChanged();
        }
    }
}
