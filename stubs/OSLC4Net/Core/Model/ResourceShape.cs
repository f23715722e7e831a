// Stand-in for OSLC4Net's resource shape: the description of an artifact type, of which the callers read the title.
namespace OSLC4Net.Core.Model
{
    public class ResourceShape
    {
        private readonly string _title;

        public ResourceShape(string title)
        {
            _title = title;
        }

        public string GetTitle()
        {
            return _title;
        }
    }
}
