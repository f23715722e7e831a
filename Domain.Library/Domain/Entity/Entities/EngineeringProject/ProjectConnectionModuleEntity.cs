namespace Domain.Entity.Entities.EngineeringProject;

/// <summary>
/// Row of engineering_connection_modules: a repository module held by a connection node.
/// </summary>
public class ProjectConnectionModuleEntity
{
    public int ConnectionId { get; set; }
    public int ModuleId { get; set; }
}
