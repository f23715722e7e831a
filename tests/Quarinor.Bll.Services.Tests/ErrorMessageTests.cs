using Quarinor.Bll.Services.Core.Errors;
using Xunit;

namespace Quarinor.Bll.Services.Tests
{
    public class ErrorMessageTests
    {
        [Fact]
        public void MessagesComeFromTheResourcesWithTheDngKeys()
        {
            Assert.Equal("Current session was not found. Reconnect and retry.", ErrorMessage.GetErrorMessage(ErrorCode.SessionNotFound));
            Assert.Equal(Core.Properties.Resource.ErrorDNGProjectNotSet, ErrorMessage.GetErrorMessage(ErrorCode.ProjectNotSet));
            Assert.Equal(string.Empty, ErrorMessage.GetErrorMessage(ErrorCode.NoError));
            Assert.Equal(string.Empty, ErrorMessage.GetErrorMessage(ErrorCode.LicenseServerIsNotRunning));
        }
    }
}
