// Stand-in for IIS's Site: name, physical path, bindings and its root application.
using System.Collections.Generic;

namespace Microsoft.Web.Administration
{
    public sealed class Site
    {
        internal Site(string name, string physicalPath)
        {
            Name = name;
            PhysicalPath = physicalPath;
            Applications.Add(new Application());
        }

        public string Name { get; }

        public string PhysicalPath { get; }

        public bool ServerAutoStart { get; set; }

        public BindingCollection Bindings { get; } = new BindingCollection();

        public List<Application> Applications { get; } = new List<Application>();
    }
}
