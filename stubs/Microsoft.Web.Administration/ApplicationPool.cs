// Stand-in for IIS's ApplicationPool.
namespace Microsoft.Web.Administration
{
    public sealed class ApplicationPool
    {
        internal ApplicationPool(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public bool Enable32BitAppOnWin64 { get; set; }

        public bool AutoStart { get; set; }

        public string ManagedRuntimeVersion { get; set; }

        public ApplicationPoolProcessModel ProcessModel { get; } = new ApplicationPoolProcessModel();
    }
}
