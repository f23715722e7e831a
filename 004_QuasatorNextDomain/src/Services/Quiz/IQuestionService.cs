/*
 * Declares question create, read, update and delete, bulk creation and deletion, and per-question
 * images stored as raw bytes; every call returns a Result with an AppError on failure.
 */
using Cake.Next.Domain.Core;
using Quasator.Next.Domain.Dtos.Quiz;

namespace Quasator.Next.Domain.Services.Quiz;

/// <summary>
/// The question bank of the quizzes, with the questions' images.
/// </summary>
public interface IQuestionService
{
    /// <summary>
    /// Reads return QuestionWithQuizzesDto, while create and update take and return the plainer
    /// QuestionDto.
    /// </summary>
    Task<Result<List<QuestionWithQuizzesDto>, AppError>> GetAllQuestions();

    Task<Result<QuestionWithQuizzesDto, AppError>> GetQuestionById(int questionId);

    Task<Result<QuestionDto, AppError>> CreateQuestion(QuestionDto question);

    Task<Result<QuestionDto, AppError>> UpdateQuestion(QuestionDto question);

    /// <summary>
    /// Bulk creation reports through a BulkCreateQuestionsResultDto instead of a list of created
    /// questions.
    /// </summary>
    Task<Result<BulkCreateQuestionsResultDto, AppError>> CreateQuestions(List<QuestionDto> questions);

    Task<Result<bool, AppError>> DeleteQuestion(int questionId);

    Task<Result<bool, AppError>> DeleteAllQuestions();

    Task<Result<bool, AppError>> DeleteQuestions(List<int> questionIds);

    Task<Result<byte[], AppError>> GetQuestionImage(int questionId);

    Task<Result<bool, AppError>> SetQuestionImage(int questionId, byte[] image);

    Task<Result<bool, AppError>> DeleteQuestionImage(int questionId);
}
