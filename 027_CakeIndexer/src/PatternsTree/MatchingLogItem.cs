using System.Collections.Generic;

namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// One check of a token against a slot restriction: whether it passed, the token, the text
    /// the slot expected and the text found in the token.
    /// </summary>
    public class MatchingLogItem
    {
        public MatchingLogItem(bool Success, int Level, string InputText, string ExpectedText, string FoundText)
        {
            this.Success = Success;
            this.Level = Level;
            this.InputText = InputText;
            this.ExpectedText = ExpectedText;
            this.FoundText = FoundText;
            this.NextLogItems = new Dictionary<SLOTNode, MatchingLogItem>();
        }

        public bool Success { get; private set; }

        public int Level { get; private set; }

        public string InputText { get; private set; }

        public string ExpectedText { get; private set; }

        public string FoundText { get; private set; }

        public Dictionary<SLOTNode, MatchingLogItem> NextLogItems { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}: expected '{1}', found '{2}' ({3})", InputText, ExpectedText, FoundText, Success ? "OK" : "FAIL");
        }
    }
}
