/*
 * Adds a named parameter to any IDbCommand through the command's own CreateParameter, so the same
 * call works with any ADO.NET provider.
 */
using System.Data;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// Parameters of the repository queries.
    /// </summary>
    internal static class DbCommandExtensions
    {
        public static void AddParameter(this IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // The value is assigned exactly as given; a null is not turned into DBNull here.
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
