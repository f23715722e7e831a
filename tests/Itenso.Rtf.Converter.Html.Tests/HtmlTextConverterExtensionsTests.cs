using System;
using Itenso.Rtf.Converter.Html;
using Itenso.Rtf.Converter.Text;
using Xunit;

namespace Itenso.Rtf.Converter.Html.Tests
{
    public class HtmlTextConverterExtensionsTests
    {
        private const string Rtf = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20 Plain \b bold\b0 , \i italic\i0  \emdash  caf\'e9\par Second\par}";

        [Fact]
        public void GetHTML32FromRTF_KeepsBoldItalicAndSpecialChar()
        {
            Assert.Equal("<p><span>Plain </span><span><b>bold</b></span><span>, </span><span><i>italic</i></span><span> \u2014 caf\u00e9</span></p>\r\n"
                + "<p><span>Second</span></p>\r\n", Rtf.GetHTML32FromRTF());
        }

        [Fact]
        public void GetHTMLFromRtf_KeepsBoldItalicAndSpecialChar()
        {
            Assert.Equal("<p>Plain <b>bold</b>, <i>italic</i> \u2014 caf\u00e9</p>\r\n<p>Second</p>", Rtf.GetHTMLFromRtf());
        }

        [Fact]
        public void GetPlainTextFromRtf_DropsFormats()
        {
            Assert.Equal("Plain bold, italic \u2014 caf\u00e9\r\nSecond", Rtf.GetPlainTextFromRtf());
        }

        [Fact]
        public void GetPlainTextFromHTML_KeepsParagraphsAndDecodesEntities()
        {
            Assert.Equal("Hello bold & it\r\ntwo\u00a0x",
                HtmlTextConverterExtensions.GetPlainTextFromHTML("<html><head><title>t</title></head><body><p>Hello <b>bold</b> &amp; <i>it</i></p>\r\n<p>two&nbsp;x</p></body></html>"));
        }

        [Fact]
        public void GetHTMLFromPlainText_MakesAParagraphPerLine()
        {
            Assert.Equal("<p>line one</p>\r\n<p>line &lt;two&gt; &amp; three</p>",
                HtmlTextConverterExtensions.GetHTMLFromPlainText("line one\r\nline <two> & three"));
        }

        [Theory]
        [InlineData(Rtf, true)]
        [InlineData("  \r\n{\\rtf1 x}", true)]
        [InlineData("plain {\\rtf1 text}", false)]
        [InlineData("<p>html</p>", false)]
        [InlineData(null, false)]
        public void IsRTF_TellsRtfFromOtherText(string text, bool expected)
        {
            Assert.Equal(expected, text.IsRTF());
        }

        [Theory]
        [InlineData(null)]
        [InlineData(" \r\n")]
        public void BlankInput_GivesEmptyString(string blank)
        {
            Assert.Equal(string.Empty, blank.GetHTML32FromRTF());
            Assert.Equal(string.Empty, blank.GetHTML32FromHTML());
            Assert.Equal(string.Empty, blank.GetHTMLFromRtf());
            Assert.Equal(string.Empty, blank.GetHTMLFromPlainText());
            Assert.Equal(string.Empty, blank.GetPlainTextFromHTML());
            Assert.Equal(string.Empty, blank.GetPlainTextFromRtf());
            Assert.Equal(string.Empty, blank.GetPlainTextFromRtfOrHTML());
        }

        [Fact]
        public void GetHTML32FromRTF_RemovesEmptyParagraphs()
        {
            Assert.Equal("<p><span>a</span></p>\r\n<p><span>b</span></p>\r\n",
                @"{\rtf1\ansi a\par\par\par b}".GetHTML32FromRTF());
        }

        [Fact]
        public void GetHTML32FromHTML_RestoresImageParagraphs()
        {
            const string image = "<p id='i1'><img src='data:image/png;base64,AAECAw=='/></p>";
            string html32 = ("<p>Before <i>it</i></p>" + image + "<p>After</p>").GetHTML32FromHTML();
            Assert.Equal("<p><span>Before </span><span><i>it</i></span></p>\r\n<p>" + image + "</p>\r\n<p><span>After</span></p>\r\n", html32);
        }

        [Fact]
        public void GetHTML32FromHTML_KeepsAnImageOutsideAnIdParagraphBeforeARestoredOne()
        {
            const string image = "<p id='i1'><img src='data:image/png;base64,AAECAw=='/></p>";
            string html32 = ("<p>Logo <img src='data:image/png;base64,CgsM'/></p>" + image + "<p>After</p>").GetHTML32FromHTML();
            Assert.Equal("<p><span>Logo </span><img src=\"data:image/png;base64,CgsM\"></p>\r\n<p>" + image + "</p>\r\n<p><span>After</span></p>\r\n", html32);
        }

        [Fact]
        public void GetHTML32FromRTF_AfterAnHtmlWithAnImageKeepsItsOwnImage()
        {
            "<p>Before</p><p id='i1'><img src='data:image/png;base64,AAECAw=='/></p>".GetHTML32FromHTML();

            string html32 = @"{\rtf1\ansi Logo {\pict\pngblip 0a0b0c}\par}".GetHTML32FromRTF();

            Assert.Contains("data:image/png;base64,CgsM", html32);
            Assert.DoesNotContain("AAECAw==", html32);
        }

        private const string Table = "<table><tr><td>\r\n<p><span>a</span></p>\r\n</td><td>\r\n<p><span>b</span></p>\r\n</td></tr></table>\r\n<p><span>after</span></p>\r\n";

        [Fact]
        public void GetHTML32FromHTML_KeepsTablesAndTheirCells()
        {
            Assert.Equal(Table,
                "<table><tr><td>a</td><td>b</td></tr></table><p>after</p>".GetHTML32FromHTML());
        }

        [Fact]
        public void GetHTML32FromRTF_KeepsTablesAndTheirCells()
        {
            Assert.Equal(Table,
                @"{\rtf1\ansi\trowd\cellx1000\cellx2000\intbl a\cell\intbl b\cell\row\pard after\par}".GetHTML32FromRTF());
        }

        [Fact]
        public void GetPlainTextFromRtfOrHTML_ReadsRtf()
        {
            Assert.Equal("Plain bold, italic \u2014 caf\u00e9\r\nSecond", Rtf.GetPlainTextFromRtfOrHTML());
        }

        [Fact]
        public void GetPlainTextFromRtfOrHTML_OtherTextReachesIsHTMLWhichIsNotSupported()
        {
            Assert.Throws<NotSupportedException>(() => "<p>html</p>".GetPlainTextFromRtfOrHTML());
        }
    }
}
