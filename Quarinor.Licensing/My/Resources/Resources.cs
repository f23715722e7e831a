namespace Quarinor.Licensing.My.Resources
{
    /// <summary>
    /// The licensing library's texts (VB's My.Resources) that its callers show.
    /// </summary>
    public static class Resources
    {
        public static string CONNECTION_COULD_NOT_BE_MADE_FORMAT
        {
            get { return "The connection with the SES server could not be made (port {0} at {1}). Check the server with 'Change SES Server'."; }
        }
    }
}
