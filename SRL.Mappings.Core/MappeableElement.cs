using System.Data;
using Cake.Engine;

namespace SRL.Mappings.Core;

/// <summary>
/// An element of the repository (document, workproduct, traceability project...) mapped from its code in the SAS
/// (the repository's store) and bound to the engine it was loaded with.
/// </summary>
public abstract partial class MappeableElement
{
    private readonly HashSet<MappeableElement> _usingMe = new();

    public int Id { get; set; }

    public string Name { get; set; } = string.Empty;

    public CAKEEngine? Engine { get; protected set; }

    /// <summary>
    /// Loaded for viewing only: it is not to be changed through this instance.
    /// </summary>
    public bool ForView { get; protected set; }

    /// <summary>
    /// The table of the repository that holds the elements of this kind (id and name columns), if any.
    /// </summary>
    protected virtual string? SASTable => null;

    /// <summary>
    /// The elements that use this one (and are released with it).
    /// </summary>
    public IReadOnlyCollection<MappeableElement> UsingMe => _usingMe;

    public void RegisterAsUsingMe(MappeableElement element)
    {
        _usingMe.Add(element);
    }

    /// <summary>
    /// The element with this code; its name is read from the repository the engine is opened on (an engine built
    /// in memory has none, and the element then carries its code only).
    /// </summary>
    public static T LoadMEFromSAS<T>(int codeInSAS, CAKEEngine engine, object? configuration = null, bool forView = false)
        where T : MappeableElement, new()
    {
        var element = new T { Id = codeInSAS, Engine = engine, ForView = forView };
        var connections = engine?.Connection;
        if (connections != null && element.SASTable != null)
        {
            using IDbConnection connection = connections.CreateConnection();
            connection.Open();
            using IDbCommand command = connection.CreateCommand();
            command.CommandText = $"SELECT name FROM {element.SASTable} WHERE id = @p0";
            var parameter = command.CreateParameter();
            parameter.ParameterName = "@p0";
            parameter.Value = codeInSAS;
            command.Parameters.Add(parameter);
            element.Name = command.ExecuteScalar() as string ?? string.Empty;
        }
        return element;
    }
}
