// Stand-in for IIS's ApplicationPoolCollection: the pools by name.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Web.Administration
{
    public sealed class ApplicationPoolCollection : List<ApplicationPool>
    {
        public ApplicationPool this[string name] => this.FirstOrDefault(p => p.Name == name);

        public ApplicationPool Add(string name)
        {
            var pool = new ApplicationPool(name);
            Add(pool);
            return pool;
        }
    }
}
