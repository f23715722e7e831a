namespace Cake.Utilities
{
    /// <summary>
    /// What a program run for an administrative function (its -af switch) writes to its output file when it cannot
    /// perform the function.
    /// </summary>
    public static partial class AdministrativeRightsProcessInvoker
    {
        public static string GetFunctionParameterValueUnknown(string parameter, string value, string[] args)
        {
            return string.Format("Unknown value '{0}' for the parameter {1} (arguments: {2}).", value, parameter, string.Join(" ", args ?? new string[0]));
        }

        public static string GetAdministratorRightsNeededMessage()
        {
            return "This function needs administrator rights.";
        }

        public static string GetCannotPerformActionMessageBecauseTheOutputFileParameterWasNotFound(string[] args)
        {
            return string.Format("Cannot perform the action: the output file parameter was not found (arguments: {0}).", string.Join(" ", args ?? new string[0]));
        }
    }
}
