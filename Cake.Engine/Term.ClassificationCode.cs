using System;
using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    /// <summary>
    /// A term's catalogue codes, held in its ClassificationCode as one text: the codes in their order, the main one
    /// first, joined by <see cref="ClassificationCodeSeparator"/> (the classification-code import puts the code of an
    /// exact name match first and appends the code of a name that only contains the term's).
    /// </summary>
    public partial class Term
    {
        public const string ClassificationCodeSeparator = ";";

        /// <summary>
        /// The term's codes in their order; null when it has none.
        /// </summary>
        public HashSet<string> GetSortedCatIdsFromClassificationCode()
        {
            if (string.IsNullOrWhiteSpace(ClassificationCode))
            {
                return null;
            }
            return new HashSet<string>(ClassificationCode.Split(new[] { ClassificationCodeSeparator }, StringSplitOptions.RemoveEmptyEntries)
                .Select(catId => catId.Trim()).Where(catId => catId.Length > 0));
        }

        /// <summary>
        /// Puts the code first (the term's main code).
        /// </summary>
        public void InsertCatIdsToClassificationCodeAtStart(string catId)
        {
            SetCatIds(new[] { catId }.Concat(GetSortedCatIdsFromClassificationCode() ?? Enumerable.Empty<string>()));
        }

        /// <summary>
        /// Puts the code last.
        /// </summary>
        public void AddCatIdsToClassificationCode(string catId)
        {
            SetCatIds((GetSortedCatIdsFromClassificationCode() ?? Enumerable.Empty<string>()).Concat(new[] { catId }));
        }

        private void SetCatIds(IEnumerable<string> catIds)
        {
            ClassificationCode = string.Join(ClassificationCodeSeparator, catIds.Distinct());
        }
    }
}
