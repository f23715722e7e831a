namespace Domain.Dto.Cake;

/// <summary>
/// A grammatical (a relation word of the repository's vocabulary).
/// </summary>
public class GrammaticalDto
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
}
