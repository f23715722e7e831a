namespace Domain.Entity.Entities.Quiz;

/// <summary>
/// A quiz: its settings and the ids of its questions, in the quiz's order.
/// </summary>
public class QuizTemplateEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public int? DurationMinutes { get; set; }
    public bool? IsActive { get; set; }
    public bool? IsRetriable { get; set; }
    public bool? IsDownloadable { get; set; }
    public bool? HasCorrectAnswers { get; set; }
    public List<int>? QuestionIds { get; set; }
}
