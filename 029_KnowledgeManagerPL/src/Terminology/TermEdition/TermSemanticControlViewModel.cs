using Cake.Engine;

namespace KnowledgeManager.PL.Terminology.TermEdition
{
    /// <summary>
    /// What the term editor's semantic panel holds for its checks: the tag and language chosen, and whether the
    /// clusters may be changed.
    /// </summary>
    public class TermSemanticControlViewModel
    {
        public Term_Tag TermTag { get; set; }

        public Language TermLanguage { get; set; }

        public bool AllowChangeClusters { get; set; }

        /// <summary>
        /// A term is saved only with a tag and a language.
        /// </summary>
        public bool IsValid()
        {
            return TermTag != null && TermLanguage != null;
        }
    }
}
