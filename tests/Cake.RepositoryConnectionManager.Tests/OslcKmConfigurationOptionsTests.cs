/*
 * Tests how a connection string is split into typed options.
 * GetOslcKmConfigurationOptionsFromConnectionString reads semicolon-separated key=value pairs.
 * Type, Source, OslcKmType, OslcKmSubType and Uri go to their own properties. Every other key goes
 * into a parameter bag that is read back by name as a bool, int or string. The first test covers
 * well-formed values. The second covers values that do not parse, which come back as null or as
 * the caller's default, and shows that UpdateParameterByName with null removes a parameter.
 */
using Cake.Engine;
using Xunit;

namespace Cake.RepositoryConnectionManager.Tests
{
    /// <summary>
    /// The knowledge interface's options that the wizard's pages read from and write to a connection string.
    /// </summary>
    public class OslcKmConfigurationOptionsTests
    {
        [Fact]
        public void ConnectionStringGivesSourceTypesUriAndParametersAndTheRestToTheParser()
        {
            OslcKmConfigurationOptionsBase options = OslcKmConfigurationOptionsBase.GetOslcKmConfigurationOptionsFromConnectionString(
                "Type=csv;Source=FileSystem;OslcKmType=Excel;OslcKmSubType=Main;Uri=/data/a.xlsx;parseDirectory=True;CustomQualityDatabase=7;AdditionalParameters=x=1;y=2", () => null);

            // "csv" is lower case here but still gives CSV, so the type value is matched without
            // regard to case.
            Assert.Equal(Oslc.Km.Parsers.OslcKmType.CSV, options.SelectedOslcKmTypeV1);
            Assert.Equal(OslcKmSource.FileSystem, options.SelectedOslcKmSource);
            Assert.Equal(OslcKmType.Excel, options.SelectedOslcKmTypeOrDefault);
            Assert.Equal(OslcKmSubType.Main, options.SelectedOslcKmSubTypeOrDefault);
            Assert.Equal("/data/a.xlsx", options.UriString);
            // The key is written "parseDirectory" and looked up as "PARSEDIRECTORY", so parameter
            // names are matched without regard to case.
            Assert.True(options.GetBooleanParameterByNameFromConnectionParams("PARSEDIRECTORY", false));
            Assert.Equal(7, options.GetIntegerParameterByNameFromConnectionParams("CustomQualityDatabase"));
            Assert.Equal("x=1;y=2", options.AdditionalParameters);
        }

        [Fact]
        public void UnknownValuesFallBackAndANullValueRemovesTheParameter()
        {
            // "Nope" is not an OslcKmType, "maybe" is not a boolean, "x" is not an integer, and
            // "noValue" has no "=". None of these stops the rest of the string from being parsed.
            OslcKmConfigurationOptionsBase options = OslcKmConfigurationOptionsBase.GetOslcKmConfigurationOptionsFromConnectionString("OslcKmType=Nope;isRuleFilter=maybe;RululeCod=x;noValue", () => null);

            // A value that cannot be parsed leaves the nullable property null, while the OrDefault
            // form on the next line turns that into UNKNOWN.
            Assert.Null(options.SelectedOslcKmType);
            Assert.Equal(OslcKmType.UNKNOWN, options.SelectedOslcKmTypeOrDefault);
            Assert.Null(options.SelectedOslcKmSubType);
            // "maybe" does not parse, so the default passed in (true) is returned; a default of
            // false would give false.
            Assert.True(options.GetBooleanParameterByNameFromConnectionParams("isRuleFilter", true));
            // "x" does not parse as an integer, so the integer getter gives -1, the same result as
            // a missing key in WizardTests.
            Assert.Equal(-1, options.GetIntegerParameterByNameFromConnectionParams("RululeCod"));
            // With no AdditionalParameters key, the property is the empty string rather than null.
            Assert.Equal(string.Empty, options.AdditionalParameters);

            options.UpdateParameterByName("ParsingConfigurationPath", "/data/srl.xml");
            Assert.Equal("/data/srl.xml", options.GetStringParameterByNameFromConnectionParams("ParsingConfigurationPath"));
            // Passing null removes the entry, so the string getter returns null instead of an
            // empty value.
            options.UpdateParameterByName("ParsingConfigurationPath", null);
            Assert.Null(options.GetStringParameterByNameFromConnectionParams("ParsingConfigurationPath"));
        }
    }
}
