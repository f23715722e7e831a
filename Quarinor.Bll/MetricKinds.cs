namespace Quarinor.Bll
{
    /// <summary>
    /// The rules a metric (QuarinorMetric.Kind) is measured with.
    /// </summary>
    public static partial class MetricKinds
    {
        /// <summary>
        /// 1 when the text matches a whole pattern, 0.5 when it begins one, 0 otherwise.
        /// </summary>
        public const string CORRECTNESS = "Correctness";

        /// <summary>
        /// Number of words of the text.
        /// </summary>
        public const string WORD_COUNT = "WordCount";

        /// <summary>
        /// Number of words of the text that no term of the engine covers (terms of several words cover all of theirs).
        /// </summary>
        public const string UNKNOWN_WORDS = "UnknownWords";
    }
}
