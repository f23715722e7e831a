namespace Domain.Entity.Entities.Quality;

/// <summary>
/// Row of the quality database's IrqaProject: a project of a database (schema: Quarinor.Dal/Sql/quality.mariadb.sql).
/// </summary>
public class IrqaProjectEntity
{
    public int Id { get; set; }
    public int DatabaseId { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Code { get; set; } = string.Empty;
}
