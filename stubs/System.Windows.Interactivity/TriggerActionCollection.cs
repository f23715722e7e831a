// Stand-in for System.Windows.Interactivity.TriggerActionCollection: the actions one trigger runs.
using DevExpress.Mvvm.UI.Interactivity;

namespace System.Windows.Interactivity
{
    public class TriggerActionCollection : AttachableCollection<TriggerAction>
    {
        internal TriggerActionCollection()
        {
        }

        internal override void Attach(TriggerAction action, DependencyObject obj)
        {
            action.Attach(obj);
        }

        internal override void Detach(TriggerAction action)
        {
            action.Detach();
        }
    }
}
