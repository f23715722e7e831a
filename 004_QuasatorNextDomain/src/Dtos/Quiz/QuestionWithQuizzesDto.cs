using System.Collections.Generic;

namespace Quasator.Next.Domain.Dtos.Quiz;

/// <summary>
/// A question plus the quizzes that reference it.
/// </summary>
public class QuestionWithQuizzesDto : QuestionDto
{
    /// <summary>
    /// Quizzes that include this question.
    /// </summary>
    public List<QuizReferenceDto> Quizzes { get; set; } = new();

    /// <summary>
    /// Parameterless constructor leaves Quizzes as an empty list and every inherited property at
    /// its QuestionDto default.
    /// </summary>
    public QuestionWithQuizzesDto()
    {
    }

    /// <summary>
    /// Copies the source question field by field; Options and Attributes share the source's list
    /// instances, so edits through either object are visible in both.
    /// </summary>
    public QuestionWithQuizzesDto(QuestionDto source, List<QuizReferenceDto> quizzes = null)
    {
        if (source == null)
        {
            // A null source yields the same state as the parameterless constructor, with Quizzes
            // still an empty list.
            return;
        }

        Id = source.Id;
        Text = source.Text;
        IsMultiselection = source.IsMultiselection;
        RequiredAnswerCount = source.RequiredAnswerCount;
        Options = source.Options;
        Attributes = source.Attributes;
        Quizzes = quizzes ?? new List<QuizReferenceDto>();
    }
}
