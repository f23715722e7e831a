/*
 * Checks LicenseBuilder with no key coder present. Building and decoding answer an empty string,
 * GetNumbers keeps only the digits, and ValidateKey throws on a key that is too short or whose
 * check value is wrong.
 */
using CAKE.Licensing;
using Xunit;

namespace CAKE.Licensing.Tests
{
    public class LicenseBuilderTests
    {
        [Fact]
        public void NoKeyIsBuiltOrDecodedWithoutTheNativeCoder()
        {
            // kg.dll is not part of the project: the key functions answer empty, as their catch does.
            Assert.Equal("", LicenseBuilder.BuildKey("CAKE", "customer", "install-1", 30, true));
            Assert.Equal("", LicenseBuilder.DecodeKey("ANY-KEY"));
        }

        [Fact]
        public void GetNumbersKeepsTheDigitsOnly()
        {
            // The digits 1, 2 and 30 are kept in order and read as one number, 1230.
            Assert.Equal(1230, LicenseBuilder.GetNumbers("a1^^b2^^c30"));
        }

        [Fact]
        public void ValidateKeyRefusesAShortKeyAndABadCrc()
        {
            // A two-field key fails at once with a plain Exception. The eleven-field key gets past
            // that and fails later with ArithmeticException, which the test name ties to a bad
            // CRC.
            Assert.Equal("Invalid key", Assert.Throws<System.Exception>(() => LicenseBuilder.ValidateKey("a^^b")).Message);
            Assert.Throws<System.ArithmeticException>(() => LicenseBuilder.ValidateKey("1^2^3^4^5^6^7^8^9^10^999999"));
            // Decoding ANY-KEY gives an empty string, as shown above, and validating that result
            // ends in a plain Exception.
            Assert.Throws<System.Exception>(() => LicenseBuilder.DecodeAndValidateKey("ANY-KEY"));
        }
    }
}
