/*
 * Tests XmlToSrlConfiguration. Write saves element and relationship rules to an options file, and
 * Read loads them back into XmlToSrlRule objects. GetElementNames lists an XML file's element
 * names for the window to offer. Validate returns null when every rule is acceptable and a message
 * otherwise.
 */
using System.Collections.Generic;
using System.IO;
using KnowledgeManager.PL.Parsers.XmlToSrlParserConfiguration;
using Xunit;

namespace Cake.RepositoryConnectionManager.Tests
{
    /// <summary>
    /// The parsing options file that the XML-to-SRL window (opened from the parsing-options page) writes and reads.
    /// </summary>
    public class XmlToSrlTests
    {
        [Fact]
        public void RulesWrittenAndReadBackWithTheXmlFilesElements()
        {
            string xmlPath = Path.GetTempFileName();
            string optionsPath = Path.GetTempFileName();
            File.WriteAllText(xmlPath, "<model><req id='R1'/><req id='R2'/><trace from='R1' to='R2'/></model>");
            List<XmlToSrlRule> rules = new List<XmlToSrlRule>
            {
                new XmlToSrlRule { Element = "req", Name = "id" },
                new XmlToSrlRule { Element = "trace", RelationshipType = "traces", From = "from", To = "to" },
            };

            XmlToSrlConfiguration.Write(optionsPath, rules);
            List<XmlToSrlRule> read = XmlToSrlConfiguration.Read(optionsPath);

            Assert.Equal(new[] { "model", "req", "trace" }, XmlToSrlConfiguration.GetElementNames(xmlPath));
            // A relationship rule is stored as a Relationship element, with its end terms in the
            // short attributes "f" and "t".
            Assert.Contains("<Relationship element=\"trace\" type=\"traces\" f=\"from\" t=\"to\" />", File.ReadAllText(optionsPath));
            // A rule written without a RelationshipType reads back as a non-relationship rule.
            Assert.False(read[0].IsRelationship);
            Assert.Equal("id", read[0].Name);
            Assert.Equal(new[] { "traces", "from", "to" }, new[] { read[1].RelationshipType, read[1].From, read[1].To });
            // A null path gives an empty list rather than an exception.
            Assert.Empty(XmlToSrlConfiguration.Read(null));
        }

        [Fact]
        public void RuleWithoutElementOrRelationshipWithoutBothTermsIsRefused()
        {
            // A rule with only an Element is accepted.
            Assert.Null(XmlToSrlConfiguration.Validate(new[] { new XmlToSrlRule { Element = "req" } }));
            // A rule without an Element is refused, and a non-null message is returned.
            Assert.NotNull(XmlToSrlConfiguration.Validate(new[] { new XmlToSrlRule { Name = "id" } }));
            // A relationship that has From but no To is refused, and the message names the element
            // in single quotes.
            Assert.Contains("'trace'", XmlToSrlConfiguration.Validate(new[] { new XmlToSrlRule { Element = "trace", RelationshipType = "traces", From = "from" } }));
        }
    }
}
