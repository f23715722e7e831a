using System.ServiceModel;
using Ralleno.NET.Services.Core;

namespace Ralleno.NET.Services.Crawler
{
    /// <summary>
    ///     ICrawlerService contract
    /// </summary>
    [ServiceContract]
    public interface ICrawlerService
    {
        /// <summary>
        ///     Gets the snap shot.
        /// </summary>
        [OperationContract]
        RallenoCrawler GetSnapShot();
    }
}
