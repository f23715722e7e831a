using OSLC4Net.Core.Model;

namespace Quarinor.Face.Dng
{
    public partial class ProjectArea
    {
        /// <summary>
        /// The area's provider: its URL on the server.
        /// </summary>
        public string Provider
        {
            get { return Url; }
        }

        /// <summary>
        /// The area's service provider, titled with the area's name.
        /// </summary>
        public ServiceProvider ServiceProvider
        {
            get { return new ServiceProvider(Name); }
        }
    }
}
