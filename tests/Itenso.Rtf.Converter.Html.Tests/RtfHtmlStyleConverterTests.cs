/*
 * Checks how the style converter turns the formatting of an RTF text run into HTML style values:
 * colours from the colour table, the font name from the font table, and size in points. It also
 * shows that the empty converter leaves the converter's output without style.
 */
using System;
using Itenso.Rtf.Support;
using Xunit;

namespace Itenso.Rtf.Converter.Html.Tests
{
    public class RtfHtmlStyleConverterTests
    {
        /// <summary>
        /// Builds the document and returns the first text visual found in its content, or null if
        /// there is none.
        /// </summary>
        private static IRtfVisualText FirstText(string rtf)
        {
            foreach (IRtfVisual visual in RtfInterpreterTool.BuildDoc(rtf).VisualContent)
            {
                if (visual is IRtfVisualText text)
                {
                    return text;
                }
            }
            return null;
        }

        [Fact]
        public void TextToHtml_GivesColoursFontAndHalvedSize()
        {
            // Colour table entry 1 (red) is the text colour and entry 2 (blue) the highlight.
            // \fs24 counts half points, so 24 / 2 gives 12pt.
            IRtfHtmlStyle style = new RtfHtmlStyleConverter().TextToHtml(
                FirstText(@"{\rtf1{\fonttbl{\f0 Arial;}}{\colortbl;\red255\green0\blue0;\red0\green0\blue255;}\f0\fs24\cf1\highlight2 x}"));
            Assert.Equal("#FF0000", style.ForegroundColor);
            Assert.Equal("#0000FF", style.BackgroundColor);
            Assert.Equal("Arial", style.FontFamily);
            Assert.Equal("12pt", style.FontSize);
        }

        [Fact]
        public void TextToHtml_BlackAndNoSizeSetNothing()
        {
            // With default black text and no font size given, no style field is set, so IsEmpty is
            // true.
            IRtfHtmlStyle style = new RtfHtmlStyleConverter().TextToHtml(FirstText(@"{\rtf1 x}"));
            Assert.True(style.IsEmpty);
        }

        [Fact]
        public void TextToHtml_NullThrows()
        {
            Assert.Throws<ArgumentNullException>(() => new RtfHtmlStyleConverter().TextToHtml(null));
        }

        [Fact]
        public void EmptyConverter_GivesNoStyle()
        {
            var settings = new RtfHtmlConvertSettings { ConvertScope = RtfHtmlConvertScope.Content, StyleConverter = new RtfEmptyHtmlStyleConverter() };
            var document = RtfInterpreterTool.BuildDoc(@"{\rtf1{\fonttbl{\f0 Arial;}}\f0\fs24\b x}");
            // Font and size are dropped, yet bold still comes out as a b tag, so bold does not
            // depend on the style converter. The empty converter also takes null without throwing.
            Assert.Equal("<p><span><b>x</b></span></p>\r\n", new RtfHtmlConverter(document, settings).Convert());
            Assert.True(new RtfEmptyHtmlStyleConverter().TextToHtml(null).IsEmpty);
        }
    }
}
