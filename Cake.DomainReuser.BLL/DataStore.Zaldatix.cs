namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private ZaldatixServiceReference.ZaldatixSoapClient zaldatixSoapClient;

        /// <summary>
        /// The client of the ZALDATIX quality service.
        /// </summary>
        public ZaldatixServiceReference.ZaldatixSoapClient ZaldatixSoapClient
        {
            get { return zaldatixSoapClient ?? (zaldatixSoapClient = new ZaldatixServiceReference.ZaldatixSoapClient()); }
        }
    }
}
