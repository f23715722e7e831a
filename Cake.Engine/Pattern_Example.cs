namespace Cake.Engine
{
    /// <summary>
    /// A text that follows a pattern.
    /// </summary>
    public class Pattern_Example
    {
        public Pattern_Example(string textualExample)
        {
            TextualExample = textualExample;
        }

        public string TextualExample { get; set; }
    }
}
