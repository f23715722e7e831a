// Stand-in for DevExpress.Mvvm.UI.Interactivity.Interaction: the attached Behaviors collection of an element.
using System.Windows;

namespace DevExpress.Mvvm.UI.Interactivity
{
    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
            "BehaviorsInternal", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null, OnBehaviorsChanged));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            BehaviorCollection behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection();
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }

        private static void OnBehaviorsChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            BehaviorCollection oldBehaviors = e.OldValue as BehaviorCollection;
            if (oldBehaviors != null)
                oldBehaviors.Detach();
            BehaviorCollection newBehaviors = e.NewValue as BehaviorCollection;
            if (newBehaviors != null)
                newBehaviors.Attach(obj);
        }
    }
}
