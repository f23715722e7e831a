// Stand-in for System.Windows.MessageBox (WPF, not in Mono): prints the message and answers OK.
namespace System.Windows
{
    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            Console.WriteLine("  [message box, {0}] {1}: {2}", icon, caption, messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}
