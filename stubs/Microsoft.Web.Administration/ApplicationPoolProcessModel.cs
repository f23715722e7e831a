// Stand-in for IIS's ApplicationPoolProcessModel: the identity a pool runs as.
namespace Microsoft.Web.Administration
{
    public sealed class ApplicationPoolProcessModel
    {
        public ProcessModelIdentityType IdentityType { get; set; } = ProcessModelIdentityType.ApplicationPoolIdentity;

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
