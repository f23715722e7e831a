/*
 * SizeSuffix with one decimal divides by 1024 per unit: 1536 bytes gives 1.5 KB, and 5·1024³ bytes
 * gives 5.0 GB.
 */
using Xunit;

namespace Ralleno.NET.Core.Tests
{
    public class UtilsTests
    {
        [Theory]
        [InlineData(512, "512.0 bytes")]
        [InlineData(1536, "1.5 KB")]
        [InlineData(5L * 1024 * 1024 * 1024, "5.0 GB")]
        public void SizeSuffix_WritesTheUnit(long bytes, string expected)
        {
            Assert.Equal(expected, Utils.Utils.SizeSuffix(bytes, 1));
        }
    }
}
