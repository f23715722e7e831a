namespace Domain.Entity.Entities.Quality;

/// <summary>
/// Row of the quality database's IrqaDataBase: a requirements-tool database (schema: Quarinor.Dal/Sql/quality.mariadb.sql).
/// </summary>
public class IrqaDataBaseEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public int Type { get; set; }
}
