namespace Cake.Engine
{
    /// <summary>
    /// A disambiguation bigram: how often a word of one term tag stands before a word of another, in the
    /// domain's documents and in the general corpus, for one language.
    /// </summary>
    public partial class BigramStatistics : CAKEElement
    {
        public BigramStatistics(CAKEEngine Engine, int InternalCode, Term_Tag FirstTermTag, Term_Tag SecondTermTag, Language Language)
            : base(Engine, InternalCode)
        {
            this.FirstTermTag = FirstTermTag;
            this.SecondTermTag = SecondTermTag;
            this.Language = Language;
        }

        public int Id
        {
            get { return InternalCode; }
        }

        public Term_Tag FirstTermTag { get; set; }

        public Term_Tag SecondTermTag { get; set; }

        /// <summary>
        /// Other names for the first and second term tags.
        /// </summary>
        public Term_Tag Term_Tag1
        {
            get { return FirstTermTag; }
        }

        public Term_Tag Term_Tag2
        {
            get { return SecondTermTag; }
        }

        public int FirstTermTagId
        {
            get { return FirstTermTag == null ? 0 : FirstTermTag.InternalCode; }
        }

        public int SecondTermTagId
        {
            get { return SecondTermTag == null ? 0 : SecondTermTag.InternalCode; }
        }

        public Language Language { get; set; }

        /// <summary>
        /// Times the pair was seen in the domain's documents.
        /// </summary>
        public long AppDomain { get; set; }

        /// <summary>
        /// Times the pair was seen in the general corpus.
        /// </summary>
        public long AppCorpus { get; set; }

        public double DomainStats { get; set; }

        public double CorpusStats { get; set; }
    }
}
