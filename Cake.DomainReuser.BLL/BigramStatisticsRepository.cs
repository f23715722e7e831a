using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine's disambiguation bigrams as the bigram screens edit them.
    /// </summary>
    public class BigramStatisticsRepository
    {
        public BigramStatisticsRepository(CAKEEngine engine)
        {
            Engine = engine;
        }

        public CAKEEngine Engine { get; private set; }

        public bool DeleteBigram(BigramStatistics bigram)
        {
            if (bigram == null)
            {
                return false;
            }
            bigram.State = CAKEElementState.Deleted;
            return Engine.BigramsStatistics.Remove(bigram.InternalCode);
        }

        /// <summary>
        /// A copy of the bigram (its term tags, language and counts).
        /// </summary>
        public bool DuplicateBigram(BigramStatistics bigram, out BigramStatistics newBigram)
        {
            newBigram = Engine.AddBigramStatistics(bigram.FirstTermTag, bigram.SecondTermTag, bigram.Language);
            newBigram.AppDomain = bigram.AppDomain;
            newBigram.AppCorpus = bigram.AppCorpus;
            newBigram.DomainStats = bigram.DomainStats;
            newBigram.CorpusStats = bigram.CorpusStats;
            return true;
        }
    }
}
