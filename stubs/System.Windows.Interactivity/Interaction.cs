// Stand-in for System.Windows.Interactivity.Interaction: the attached Triggers collection of an element.
using DevExpress.Mvvm.UI.Interactivity;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// Unlike the real class, this stub offers no GetBehaviors.
    /// </summary>
    public static class Interaction
    {
        private static readonly DependencyProperty TriggersProperty = AttachableCollection<TriggerBase>.RegisterAttached(
            "ShadowTriggers", typeof(TriggerCollection), typeof(Interaction));

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            return AttachableCollection<TriggerBase>.Get(obj, TriggersProperty, () => new TriggerCollection());
        }
    }
}
