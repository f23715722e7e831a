namespace Quarinor.Licensing
{
    /// <summary>
    /// Names of the policies the Quarinor server grants to a user.
    /// </summary>
    public static class Policies
    {
        public const string AdminRightsPolicy = "AdminRights";
    }
}
