using System.Data;
using Cake.Engine;

namespace SRL.Mappings.Core;

public abstract partial class MappeableElement
{
    /// <summary>
    /// The element's code in its source (the requirements tool it was read from), if loaded by it.
    /// </summary>
    public string? CodeInSource { get; protected set; }

    /// <summary>
    /// The column of <see cref="SASTable"/> that holds the elements' codes in their source, if any.
    /// </summary>
    protected virtual string? SASCodeInSourceColumn => null;

    /// <summary>
    /// The element with this code in its source; its id and name are read from the repository the engine is
    /// opened on (an engine built in memory has none, and the element then carries its code only). The
    /// container and content flags of the desktop mapping are not used by the web sessions.
    /// </summary>
    public static T LoadMEFromSAS<T>(string codeInSource, CAKEEngine engine, object? configuration = null, bool forView = false,
        object? container = null, bool loadContent = false)
        where T : MappeableElement, new()
    {
        var element = new T { CodeInSource = codeInSource, Engine = engine, ForView = forView };
        var connections = engine?.Connection;
        if (connections != null && element.SASTable != null && element.SASCodeInSourceColumn != null)
        {
            using IDbConnection connection = connections.CreateConnection();
            connection.Open();
            using IDbCommand command = connection.CreateCommand();
            command.CommandText = $"SELECT id, name FROM {element.SASTable} WHERE {element.SASCodeInSourceColumn} = @p0";
            var parameter = command.CreateParameter();
            parameter.ParameterName = "@p0";
            parameter.Value = codeInSource;
            command.Parameters.Add(parameter);
            using IDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                element.Id = reader.GetInt32(0);
                element.Name = reader.GetString(1);
            }
        }
        return element;
    }
}
