/*
 * Tests GetOslcKmTypeAndSubtypeFromExtension. It maps a file extension to a type and subtype
 * through two ref outputs and returns whether the extension is known. The extension may have one
 * leading dot and any letter case. An unknown or malformed extension returns false and always
 * resets both outputs to MagicDraw and XML, whatever they held before.
 */
using Cake.Engine;
using Cake.RepositoryConnectionManager;
using Xunit;

namespace Cake.RepositoryConnectionManager.Tests
{
    public class OslcKmExtensionsTests
    {
        /// <summary>
        /// "xmi", ".xml" and "uml" all give MagicDraw but with different subtypes, so the subtype
        /// depends on the exact extension and not only on the family.
        /// </summary>
        [Theory]
        [InlineData(".XLSX", OslcKmType.Excel, OslcKmSubType.XML)]
        [InlineData("xmi", OslcKmType.MagicDraw, OslcKmSubType.XML)]
        [InlineData(".xml", OslcKmType.MagicDraw, OslcKmSubType.UML2)]
        [InlineData("uml", OslcKmType.MagicDraw, OslcKmSubType.UML)]
        [InlineData("slx", OslcKmType.Reqif, OslcKmSubType.XML)]
        [InlineData("pdf", OslcKmType.Prose, OslcKmSubType.XML)]
        [InlineData("owl", OslcKmType.Owl, OslcKmSubType.XML)]
        public void KnownExtensionGivesTypeAndSubtype(string extension, OslcKmType type, OslcKmSubType subType)
        {
            OslcKmType foundType = OslcKmType.UNKNOWN;
            OslcKmSubType foundSubType = OslcKmSubType.UNKNOWN;

            Assert.True(OslcKmExtensions.GetOslcKmTypeAndSubtypeFromExtension(extension, ref foundType, ref foundSubType));
            Assert.Equal(type, foundType);
            Assert.Equal(subType, foundSubType);
        }

        /// <summary>
        /// "..xml" and " .xml" are refused, so only a single leading dot is removed and surrounding
        /// spaces are not trimmed.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("  ")]
        [InlineData("json")]
        [InlineData("..xml")]
        [InlineData(" .xml")]
        [InlineData("zip")]
        public void UnsupportedExtensionIsRefusedAndOutputsReset(string extension)
        {
            // The starting values differ from MagicDraw/XML on purpose. This way the asserts below
            // prove the outputs are overwritten rather than left as they were.
            OslcKmType foundType = OslcKmType.Owl;
            OslcKmSubType foundSubType = OslcKmSubType.UML;

            Assert.False(OslcKmExtensions.GetOslcKmTypeAndSubtypeFromExtension(extension, ref foundType, ref foundSubType));
            Assert.Equal(OslcKmType.MagicDraw, foundType);
            Assert.Equal(OslcKmSubType.XML, foundSubType);
        }
    }
}
