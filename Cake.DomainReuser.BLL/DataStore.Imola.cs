namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private ImolaServiceReference.ImolaSoapClient imolaSoapClient;

        /// <summary>
        /// The client of the IMOLA central node's service.
        /// </summary>
        public ImolaServiceReference.ImolaSoapClient ImolaSoapClient
        {
            get
            {
                if (imolaSoapClient == null)
                {
                    imolaSoapClient = new ImolaServiceReference.ImolaSoapClient();
                    LatestHostUsedToCreateImolaSoapClient = imolaSoapClient.StoreFolder;
                }
                return imolaSoapClient;
            }
        }

        /// <summary>
        /// Where the latest IMOLA client was made to reach the central node (shown in the connection status).
        /// </summary>
        public string LatestHostUsedToCreateImolaSoapClient { get; private set; }
    }
}
