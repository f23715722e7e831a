/*
 * Manages quiz templates and their questions through two repositories, reporting validation and
 * storage problems as Result failures carrying an AppError rather than throwing. Each public
 * method checks its arguments, loads the quiz template, then writes. A template's QuestionIds list
 * is the only link between a quiz and its questions and also fixes their order. Every change to
 * that list goes through UpdateQuizQuestionIds as a partial update of that one field. Unlinking
 * questions and deleting a template never call Delete on the question repository; only
 * AddQuestionToQuiz does, to undo a question whose linking failed.
 */
namespace Quasator.Next.Infrastructure.Services.Quiz
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Cake.Next.Domain.Core;
    using global::Domain.Entity;
    using global::Domain.Entity.Entities.Quiz;
    using Quasator.Next.Domain.Dtos.Quiz;
    using Quasator.Next.Domain.Dtos.Quiz.Extensions;
    using Quasator.Next.Domain.Services.Quiz;

    /// <summary>
        /// Provides the Quiz management operations.
        /// </summary>
        public class QuizService : IQuizService
        {
            /// <summary>
            /// Holds the templates, whose QuestionIds field is read and rewritten by every method
            /// that changes quiz membership or order.
            /// </summary>
            private readonly IEntityRepository<QuizTemplateEntity> _quizTemplateRepository;
            /// <summary>
            /// Holds the question records themselves; they are linked to a quiz only through the
            /// template's QuestionIds.
            /// </summary>
            private readonly IEntityRepository<QuestionEntity> _questionRepository;
    
            /// <summary>
            /// Initializes a new instance of the <see cref="QuizService"/> class.
            /// </summary>
            /// <param name="quizTemplateRepository">The Quiz template repository.</param>
            /// <param name="questionRepository">The Question repository.</param>
            public QuizService(IEntityRepository<QuizTemplateEntity> quizTemplateRepository, IEntityRepository<QuestionEntity> questionRepository)
            {
                // Both repositories are required, so every later call can use them without null
                // checks.
                _quizTemplateRepository = quizTemplateRepository ?? throw new ArgumentNullException(nameof(quizTemplateRepository));
                _questionRepository = questionRepository ?? throw new ArgumentNullException(nameof(questionRepository));
            }
    
            /// <inheritdoc />
            public async Task<Result<List<QuizTemplateDto>, AppError>> GetAllLiteQuizzes()
            {
                // Loads every template but none of its questions, so the returned dtos carry only
                // template data.
                var repositoryResult = await _quizTemplateRepository.GetAll();
                if (repositoryResult.IsFailure)
                {
                    return Result<List<QuizTemplateDto>, AppError>.Failure(repositoryResult.Error);
                }
                
                // Each entity maps through ToDto; if the repository returns no templates, the
                // result is a successful empty list.
                return Result<List<QuizTemplateDto>, AppError>.Success(repositoryResult.Value.Select(qt => qt.ToDto()).ToList());
            }
    
            /// <inheritdoc />
            public async Task<Result<QuizDto, AppError>> GetQuizById(int quizId)
            {
                // The id is not range-checked here; a non-positive or unknown id is left to
                // GetById to reject.
                var quizTemplateResult = await _quizTemplateRepository.GetById(quizId);
                if (quizTemplateResult.IsFailure)
                {
                    return Result<QuizDto, AppError>.Failure(quizTemplateResult.Error);
                }
                var quizTemplate = quizTemplateResult.Value;
                // A template with null QuestionIds is treated as having no questions.
                var questionIds = quizTemplate.QuestionIds ?? new List<int>();
                // Questions are fetched in one batch by the ids stored on the template.
                var questionsResult = await _questionRepository.GetByIds(questionIds);
                if (questionsResult.IsFailure)
                {
                    return Result<QuizDto, AppError>.Failure(questionsResult.Error);
                }
                var questions = questionsResult.Value;
                // Questions are mapped in the order GetByIds returns them; nothing here sorts them
                // to match QuestionIds.
                var quizDto = new QuizDto(
                    quizTemplate.ToDto(),
                    questions.Select(q => q.ToDto()).ToList()
                );
                return Result<QuizDto, AppError>.Success(quizDto);
            }
            
            /// <inheritdoc />
            public async Task<Result<QuizTemplateDto, AppError>> CreateQuizTemplate(QuizTemplateDto quizTemplateDto)
            {
                // Null input and a blank name (empty or whitespace only) are rejected before
                // anything is stored.
                if (quizTemplateDto is null)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(new AppError("InvalidInput", "Quiz template must not be null."));
                }
                if (string.IsNullOrWhiteSpace(quizTemplateDto.Name))
                {
                    return Result<QuizTemplateDto, AppError>.Failure(new AppError("InvalidInput", "Quiz template name must not be empty."));
                }
                // The dto is converted to an entity, and its question links are then set
                // explicitly in the next step.
                var entity = quizTemplateDto.ToEntity();
                // Whatever ToEntity placed in QuestionIds is replaced by an empty list, so a new
                // template always starts unlinked; questions are attached later by
                // AddQuestionToQuiz or LinkQuestionsToQuiz.
                entity.QuestionIds = new List<int>();
                // The returned dto is built from the entity the repository hands back, not from
                // the input, so values the repository assigns, such as the id, are included.
                var createResult = await _quizTemplateRepository.Create(entity);
                if (createResult.IsFailure)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(createResult.Error);
                }
                return Result<QuizTemplateDto, AppError>.Success(createResult.Value.ToDto());
            }
    
            /// <inheritdoc />
            public async Task<Result<QuizTemplateDto, AppError>> UpdateQuizTemplate(QuizTemplateDto quizTemplateDto)
            {
                if (quizTemplateDto is null)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(new AppError("InvalidInput", "Quiz template must not be null."));
                }
                // An update needs a real id; 0 or a negative value fails before any repository
                // call.
                if (quizTemplateDto.Id <= 0)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(new AppError("InvalidInput", "Quiz template Id must be a positive integer."));
                }
                if (string.IsNullOrWhiteSpace(quizTemplateDto.Name))
                {
                    return Result<QuizTemplateDto, AppError>.Failure(new AppError("InvalidInput", "Quiz template name must not be empty."));
                }
                // Loading first means a missing template yields the repository's GetById error
                // instead of an Update on an absent row.
                var existingResult = await _quizTemplateRepository.GetById(quizTemplateDto.Id);
                if (existingResult.IsFailure)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(existingResult.Error);
                }
                // Only the listed fields are written; QuestionIds is not among them, so editing
                // template details never changes which questions are linked or their order.
                var partialEntity = new PartialEntity<QuizTemplateEntity>()
                    .Set(e => e.Name, quizTemplateDto.Name.TruncateForArtifactName())
                    .Set(e => e.Description, quizTemplateDto.Description)
                    .Set(e => e.DurationMinutes, quizTemplateDto.DurationMinutes)
                    .Set(e => e.IsActive, quizTemplateDto.IsActive)
                    .Set(e => e.IsRetriable, quizTemplateDto.IsRetriable)
                    .Set(e => e.IsDownloadable, quizTemplateDto.IsDownloadable)
                    .Set(e => e.HasCorrectAnswers, quizTemplateDto.HasCorrectAnswers ?? true);
                
                // The dto returned is mapped from the updated entity the repository hands back.
                var updateResult = await _quizTemplateRepository.Update(quizTemplateDto.Id, partialEntity);
                if (updateResult.IsFailure)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(updateResult.Error);
                }
                
                return Result<QuizTemplateDto, AppError>.Success(updateResult.Value.ToDto());
            }
    
            /// <inheritdoc />
            public async Task<Result<QuestionDto, AppError>> AddQuestionToQuiz(int quizId, QuestionDto question)
            {
                // Every check that needs no storage runs first, so bad input never triggers a read
                // or a write.
                if (quizId <= 0)
                {
                    return Result<QuestionDto, AppError>.Failure(new AppError("InvalidInput", "Quiz template Id must be a positive integer."));
                }
                if (question is null)
                {
                    return Result<QuestionDto, AppError>.Failure(new AppError("InvalidInput", "Question must not be null."));
                }
                if (string.IsNullOrWhiteSpace(question.Text))
                {
                    return Result<QuestionDto, AppError>.Failure(new AppError("InvalidInput", "Question text must not be empty."));
                }
                // The quiz is loaded before the question is created, so an unknown quiz leaves no
                // orphan question behind.
                var quizTemplateResult = await _quizTemplateRepository.GetById(quizId);
                if (quizTemplateResult.IsFailure)
                {
                    return Result<QuestionDto, AppError>.Failure(quizTemplateResult.Error);
                }
                var quizTemplate = quizTemplateResult.Value;
                var questionEntity = question.ToEntity();
                // An empty SerializedOptions after ToEntity is treated as a serialization failure
                // and stops the call before Create, so nothing is stored.
                if (string.IsNullOrEmpty(questionEntity.SerializedOptions))
                {
                    return Result<QuestionDto, AppError>.Failure(new AppError("SerializationError", "Failed to serialize question options."));
                }
                // The question must exist first, because its id is needed to link it to the quiz.
                var createQuestionResult = await _questionRepository.Create(questionEntity);
                if (createQuestionResult.IsFailure)
                {
                    return Result<QuestionDto, AppError>.Failure(createQuestionResult.Error);
                }
                var createdQuestion = createQuestionResult.Value;
                // The new id is appended, so a freshly added question always comes last in the
                // quiz order.
                var questionIds = quizTemplate.QuestionIds ?? new List<int>();
                questionIds.Add(createdQuestion.Id);
                // The full list, including the new id, replaces the stored QuestionIds.
                var linkResult = await UpdateQuizQuestionIds(quizTemplate.Id, questionIds);
                if (linkResult.IsFailure)
                {
                    // Compensate: roll back the dangling question so a retry is safe.
                    await _questionRepository.Delete(createdQuestion.Id);
                    // The caller gets the linking error; the result of the Delete call above is
                    // not inspected.
                    return Result<QuestionDto, AppError>.Failure(linkResult.Error);
                }
                // The dto comes from the created entity, so it carries the id assigned on
                // creation.
                return Result<QuestionDto, AppError>.Success(createdQuestion.ToDto());
            }
    
            /// <inheritdoc />
            public async Task<Result<QuestionDto, AppError>> UpdateQuestionInQuiz(int quizId, QuestionDto question)
            {
                if (quizId <= 0)
                {
                    return Result<QuestionDto, AppError>.Failure(new AppError("InvalidInput", "Quiz template Id must be a positive integer."));
                }
                if (question is null)
                {
                    return Result<QuestionDto, AppError>.Failure(new AppError("InvalidInput", "Question must not be null."));
                }
                // The question id must be positive because it selects both the membership check
                // and the record to update.
                if (question.Id <= 0)
                {
                    return Result<QuestionDto, AppError>.Failure(new AppError("InvalidInput", "Question Id must be a positive integer."));
                }
                if (string.IsNullOrWhiteSpace(question.Text))
                {
                    return Result<QuestionDto, AppError>.Failure(new AppError("InvalidInput", "Question text must not be empty."));
                }
                var quizTemplateResult = await _quizTemplateRepository.GetById(quizId);
                if (quizTemplateResult.IsFailure)
                {
                    return Result<QuestionDto, AppError>.Failure(quizTemplateResult.Error);
                }
                var quizTemplate = quizTemplateResult.Value;
                var questionIds = quizTemplate.QuestionIds ?? new List<int>();
                // A question can only be edited through a quiz that lists it. This stops edits to
                // another quiz's question through the wrong quiz id.
                if (!questionIds.Contains(question.Id))
                {
                    return Result<QuestionDto, AppError>.Failure(new AppError("QuestionNotInQuiz", $"Question {question.Id} is not part of quiz {quizId}."));
                }
                // Checks that the question record still exists. A stale id left in QuestionIds
                // then fails with the repository's error rather than at Update.
                var existingQuestionResult = await _questionRepository.GetById(question.Id);
                if (existingQuestionResult.IsFailure)
                {
                    return Result<QuestionDto, AppError>.Failure(existingQuestionResult.Error);
                }
                // The entity conversion is used to derive Name and the serialized option and
                // attribute fields. The empty-options check mirrors AddQuestionToQuiz.
                var questionEntity = question.ToEntity();
                if (string.IsNullOrEmpty(questionEntity.SerializedOptions))
                {
                    return Result<QuestionDto, AppError>.Failure(new AppError("SerializationError", "Failed to serialize question options."));
                }
                // Text, IsMultiselection and RequiredAnswerCount are taken straight from the dto;
                // Name and the two serialized fields come from ToEntity. The question's quiz links
                // are not touched.
                var partialEntity = new PartialEntity<QuestionEntity>()
                    .Set(e => e.Name, questionEntity.Name)
                    .Set(e => e.Text, question.Text)
                    .Set(e => e.IsMultiselection, question.IsMultiselection)
                    .Set(e => e.RequiredAnswerCount, question.RequiredAnswerCount)
                    .Set(e => e.SerializedOptions, questionEntity.SerializedOptions)
                    .Set(e => e.SerializedAttributes, questionEntity.SerializedAttributes);
                // The returned dto reflects the entity after the partial update.
                var updateQuestionResult = await _questionRepository.Update(question.Id, partialEntity);
                if (updateQuestionResult.IsFailure)
                {
                    return Result<QuestionDto, AppError>.Failure(updateQuestionResult.Error);
                }
                return Result<QuestionDto, AppError>.Success(updateQuestionResult.Value.ToDto());
            }
    
            /// <inheritdoc />
            public async Task<Result<bool, AppError>> DeleteQuestionFromQuiz(int quizId, int questionId)
            {
                if (quizId <= 0)
                {
                    return Result<bool, AppError>.Failure(new AppError("InvalidInput", "Quiz template Id must be a positive integer."));
                }
                // Both ids must be positive before any lookup.
                if (questionId <= 0)
                {
                    return Result<bool, AppError>.Failure(new AppError("InvalidInput", "Question Id must be a positive integer."));
                }
                var quizTemplateResult = await _quizTemplateRepository.GetById(quizId);
                if (quizTemplateResult.IsFailure)
                {
                    return Result<bool, AppError>.Failure(quizTemplateResult.Error);
                }
                var quizTemplate = quizTemplateResult.Value;
                var questionIds = quizTemplate.QuestionIds ?? new List<int>();
                // Unlinking a question that the quiz does not list is reported as a failure, not
                // ignored.
                if (!questionIds.Contains(questionId))
                {
                    return Result<bool, AppError>.Failure(new AppError("QuestionNotInQuiz", $"Question {questionId} is not part of quiz {quizId}."));
                }
                // List.Remove drops only the first matching entry, which is enough because
                // AddQuestionToQuiz and LinkQuestionsToQuiz avoid duplicates.
                questionIds.Remove(questionId);
                // Only the link is removed; the question record stays in the question repository.
                var linkResult = await UpdateQuizQuestionIds(quizTemplate.Id, questionIds);
                if (linkResult.IsFailure)
                {
                    return Result<bool, AppError>.Failure(linkResult.Error);
                }
                return Result<bool, AppError>.Success(true);
            }
    
            /// <inheritdoc />
            public async Task<Result<bool, AppError>> DeleteQuestionsFromQuiz(int quizId, List<int> questionIds)
            {
                if (quizId <= 0)
                {
                    return Result<bool, AppError>.Failure(new AppError("InvalidInput", "Quiz template Id must be a positive integer."));
                }
                // A null or empty list is rejected, unlike ids that merely are not in the quiz,
                // which are skipped below.
                if (questionIds == null || questionIds.Count == 0)
                {
                    return Result<bool, AppError>.Failure(new AppError("InvalidInput", "At least one question Id is required."));
                }
                var quizTemplateResult = await _quizTemplateRepository.GetById(quizId);
                if (quizTemplateResult.IsFailure)
                {
                    return Result<bool, AppError>.Failure(quizTemplateResult.Error);
                }
                var quizTemplate = quizTemplateResult.Value;
                var currentIds = quizTemplate.QuestionIds ?? new List<int>();
                // Keeps the remaining ids in their original order. For example, current [4, 7, 9]
                // with input [7, 12] gives [4, 9], and 12 is silently ignored.
                var updatedIds = currentIds.Where(id => !questionIds.Contains(id)).ToList();
                // If no id matched, nothing is written and the call still succeeds, so an input of
                // only unknown ids is a no-op.
                if (updatedIds.Count == currentIds.Count)
                {
                    return Result<bool, AppError>.Success(true);
                }
                var linkResult = await UpdateQuizQuestionIds(quizTemplate.Id, updatedIds);
                if (linkResult.IsFailure)
                {
                    return Result<bool, AppError>.Failure(linkResult.Error);
                }
                return Result<bool, AppError>.Success(true);
            }
    
            /// <inheritdoc />
            public async Task<Result<bool, AppError>> DeleteQuizTemplate(int quizId)
            {
                if (quizId <= 0)
                {
                    return Result<bool, AppError>.Failure(new AppError("InvalidInput", "Quiz template Id must be a positive integer."));
                }
                // The existence check makes an unknown id fail with GetById's error before Delete
                // is attempted.
                var quizTemplateResult = await _quizTemplateRepository.GetById(quizId);
                if (quizTemplateResult.IsFailure)
                {
                    return Result<bool, AppError>.Failure(quizTemplateResult.Error);
                }
                // Only the template is deleted; the questions it listed are left in the question
                // repository.
                var deleteResult = await _quizTemplateRepository.Delete(quizId);
                if (deleteResult.IsFailure)
                {
                    return Result<bool, AppError>.Failure(deleteResult.Error);
                }
                return Result<bool, AppError>.Success(true);
            }

            /// <inheritdoc />
            public async Task<Result<QuizTemplateDto, AppError>> LinkQuestionsToQuiz(int quizId, List<int> questionIds)
            {
                if (quizId <= 0)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(new AppError("InvalidInput", "Quiz template Id must be a positive integer."));
                }
                // An empty request is rejected; individual ids are checked inside the loop.
                if (questionIds == null || questionIds.Count == 0)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(new AppError("InvalidInput", "At least one question Id is required."));
                }
                var quizTemplateResult = await _quizTemplateRepository.GetById(quizId);
                if (quizTemplateResult.IsFailure)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(quizTemplateResult.Error);
                }
                var quizTemplate = quizTemplateResult.Value;
                var questionIdsFinal = quizTemplate.QuestionIds ?? new List<int>();
                // The set is seeded with the ids already linked, so both existing ids and repeats
                // within the input are skipped. Existing [3, 5] with input [5, 8, 8, 2] becomes
                // [3, 5, 8, 2].
                var seenIds = new HashSet<int>(questionIdsFinal);
                foreach (var qid in questionIds)
                {
                    // A non-positive id anywhere aborts the whole call. Ids already appended to
                    // the in-memory list are discarded because nothing has been written yet.
                    if (qid <= 0)
                    {
                        return Result<QuizTemplateDto, AppError>.Failure(new AppError("InvalidInput", "Question Id must be a positive integer."));
                    }
                    // HashSet.Add returns false for an id already seen, which is what keeps the
                    // list free of duplicates while preserving input order.
                    if (seenIds.Add(qid))
                    {
                        questionIdsFinal.Add(qid);
                    }
                }
                // The ids are not checked against the question repository, and the write happens
                // even when every id was already linked.
                var linkResult = await UpdateQuizQuestionIds(quizTemplate.Id, questionIdsFinal);
                if (linkResult.IsFailure)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(linkResult.Error);
                }
                // The template is read again because UpdateQuizQuestionIds returns only a bool,
                // and the caller needs the stored state.
                var templateResult = await _quizTemplateRepository.GetById(quizId);
                if (templateResult.IsFailure)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(templateResult.Error);
                }
                return Result<QuizTemplateDto, AppError>.Success(templateResult.Value.ToDto());
            }

            /// <inheritdoc />
            public async Task<Result<QuizTemplateDto, AppError>> ReorderQuizQuestions(int quizId, List<int> questionIds)
            {
                if (quizId <= 0)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(new AppError("InvalidInput", "Quiz template Id must be a positive integer."));
                }
                if (questionIds == null || questionIds.Count == 0)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(new AppError("InvalidInput", "At least one question Id is required."));
                }
                var quizTemplateResult = await _quizTemplateRepository.GetById(quizId);
                if (quizTemplateResult.IsFailure)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(quizTemplateResult.Error);
                }
                var quizTemplate = quizTemplateResult.Value;
                var currentIds = quizTemplate.QuestionIds ?? new List<int>();
                // The three checks below together require the input to be exactly a reordering of
                // the current ids. Current [4, 7, 9] accepts [9, 4, 7], fails [9, 4, 4] on
                // duplicates, and fails [9, 4, 8] on membership.
                if (questionIds.Count != currentIds.Count)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(new AppError("InvalidInput", "The question list must contain exactly the questions of the quiz."));
                }
                // Distinct must run before the membership test, because [9, 4, 4] has the right
                // count and every id is in the quiz.
                if (questionIds.Distinct().Count() != questionIds.Count)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(new AppError("InvalidInput", "The question list must not contain duplicated ids."));
                }
                var currentSet = new HashSet<int>(currentIds);
                if (questionIds.Any(id => !currentSet.Contains(id)))
                {
                    return Result<QuizTemplateDto, AppError>.Failure(new AppError("QuestionNotInQuiz", "The question list must contain exactly the questions of the quiz."));
                }
                // The input list is written as is, so its order becomes the quiz's question order.
                var linkResult = await UpdateQuizQuestionIds(quizId, questionIds);
                if (linkResult.IsFailure)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(linkResult.Error);
                }
                // The template is read again to return the stored order rather than the input
                // list.
                var templateResult = await _quizTemplateRepository.GetById(quizId);
                if (templateResult.IsFailure)
                {
                    return Result<QuizTemplateDto, AppError>.Failure(templateResult.Error);
                }
                return Result<QuizTemplateDto, AppError>.Success(templateResult.Value.ToDto());
            }

            /// <summary>
            /// This is the only place QuestionIds is written. Callers build the complete new list
            /// themselves, and it replaces the stored one as a whole. The updated entity is
            /// discarded and only success or the repository error is returned.
            /// </summary>
            private async Task<Result<bool, AppError>> UpdateQuizQuestionIds(int quizId, List<int> questionIds)
            {
                var partialEntity = new PartialEntity<QuizTemplateEntity>()
                    .Set(e => e.QuestionIds, questionIds);
                var updateResult = await _quizTemplateRepository.Update(quizId, partialEntity);
                if (updateResult.IsFailure)
                {
                    return Result<bool, AppError>.Failure(updateResult.Error);
                }
                return Result<bool, AppError>.Success(true);
            }
        }
}
