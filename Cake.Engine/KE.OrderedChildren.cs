using System;
using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class KE
    {
        /// <summary>
        /// The element's name as the thesaurus tree shows it (its term's name).
        /// </summary>
        public string NameFormat
        {
            get { return Term == null ? null : Term.NormalizedNameFormat; }
        }

        /// <summary>
        /// The generalization children ordered by their terms' classification codes, then by name.
        /// </summary>
        public List<KE> HierarchyChildrenTerms_OrderByClassificationCodeAndName
        {
            get { return OrderByClassificationCodeAndName(HierarchyChildrenTerms); }
        }

        /// <summary>
        /// The children by the element's own relationship type, ordered by classification code, then by name.
        /// </summary>
        public List<KE> AssymetricalChildrenTerms_OrderByClassificationCodeAndName
        {
            get { return OrderByClassificationCodeAndName(AssymetricalChildrenTerms); }
        }

        private static List<KE> OrderByClassificationCodeAndName(List<KE> kes)
        {
            return kes?.OrderBy(ke => ke.Term?.ClassificationCode ?? string.Empty, StringComparer.CurrentCultureIgnoreCase)
                .ThenBy(ke => ke.NameFormat, StringComparer.CurrentCultureIgnoreCase)
                .ToList();
        }
    }
}
