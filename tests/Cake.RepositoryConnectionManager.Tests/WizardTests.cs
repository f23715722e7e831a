/*
 * Tests the round trip of GetConnectionString. The options are written out as a connection string,
 * and parsing that string back gives the same type, source, uri, parameters and additional text.
 * The second test shows that empty options write only the default source and an empty
 * AdditionalParameters. It also shows that reading that string back leaves the type and uri null
 * and the rule code at -1.
 */
using Cake.Engine;
using Xunit;

namespace Cake.RepositoryConnectionManager.Tests
{
    /// <summary>
    /// The connection the wizard hands back (GetSelectedConnectionString): its options written out and read again.
    /// </summary>
    public class WizardTests
    {
        [Fact]
        public void ConnectionFromChosenTypeAndOptionsReadsBack()
        {
            OslcKmConfigurationOptionsBase options = new OslcKmConfigurationOptionsBase(Oslc.Km.Parsers.OslcKmType.CSV, "/data/q.sql", true, "select 1");
            options.SelectedOslcKmSource = OslcKmSource.Database;
            options.SelectedOslcKmType = OslcKmType.OslcKmType_SQL;
            // An integer stored under the oddly spelt "RululeCod" key reads back as the same
            // integer.
            options.UpdateParameterByName("RululeCod", 12);

            string connectionString = options.GetConnectionString(() => null);
            OslcKmConfigurationOptionsBase read = OslcKmConfigurationOptionsBase.GetOslcKmConfigurationOptionsFromConnectionString(connectionString, () => null);

            // AdditionalParameters is written last, which keeps any semicolons in its value from
            // being split off as other keys.
            Assert.EndsWith(";AdditionalParameters=select 1", connectionString);
            Assert.Equal(Oslc.Km.Parsers.OslcKmType.CSV, read.SelectedOslcKmTypeV1);
            Assert.Equal(OslcKmSource.Database, read.SelectedOslcKmSource);
            Assert.Equal(OslcKmType.OslcKmType_SQL, read.SelectedOslcKmType);
            // The subtype was never set and comes back null, so an unset subtype is not written
            // out as a default.
            Assert.Null(read.SelectedOslcKmSubType);
            Assert.Equal("/data/q.sql", read.UriString);
            Assert.True(read.GetBooleanParameterByNameFromConnectionParams("parseDirectory", false));
            Assert.Equal(12, read.GetIntegerParameterByNameFromConnectionParams("RululeCod"));
            Assert.Equal("select 1", read.AdditionalParameters);
        }

        [Fact]
        public void EmptyOptionsGiveOnlySourceAndNoRule()
        {
            string connectionString = new OslcKmConfigurationOptionsBase().GetConnectionString(() => null);
            OslcKmConfigurationOptionsBase read = OslcKmConfigurationOptionsBase.GetOslcKmConfigurationOptionsFromConnectionString(connectionString, () => null);

            // The source defaults to OslcKm. Unset keys such as Type and Uri are left out
            // entirely, and AdditionalParameters is still written even when it is empty.
            Assert.Equal("Source=OslcKm;AdditionalParameters=", connectionString);
            Assert.Null(read.SelectedOslcKmTypeV1);
            Assert.Null(read.UriString);
            // A missing integer parameter reads as -1.
            Assert.Equal(-1, read.GetIntegerParameterByNameFromConnectionParams("RululeCod"));
        }
    }
}
