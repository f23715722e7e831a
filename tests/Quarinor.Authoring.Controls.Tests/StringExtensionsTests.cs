/*
 * Tests the string extensions Capitalize, GetPlainTextFromHTML and EscapeCharacters.
 */
using Xunit;

namespace Quarinor.Authoring.Controls.Tests
{
    public class StringExtensionsTests
    {
        [Fact]
        public void CapitalizeTrimsAndLowersTheRest()
        {
            Assert.Equal("Hello world", "  hELLO World ".Capitalize());
            // A string of only spaces comes back unchanged.
            Assert.Equal("  ", "  ".Capitalize());
        }

        [Fact]
        public void PlainTextFromHtmlKeepsParagraphsAndDropsTags()
        {
            // Each paragraph becomes a line, tags are dropped, and &nbsp; becomes a plain space.
            Assert.Equal("The pump\nshall start", "<p>The <b>pump</b></p><p>shall&nbsp;start</p>".GetPlainTextFromHTML());
        }

        [Fact]
        public void EscapeCharactersEscapesParentheses()
        {
            Assert.Equal(@"valve \(main\)", "valve (main)".EscapeCharacters());
        }
    }
}
