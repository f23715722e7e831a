// Stand-in for IIS's SiteCollection: the sites by name.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Web.Administration
{
    public sealed class SiteCollection : List<Site>
    {
        public Site this[string name] => this.FirstOrDefault(s => s.Name == name);

        public Site Add(string name, string physicalPath, int port)
        {
            var site = new Site(name, physicalPath);
            site.Bindings.Add(new Binding("http", string.Format("*:{0}:", port)));
            Add(site);
            return site;
        }
    }
}
