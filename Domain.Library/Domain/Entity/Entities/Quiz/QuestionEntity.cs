namespace Domain.Entity.Entities.Quiz;

/// <summary>
/// A quiz question. Its options and attributes are kept as JSON in one column each; the snapshot is the question's
/// image.
/// </summary>
public class QuestionEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Text { get; set; }
    public bool? IsMultiselection { get; set; }
    public int? RequiredAnswerCount { get; set; }
    public string? SerializedOptions { get; set; }
    public string? SerializedAttributes { get; set; }
    public byte[]? Snapshot { get; set; }
}
