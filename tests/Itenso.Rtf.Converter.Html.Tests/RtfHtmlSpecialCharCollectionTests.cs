/*
 * Tests that the special-character map parses a comma-separated list of Kind=text pairs, writes
 * the same text back through GetSettings, rejects unknown or repeated kinds, and decides how the
 * HTML converter prints those characters.
 */
using System;
using Xunit;

namespace Itenso.Rtf.Converter.Html.Tests
{
    public class RtfHtmlSpecialCharCollectionTests
    {
        [Fact]
        public void Settings_RoundTrip()
        {
            // The string is parsed into kind-to-text entries that the indexer reads; for this
            // input GetSettings gives back exactly the text it was given.
            var chars = new RtfHtmlSpecialCharCollection("EmDash=&mdash;,Bullet=*");
            Assert.Equal("&mdash;", chars[RtfVisualSpecialCharKind.EmDash]);
            Assert.Equal("EmDash=&mdash;,Bullet=*", chars.GetSettings());
            // With null settings the map has no entries, so GetSettings returns an empty string.
            Assert.Equal(string.Empty, new RtfHtmlSpecialCharCollection(null).GetSettings());
        }

        [Fact]
        public void LoadSettings_ReplacesEntriesAndSkipsMalformedOnes()
        {
            var chars = new RtfHtmlSpecialCharCollection("EmDash=-");
            // LoadSettings drops the earlier EmDash entry. Of the three items, "Bullet" has no '='
            // and "EnDash=a=b" has two, so both are skipped. The blank value of Tabulator is kept
            // as it is, which leaves one entry.
            chars.LoadSettings("Bullet,EnDash=a=b,Tabulator= ");
            Assert.Single(chars);
            Assert.Equal(" ", chars[RtfVisualSpecialCharKind.Tabulator]);
        }

        [Theory]
        [InlineData("NoSuchKind=x")]
        [InlineData("emdash=x")]
        [InlineData("Bullet=a,Bullet=b")]
        public void LoadSettings_UnknownOrRepeatedKindThrows(string settings)
        {
            // Kind names must match the enum exactly, case included, and each kind may appear only
            // once; either fault throws from the constructor.
            Assert.Throws<ArgumentException>(() => new RtfHtmlSpecialCharCollection(settings));
        }

        [Fact]
        public void Converter_WritesSpecialCharsAsTheSettingsSay()
        {
            var settings = new RtfHtmlConvertSettings { ConvertScope = RtfHtmlConvertScope.Content };
            settings.SpecialCharsRepresentation.LoadSettings("EmDash=&mdash;");
            // Only EmDash is overridden here, so the bullet, which is not listed, still comes out
            // as U+2022.
            var document = Support.RtfInterpreterTool.BuildDoc(@"{\rtf1 a\emdash b\bullet}");
            Assert.Equal("<p><span>a&mdash;b\u2022</span></p>\r\n", new RtfHtmlConverter(document, settings).Convert());
        }
    }
}
