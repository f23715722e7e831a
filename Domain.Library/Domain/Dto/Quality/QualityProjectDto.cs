namespace Domain.Dto.Quality;

/// <summary>
/// A project of the quality database (IrqaProject).
/// </summary>
public class QualityProjectDto
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Code { get; set; }
}
