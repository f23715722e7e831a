using System.Collections.Generic;

namespace Ralleno.NET.Core.Drivers
{
    /// <summary>
    /// Base database contract: Connect must come before SetQuery, and Disconnect releases the
    /// connection.
    /// </summary>
    public interface IRallenoDatabaseDriver
    {
        /// <summary>
        /// Start database connection
        /// </summary>
        void Connect();

        /// <summary>
        /// Disconnect the database connection
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Make database query
        /// </summary>
        /// <typeparam name="T">type obtained in the search</typeparam>
        /// <param name="command">Command</param>
        /// <returns>list of results</returns>
        List<T> SetQuery<T>(string command);
    }
}
