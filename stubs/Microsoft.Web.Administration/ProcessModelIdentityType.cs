// Stand-in for IIS's ProcessModelIdentityType.
namespace Microsoft.Web.Administration
{
    public enum ProcessModelIdentityType
    {
        ApplicationPoolIdentity,
        SpecificUser
    }
}
