// Stand-in for DevExpress.Mvvm.UI.Interactivity.Interaction: the attached Behaviors collection of an element.
using System.Windows;

namespace DevExpress.Mvvm.UI.Interactivity
{
    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty = AttachableCollection<Behavior>.RegisterAttached(
            "BehaviorsInternal", typeof(BehaviorCollection), typeof(Interaction));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            return AttachableCollection<Behavior>.Get(obj, BehaviorsProperty, () => new BehaviorCollection());
        }
    }
}
