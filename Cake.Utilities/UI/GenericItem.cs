namespace Cake.Utilities
{
    /// <summary>
    /// An object offered in a selector window: its key, the text shown and the object itself.
    /// </summary>
    public class GenericItem
    {
        public GenericItem(string key, string text, object value)
        {
            Key = key;
            Text = text;
            Value = value;
        }

        public string Key { get; }

        public string Text { get; }

        public object Value { get; }

        public override string ToString()
        {
            return Text;
        }
    }
}
