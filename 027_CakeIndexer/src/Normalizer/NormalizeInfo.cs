using Cake.Engine;

namespace Cake.Indexer.Normalizer
{
    /// <summary>
    /// How a word was normalized: the rule applied and the person/gender and number that the
    /// rule gives to the normalized form.
    /// </summary>
    public class NormalizeInfo
    {
        public NormalizeInfo()
        {
        }

        /// <summary>
        /// A normalization that no rule made: the normalized text and how it was obtained.
        /// </summary>
        public NormalizeInfo(string NormalizedText, string Description)
        {
            this.NormalizedText = NormalizedText;
            this.Description = Description;
        }

        public string NormalizedText { get; set; }

        public string Description { get; set; }

        public ClarifierRule RuleType { get; set; }

        public int Target_Gender_Person { get; set; }

        public int Target_Number { get; set; }

        public void Dispose()
        {
            RuleType = null;
        }
    }
}
