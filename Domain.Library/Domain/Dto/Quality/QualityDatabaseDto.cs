namespace Domain.Dto.Quality;

/// <summary>
/// A requirements-tool database of the quality database (IrqaDataBase).
/// </summary>
public class QualityDatabaseDto
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public int Type { get; set; }
}
