using Domain.Dto.Module;

namespace Quasator.Next.Domain.Dtos.Connection;

/// <summary>
/// Represents a connection to a remote SES service
/// </summary>
public class ConnectionDto
{
    /// <summary>
    /// Gets or sets the connection identifier.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Gets or sets the connection name.
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// Remote SES service user name.
    /// </summary>
    public string? User { get; set; }

    /// <summary>
    /// Selected remote SES service modules.
    /// </summary>
    public HashSet<int> ModulesIds{ get; set; }

    /// <summary>
    /// Information about all the remote SES modules.
    /// </summary>
    public List<ModuleDto>? ModuleDtos { get; set; }

    /// <summary>
    /// Whether the connection is to another local instance of SES or to a remote instance.
    /// </summary>
    public bool Shared { get; set; }

    /// <summary>
    /// Connector identifier
    /// </summary>
    public int? ConnectorIdentifier { get; set; }

    /// <summary>
    /// Last update on the backing connection artifact.
    /// </summary>
    public DateTime? LastModificationDate { get; set; }
}
