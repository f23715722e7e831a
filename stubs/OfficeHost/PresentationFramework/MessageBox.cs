// Stand-in for System.Windows.MessageBox (WPF, not in Mono): prints the message and answers OK
// (Yes to a yes/no question).
namespace System.Windows
{
    public static class MessageBox
    {
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return Show(messageBoxText, caption, button, icon);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            Console.WriteLine("  [message box, {0}] {1}: {2}", icon, caption, messageBoxText);
            if (button == MessageBoxButton.YesNo || button == MessageBoxButton.YesNoCancel)
            {
                Console.WriteLine("  [answered Yes]");
                return MessageBoxResult.Yes;
            }
            return MessageBoxResult.OK;
        }
    }
}
