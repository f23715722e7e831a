using System.Collections.Generic;
using System.Linq;
using Cake.Engine;

namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// One occurrence of a pattern in a phrase: the pattern, the span of tokens it covers
    /// (StartIndex to EndIndex), the weight it was matched with, a copy of the valid slots stack
    /// at the time of the match, and the relationships and metas generated from it.
    /// </summary>
    public class RestrictionInfo
    {
        public RestrictionInfo(Pattern PatternFulfilled, int UsedWeight, int StartIndex, int EndIndex, List<InputInfo> InputPhrase, Stack<SLOTNodeAndInputInfo> ValidSLOTsStackClone)
        {
            this.PatternFulfilled = PatternFulfilled;
            this.UsedWeight = UsedWeight;
            this.StartIndex = StartIndex;
            this.EndIndex = EndIndex;
            this.InputPhrase = InputPhrase;
            this.ValidSLOTsStackClone = ValidSLOTsStackClone;
        }

        public Pattern PatternFulfilled { get; set; }

        public int UsedWeight { get; set; }

        public int StartIndex { get; set; }

        public int EndIndex { get; set; }

        public List<InputInfo> InputPhrase { get; private set; }

        public Stack<SLOTNodeAndInputInfo> ValidSLOTsStackClone { get; set; }

        /// <summary>
        /// Set when a relationship side of an enclosing pattern has taken this occurrence; with it,
        /// the number of that relationship, the side and the code of the slot.
        /// </summary>
        public bool PatternUsedForFormalization { get; set; }

        public int RSHPNumber { get; set; }

        public bool LeftSide { get; set; }

        public int PatternSLOT { get; set; }

        public List<RSHP> RSHPs { get; private set; }

        public List<Meta> METAs { get; private set; }

        /// <summary>
        /// The relationships and metas of a summary pattern.
        /// </summary>
        public List<RSHP> GeneratedRshps { get; private set; }

        public List<Meta> GeneratedMetas { get; private set; }

        public void AppendRSHPs(IEnumerable<RSHP> rshps)
        {
            RSHPs = Append(RSHPs, rshps);
        }

        public void AppendGeneratedRshps(IEnumerable<RSHP> rshps)
        {
            GeneratedRshps = Append(GeneratedRshps, rshps);
        }

        public void AppendMETAs(IEnumerable<Meta> metas)
        {
            METAs = Append(METAs, metas);
        }

        public void AppendGeneratedMetas(IEnumerable<Meta> metas)
        {
            GeneratedMetas = Append(GeneratedMetas, metas);
        }

        private static List<T> Append<T>(List<T> target, IEnumerable<T> items)
        {
            if (target == null)
            {
                target = new List<T>();
            }
            if (items != null)
            {
                target.AddRange(items);
            }
            return target;
        }

        /// <summary>
        /// The original text of the tokens the occurrence covers, joined by spaces.
        /// </summary>
        public string GetMatchingText()
        {
            if (InputPhrase == null || StartIndex < 0 || EndIndex < StartIndex)
            {
                return string.Empty;
            }
            return string.Join(" ", InputPhrase.Skip(StartIndex).Take(EndIndex - StartIndex + 1).Select(t => t.OriginalInputText).ToArray());
        }

        public void Dispose()
        {
            if (ValidSLOTsStackClone != null)
            {
                ValidSLOTsStackClone.Clear();
                ValidSLOTsStackClone = null;
            }
            RSHPs = null;
            METAs = null;
            GeneratedRshps = null;
            GeneratedMetas = null;
            InputPhrase = null;
        }

        public override string ToString()
        {
            return string.Format("{0} [{1}-{2}]", PatternFulfilled, StartIndex, EndIndex);
        }
    }
}
