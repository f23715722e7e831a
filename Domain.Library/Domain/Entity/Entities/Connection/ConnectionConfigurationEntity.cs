namespace Domain.Entity.Entities.Connection;

/// <summary>
/// Row of connection_configurations: a connection and the ids of its modules, serialized as a list.
/// </summary>
public class ConnectionConfigurationEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? SerializedModulesInConnection { get; set; }
    public int? ConnectionTypeAsInteger { get; set; }
    public DateTime? LastModificationDate { get; set; }
}
