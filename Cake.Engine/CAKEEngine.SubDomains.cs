using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The subdomain pattern groups go to when none is chosen: the first top subdomain (null when there is none).
        /// </summary>
        public SubDomain GetDefaultSubdomain()
        {
            return SubDomains.Values.Where(s => s.Parent_InternalCode == 0).OrderBy(s => s.InternalCode).FirstOrDefault()
                ?? SubDomains.Values.OrderBy(s => s.InternalCode).FirstOrDefault();
        }
    }
}
