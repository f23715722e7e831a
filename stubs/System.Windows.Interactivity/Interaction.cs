// Stand-in for System.Windows.Interactivity.Interaction: the attached Triggers collection of an element.
namespace System.Windows.Interactivity
{
    public static class Interaction
    {
        private static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached(
            "ShadowTriggers", typeof(TriggerCollection), typeof(Interaction), new FrameworkPropertyMetadata(OnTriggersChanged));

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            TriggerCollection triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection();
                obj.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }

        private static void OnTriggersChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            TriggerCollection oldTriggers = args.OldValue as TriggerCollection;
            if (oldTriggers != null)
                oldTriggers.Detach();
            TriggerCollection newTriggers = args.NewValue as TriggerCollection;
            if (newTriggers != null)
                newTriggers.Attach(obj);
        }
    }
}
