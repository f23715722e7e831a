// Stand-in for OSLC4Net's service provider: the provider of a project area's services, of which the callers read the title.
namespace OSLC4Net.Core.Model
{
    public class ServiceProvider
    {
        private readonly string _title;

        public ServiceProvider(string title)
        {
            _title = title;
        }

        public string GetTitle()
        {
            return _title;
        }
    }
}
