using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.SpecialSentenceManager.UI.Bll
{
    public partial class SpecialSentencesBl
    {
        /// <summary>
        /// The live special sentences of the type; with a filter only those whose sentence contains it (in any case).
        /// </summary>
        public HashSet<Special_Sentence> GetSpecialSentencesOfType(int typeId, string sentenceFilter)
        {
            return new HashSet<Special_Sentence>(indexer.Engine.SpecialSentences.Values.Where(sentence => sentence.TypeId == typeId
                && sentence.State != CAKEElementState.Deleted
                && (string.IsNullOrEmpty(sentenceFilter) || (sentence.Sentence ?? string.Empty).IndexOf(sentenceFilter, StringComparison.CurrentCultureIgnoreCase) >= 0)));
        }

        /// <summary>
        /// The types the engine's live special sentences are kept under, in order.
        /// </summary>
        internal List<int> GetSpecialSentenceTypeIds()
        {
            return indexer.Engine.SpecialSentences.Values.Where(sentence => sentence.State != CAKEElementState.Deleted)
                .Select(sentence => sentence.TypeId).Distinct().OrderBy(typeId => typeId).ToList();
        }
    }
}
