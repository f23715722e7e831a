/*
 * Declares quiz template create, read, update and delete, and the editing of a quiz's question
 * list: add, update, remove, link existing questions by id and reorder. All calls return a Result
 * with an AppError.
 */
using Cake.Next.Domain.Core;
using Quasator.Next.Domain.Dtos.Quiz;

namespace Quasator.Next.Domain.Services.Quiz;

/// <summary>
/// Quiz templates and the questions linked to them.
/// </summary>
public interface IQuizService
{
    /// <summary>
    /// The list returns QuizTemplateDto items, while GetQuizById returns a QuizDto.
    /// </summary>
    Task<Result<List<QuizTemplateDto>, AppError>> GetAllLiteQuizzes();

    Task<Result<QuizDto, AppError>> GetQuizById(int quizId);

    Task<Result<QuizTemplateDto, AppError>> CreateQuizTemplate(QuizTemplateDto quizTemplateDto);

    Task<Result<QuizTemplateDto, AppError>> UpdateQuizTemplate(QuizTemplateDto quizTemplateDto);

    Task<Result<QuestionDto, AppError>> AddQuestionToQuiz(int quizId, QuestionDto question);

    Task<Result<QuestionDto, AppError>> UpdateQuestionInQuiz(int quizId, QuestionDto question);

    Task<Result<bool, AppError>> DeleteQuestionFromQuiz(int quizId, int questionId);

    Task<Result<bool, AppError>> DeleteQuestionsFromQuiz(int quizId, List<int> questionIds);

    Task<Result<bool, AppError>> DeleteQuizTemplate(int quizId);

    Task<Result<QuizTemplateDto, AppError>> LinkQuestionsToQuiz(int quizId, List<int> questionIds);

    /// <summary>
    /// Takes the question ids in their new order and returns the template as a QuizTemplateDto.
    /// </summary>
    Task<Result<QuizTemplateDto, AppError>> ReorderQuizQuestions(int quizId, List<int> questionIds);
}
