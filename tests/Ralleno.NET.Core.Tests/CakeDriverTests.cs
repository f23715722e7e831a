using Cake.ConnectionFactory.Enums;
using Privara.Licensing;
using Ralleno.NET.Core.CAKE;
using Xunit;

namespace Ralleno.NET.Core.Tests
{
    public class CakeDriverTests
    {
        [Fact]
        public void BuildCakeDriver_IsRefusedByTheLicenceServer()
        {
            var connector = new CakeConnector
            {
                ServerName = "127.0.0.1", DatabaseName = "ralleno_example", UserName = "ralleno", Password = "ralleno",
                ServerLicense = "27000@127.0.0.1", Connection_type = CAKEDBConnectionType.MySQL,
                LoadGeneralElements = true, CreateIndexer = true, LanguageJC = 1
            };

            Assert.Throws<LicenseException>(() => CakeDriver.BuildCakeDriver(connector));
            Assert.Equal("27000@127.0.0.1", FeatureManager.GetLicenseSource());
        }
    }
}
