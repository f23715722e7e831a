// Stand-in for System.Windows.Interactivity.TriggerCollection: the triggers attached to one element.
using DevExpress.Mvvm.UI.Interactivity;

namespace System.Windows.Interactivity
{
    public sealed class TriggerCollection : AttachableCollection<TriggerBase>
    {
        internal TriggerCollection()
        {
        }

        internal override void Attach(TriggerBase trigger, DependencyObject obj)
        {
            trigger.Attach(obj);
        }

        internal override void Detach(TriggerBase trigger)
        {
            trigger.Detach();
        }
    }
}
