namespace Cake.Security.Properties
{
    /// <summary>
    /// The texts of the security checks.
    /// </summary>
    public static class SecurityResource
    {
        /// <summary>
        /// Refusal of an operation: {0} user, {1} machine, {2} operation, {3} permission code, {4} permission.
        /// </summary>
        public static string CanExecuteFalse =>
            "You do not have permission to perform the \"{2}\" operation.\nUser: {0}\nMachine: {1}\nPermission code: {3}\nPermission: {4}";
    }
}
