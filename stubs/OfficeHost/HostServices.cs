// Example host (stand-in for Word's and Excel's part): what the application hands an add-in it loads.
using System;

namespace OfficeHost
{
    public class HostServices : IServiceProvider
    {
        private readonly object application;

        public HostServices(object application)
        {
            this.application = application;
        }

        public object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(application) ? application : null;
        }
    }
}
