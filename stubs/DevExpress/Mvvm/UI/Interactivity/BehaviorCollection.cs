// Stand-in for DevExpress.Mvvm.UI.Interactivity.BehaviorCollection: the behaviors attached to one element.
using System.Windows;

namespace DevExpress.Mvvm.UI.Interactivity
{
    public class BehaviorCollection : AttachableCollection<Behavior>
    {
        internal BehaviorCollection()
        {
        }

        internal override void Attach(Behavior behavior, DependencyObject obj)
        {
            behavior.Attach(obj);
        }

        internal override void Detach(Behavior behavior)
        {
            behavior.Detach();
        }
    }
}
