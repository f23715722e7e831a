// Stand-in for IIS's Binding: protocol and "address:port:host" information.
namespace Microsoft.Web.Administration
{
    public sealed class Binding
    {
        internal Binding(string protocol, string bindingInformation)
        {
            Protocol = protocol;
            BindingInformation = bindingInformation;
        }

        public string Protocol { get; }

        public string BindingInformation { get; }
    }
}
