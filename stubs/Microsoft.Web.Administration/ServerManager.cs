// Stand-in for IIS's ServerManager: holds the sites, application pools and configuration sections of a plain
// XML file (IIS_STANDIN_CONFIG, else applicationHost.xml in the working directory) and prints what it commits.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public sealed class ServerManager : IDisposable
    {
        private readonly string path = Environment.GetEnvironmentVariable("IIS_STANDIN_CONFIG") ?? "applicationHost.xml";
        private readonly Configuration configuration = new Configuration();

        public ServerManager()
        {
            var root = File.Exists(path) ? XElement.Load(path) : new XElement("applicationHost");
            foreach (var pool in root.Elements("pool"))
            {
                var p = ApplicationPools.Add((string)pool.Attribute("name"));
                p.ManagedRuntimeVersion = (string)pool.Attribute("runtime");
                p.Enable32BitAppOnWin64 = (bool)pool.Attribute("enable32Bit");
                p.AutoStart = (bool)pool.Attribute("autoStart");
                p.ProcessModel.IdentityType = (ProcessModelIdentityType)Enum.Parse(typeof(ProcessModelIdentityType), (string)pool.Attribute("identity"));
                p.ProcessModel.UserName = (string)pool.Attribute("user");
            }
            foreach (var site in root.Elements("site"))
            {
                var s = Sites.Add((string)site.Attribute("name"), (string)site.Attribute("path"), 0);
                s.Bindings.RemoveAt(0);
                foreach (var binding in site.Elements("binding"))
                    s.Bindings.Add(new Binding((string)binding.Attribute("protocol"), (string)binding.Attribute("information")));
                s.Applications[0].ApplicationPoolName = (string)site.Attribute("pool");
                s.ServerAutoStart = (bool)site.Attribute("autoStart");
            }
            foreach (var section in root.Elements("section"))
                configuration.GetSection((string)section.Attribute("path"), (string)section.Attribute("location"))["enabled"] = (bool)section.Attribute("enabled");
        }

        public SiteCollection Sites { get; } = new SiteCollection();

        public ApplicationPoolCollection ApplicationPools { get; } = new ApplicationPoolCollection();

        public Configuration GetApplicationHostConfiguration() => configuration;

        public void CommitChanges()
        {
            var root = new XElement("applicationHost",
                ApplicationPools.Select(p => new XElement("pool", new XAttribute("name", p.Name), new XAttribute("runtime", p.ManagedRuntimeVersion ?? ""),
                    new XAttribute("enable32Bit", p.Enable32BitAppOnWin64), new XAttribute("autoStart", p.AutoStart),
                    new XAttribute("identity", p.ProcessModel.IdentityType), new XAttribute("user", p.ProcessModel.UserName ?? ""))),
                Sites.Select(s => new XElement("site", new XAttribute("name", s.Name), new XAttribute("path", s.PhysicalPath),
                    new XAttribute("pool", s.Applications[0].ApplicationPoolName ?? ""), new XAttribute("autoStart", s.ServerAutoStart),
                    s.Bindings.Select(b => new XElement("binding", new XAttribute("protocol", b.Protocol), new XAttribute("information", b.BindingInformation))))),
                configuration.Sections.Select(c => new XElement("section", new XAttribute("path", c.Path), new XAttribute("location", c.Location),
                    new XAttribute("enabled", c["enabled"] ?? false))));
            root.Save(path);
            Console.WriteLine("[IIS stand-in] committed to " + path + ":");
            // IIS prints nothing when it commits; this stub writes the saved XML to the console.
            Console.WriteLine(root);
        }

        public void Dispose()
        {
        }
    }
}
