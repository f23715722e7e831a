namespace Domain.Model.Cake;

/// <summary>
/// A language of the repository (table languages).
/// </summary>
public class Language
{
    public int LanguageId { get; set; }
    public string Initial { get; set; } = string.Empty;
    public string? Name { get; set; }
}
