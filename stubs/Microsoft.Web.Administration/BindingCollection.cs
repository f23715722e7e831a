// Stand-in for IIS's BindingCollection; a certificate binding is an https one.
using System.Collections.Generic;

namespace Microsoft.Web.Administration
{
    public sealed class BindingCollection : List<Binding>
    {
        public Binding Add(string bindingInformation, byte[] certificateHash, string certificateStoreName)
        {
            var binding = new Binding("https", bindingInformation);
            Add(binding);
            return binding;
        }
    }
}
