using Cake.DomainReuser.BLL.AccServiceReference;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private AccSoapClient accSoapClient;

        /// <summary>
        /// The client of the ACC central search store's service (made the first time it is asked for).
        /// </summary>
        public AccSoapClient AccSoapClient
        {
            get { return accSoapClient ?? (accSoapClient = new AccSoapClient()); }
            set { accSoapClient = value; }
        }
    }
}
