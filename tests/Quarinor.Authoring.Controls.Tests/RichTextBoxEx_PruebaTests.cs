/*
 * Tests GetSortedListForTerms, which merges a list of simple terms and a list of compound terms
 * for the terms assistant. Simple terms come first, and a name already present is not added again.
 * Missing lists are handled without throwing.
 */
using System.Collections.Generic;
using System.Linq;
using Quarinor.Face.Authoring;
using Xunit;

namespace Quarinor.Authoring.Controls.Tests
{
    public class RichTextBoxEx_PruebaTests
    {
        /// <summary>
        /// Every item built in one call shares the same IsCompound value.
        /// </summary>
        private static List<TermsAssistantItem> Terms(bool compound, params string[] names)
        {
            return names.Select(n => new TermsAssistantItem { TermName = n, IsCompound = compound }).ToList();
        }

        [Fact]
        public void SimpleTermsComeFirstAndDuplicateNamesKeepTheFirst()
        {
            List<TermsAssistantItem> result = RichTextBoxEx_Prueba.GetSortedListForTerms(
                Terms(false, "valve", "pump"), Terms(true, "pump", "relief valve"));

            // Order inside each list is kept, and the compound "pump" is dropped because the
            // simple one came first.
            Assert.Equal(new[] { "valve", "pump", "relief valve" }, result.Select(t => t.TermName));
            Assert.False(result[1].IsCompound);
        }

        [Fact]
        public void MissingListsGiveNullOrTheOtherList()
        {
            // Two null lists give null; one null list gives the other list.
            Assert.Null(RichTextBoxEx_Prueba.GetSortedListForTerms(null, null));
            Assert.Equal(new[] { "shall" }, RichTextBoxEx_Prueba.GetSortedListForTerms(null, Terms(true, "shall")).Select(t => t.TermName));
        }
    }
}
