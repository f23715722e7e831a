// Stand-in for DevExpress.Xpf.Editors.EditValueChangedEventArgs: an editor's value before and after a change.
using System.Windows;

namespace DevExpress.Xpf.Editors
{
    public class EditValueChangedEventArgs : RoutedEventArgs
    {
        public EditValueChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }

        public object NewValue { get; private set; }
    }
}
