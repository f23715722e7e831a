namespace Quarinor.Licensing
{
    public partial class RqsParameters
    {
        /// <summary>
        /// Whether the clients may remember the users' passwords of the requirements tools (not unless the server says so).
        /// </summary>
        public bool CanRememberRmsPasswords { get; set; }

        /// <summary>
        /// The name of the quality database's connection.
        /// </summary>
        public string RqsDbConnectionName { get; set; }
    }
}
