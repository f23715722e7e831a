// Stand-in (stubs/Zaldatix) for the ZALDATIX quality service's client: whether the service answers.
using System.IO;

namespace Cake.DomainReuser.BLL.ZaldatixServiceReference
{
    public partial class ZaldatixSoapClient
    {
        /// <summary>
        /// Whether the service answers: its store folder is there.
        /// </summary>
        public bool Ping()
        {
            return Directory.Exists(StoreFolder);
        }
    }
}
