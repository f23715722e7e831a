// Example host (stand-in for Word's part): what Word hands an add-in it loads.
using System;

namespace OfficeHost
{
    public class HostServices : IServiceProvider
    {
        private readonly Microsoft.Office.Interop.Word.Application application;

        public HostServices(Microsoft.Office.Interop.Word.Application application)
        {
            this.application = application;
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(Microsoft.Office.Interop.Word.Application) ? application : null;
        }
    }
}
