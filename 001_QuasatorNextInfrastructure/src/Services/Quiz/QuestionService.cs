/*
 * Validates requests about quiz questions, passes them to a question repository and reports each
 * outcome through a Result carrying an AppError instead of throwing. Reads pair each question with
 * the quiz templates that list its id. They do this by building, on every call, a map from
 * question id to template references out of all templates. Deletes first strip the affected ids
 * from each template's QuestionIds and only then remove the questions, stopping at the first
 * repository failure. Image calls confirm the question exists before reading, writing or deleting
 * its stored snapshot.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cake.Next.Domain.Core;
using Domain.Entity;
using Domain.Entity.Entities.Quiz;
using Quasator.Next.Domain.Dtos.Quiz;
using Quasator.Next.Domain.Dtos.Quiz.Extensions;
using Quasator.Next.Domain.Services.Quiz;
using Quasator.Next.Infrastructure.Utils;

namespace Quasator.Next.Infrastructure.Services.Quiz
{
    /// <summary>
    /// Service for quiz questions: CRUD, bulk operations, image handling and
    /// per‑question quiz references.
    /// </summary>
    public class QuestionService : IQuestionService
    {
        /// <summary>
        /// Holds question rows and also their image snapshots, which are read and written through
        /// separate GetSnapshotById, SetSnapshot and DeleteSnapshot calls.
        /// </summary>
        private readonly IEntityRepository<QuestionEntity> _questionRepository;
        /// <summary>
        /// Read to find which templates reference a question, and updated to drop question ids from
        /// templates before questions are deleted.
        /// </summary>
        private readonly IEntityRepository<QuizTemplateEntity> _quizTemplateRepository;

        /// <summary>
        /// 5 * 1024 * 1024 = 5,242,880 bytes. SetQuestionImage rejects only lengths strictly
        /// greater than this, so an image of exactly 5,242,880 bytes is accepted.
        /// </summary>
        private const int MaxImageSize = 5 * 1024 * 1024;

        public QuestionService(
            IEntityRepository<QuestionEntity> questionRepository,
            IEntityRepository<QuizTemplateEntity> quizTemplateRepository)
        {
            // Constructor null checks are the only place this class throws; every other method
            // returns a Failure result.
            _questionRepository = questionRepository
                ?? throw new System.ArgumentNullException(nameof(questionRepository));
            _quizTemplateRepository = quizTemplateRepository
                ?? throw new System.ArgumentNullException(nameof(quizTemplateRepository));
        }

        public async Task<Result<List<QuestionWithQuizzesDto>, AppError>> GetAllQuestions()
        {
            // Questions are loaded before templates, so a failed question read returns its error
            // without touching the template repository.
            var questionsResult = await _questionRepository.GetAll();
            if (questionsResult.IsFailure)
                return Result<List<QuestionWithQuizzesDto>, AppError>.Failure(questionsResult.Error);

            var usageResult = await BuildUsageMap();
            if (usageResult.IsFailure)
                return Result<List<QuestionWithQuizzesDto>, AppError>.Failure(usageResult.Error);

            var usage = usageResult.Value;

            // Every question is mapped against the same usage map. A question that no template
            // lists gets a null quiz list, not an empty one.
            return Result<List<QuestionWithQuizzesDto>, AppError>.Success(questionsResult.Value
                .Select(q => ToWithQuizzesDto(q, usage))
                .ToList());
        }

        public async Task<Result<QuestionWithQuizzesDto, AppError>> GetQuestionById(int questionId)
        {
            // Ids of zero or below are rejected before any repository call.
            if (questionId <= 0)
                return Result<QuestionWithQuizzesDto, AppError>.Failure(
                    new AppError("InvalidInput", "Question Id must be a positive integer."));

            var questionResult = await _questionRepository.GetById(questionId);
            if (questionResult.IsFailure)
                return Result<QuestionWithQuizzesDto, AppError>.Failure(questionResult.Error);

            // The usage map scans all templates even when only one question is requested.
            var usageResult = await BuildUsageMap();
            if (usageResult.IsFailure)
                return Result<QuestionWithQuizzesDto, AppError>.Failure(usageResult.Error);

            return Result<QuestionWithQuizzesDto, AppError>.Success(
                ToWithQuizzesDto(questionResult.Value, usageResult.Value));
        }

        public async Task<Result<QuestionDto, AppError>> CreateQuestion(QuestionDto question)
        {
            if (question is null)
                return Result<QuestionDto, AppError>.Failure(
                    new AppError("InvalidInput", "Question must not be null."));

            // Whitespace-only text such as "   " is rejected before the DTO is converted.
            if (string.IsNullOrWhiteSpace(question.Text))
                return Result<QuestionDto, AppError>.Failure(
                    new AppError("InvalidInput", "Question text must not be empty."));

            var entity = question.ToEntity();

            // An empty or null SerializedOptions after ToEntity is reported as a serialization
            // failure, so the repository never receives such an entity.
            if (string.IsNullOrEmpty(entity.SerializedOptions))
                return Result<QuestionDto, AppError>.Failure(
                    new AppError("SerializationError", "Failed to serialize question options."));

            var createResult = await _questionRepository.Create(entity);
            if (createResult.IsFailure)
                return Result<QuestionDto, AppError>.Failure(createResult.Error);

            // The DTO is built from the entity the repository returned, so it carries the stored
            // Id that CreateQuestions collects.
            return Result<QuestionDto, AppError>.Success(createResult.Value.ToDto());
        }

        public async Task<Result<QuestionDto, AppError>> UpdateQuestion(QuestionDto question)
        {
            if (question is null)
                return Result<QuestionDto, AppError>.Failure(
                    new AppError("InvalidInput", "Question must not be null."));

            if (question.Id <= 0)
                return Result<QuestionDto, AppError>.Failure(
                    new AppError("InvalidInput", "Question Id must be a positive integer."));

            // Existence is checked before the text, so a missing question with empty text reports
            // the repository's error rather than the empty-text error.
            var existingResult = await _questionRepository.GetById(question.Id);
            if (existingResult.IsFailure)
                return Result<QuestionDto, AppError>.Failure(existingResult.Error);

            if (string.IsNullOrWhiteSpace(question.Text))
                return Result<QuestionDto, AppError>.Failure(
                    new AppError("InvalidInput", "Question text must not be empty."));

            // The entity is built only to obtain Name and the serialized fields. Text,
            // IsMultiselection and RequiredAnswerCount are taken straight from the DTO.
            var entity = question.ToEntity();

            if (string.IsNullOrEmpty(entity.SerializedOptions))
                return Result<QuestionDto, AppError>.Failure(
                    new AppError("SerializationError", "Failed to serialize question options."));

            // Only these six properties are named in the partial update; the image snapshot is
            // changed only through the separate image methods.
            var partial = new PartialEntity<QuestionEntity>()
                .Set(e => e.Name, entity.Name)
                .Set(e => e.Text, question.Text)
                .Set(e => e.IsMultiselection, question.IsMultiselection)
                .Set(e => e.RequiredAnswerCount, question.RequiredAnswerCount)
                .Set(e => e.SerializedOptions, entity.SerializedOptions)
                .Set(e => e.SerializedAttributes, entity.SerializedAttributes);

            var updateResult = await _questionRepository.Update(question.Id, partial);
            if (updateResult.IsFailure)
                return Result<QuestionDto, AppError>.Failure(updateResult.Error);

            return Result<QuestionDto, AppError>.Success(updateResult.Value.ToDto());
        }

        /// <summary>
        /// Bulk create. Returns a successful <c>Result</c> with per‑item errors for
        /// the questions that could not be saved; fails the whole call only when the
        /// input list itself is invalid.
        /// </summary>
        public async Task<Result<BulkCreateQuestionsResultDto, AppError>> CreateQuestions(
            List<QuestionDto> questions)
        {
            // Only a null or empty list fails the whole call; any other problem becomes a per-item
            // error.
            if (questions is null || questions.Count == 0)
                return Result<BulkCreateQuestionsResultDto, AppError>.Failure(
                    new AppError("InvalidInput", "At least one question is required."));

            var createdIds = new List<int>();
            var errors = new List<BulkItemErrorDto>();

            // Items are created one at a time in input order, and each error's Index is the item's
            // position in the list. For three items where item 1 has blank text, CreatedIds holds
            // two ids and Errors holds one entry with Index 1.
            for (var index = 0; index < questions.Count; index++)
            {
                var createResult = await CreateQuestion(questions[index]);
                if (createResult.IsFailure)
                {
                    errors.Add(new BulkItemErrorDto
                    {
                        Index = index,
                        Message = createResult.Error?.Details ?? "Could not create the question."
                    });
                    continue;
                }

                // No deduplication is done, so two identical DTOs create two separate questions.
                createdIds.Add(createResult.Value.Id);
            }

            return Result<BulkCreateQuestionsResultDto, AppError>.Success(new BulkCreateQuestionsResultDto
            {
                CreatedIds = createdIds,
                Errors = errors
            });
        }

        public async Task<Result<bool, AppError>> DeleteQuestion(int questionId)
        {
            if (questionId <= 0)
                return Result<bool, AppError>.Failure(
                    new AppError("InvalidInput", "Question Id must be a positive integer."));

            // Confirming the question exists first means a missing id fails before any template is
            // modified.
            var existingResult = await _questionRepository.GetById(questionId);
            if (existingResult.IsFailure)
                return Result<bool, AppError>.Failure(existingResult.Error);

            var quizzesResult = await _quizTemplateRepository.GetAll();
            if (quizzesResult.IsFailure)
                return Result<bool, AppError>.Failure(quizzesResult.Error);

            foreach (var quiz in quizzesResult.Value)
            {
                // A template with null QuestionIds is treated as empty and skipped.
                var questionIds = quiz.QuestionIds ?? new List<int>();

                if (!questionIds.Contains(questionId))
                    continue;

                // List.Remove takes out only the first occurrence. If a template lists the id
                // twice, one copy stays in the list passed to Update. The list is the entity's own
                // when it was not null, so it is changed in place.
                questionIds.Remove(questionId);

                var partial = new PartialEntity<QuizTemplateEntity>()
                    .Set(e => e.QuestionIds, questionIds);

                // Templates are updated one by one. A failure returns at once, so templates
                // updated earlier keep their change and the question is not deleted.
                var updateResult = await _quizTemplateRepository.Update(quiz.Id, partial);
                if (updateResult.IsFailure)
                    return Result<bool, AppError>.Failure(updateResult.Error);
            }

            // The question row is deleted only after every referencing template has been updated.
            var deleteResult = await _questionRepository.Delete(questionId);
            if (deleteResult.IsFailure)
                return Result<bool, AppError>.Failure(deleteResult.Error);

            return Result<bool, AppError>.Success(true);
        }

        /// <summary>
        /// No question is read first. Templates whose list is null or already empty are skipped, so
        /// only templates that reference something are updated.
        /// </summary>
        public async Task<Result<bool, AppError>> DeleteAllQuestions()
        {
            var quizzesResult = await _quizTemplateRepository.GetAll();
            if (quizzesResult.IsFailure)
                return Result<bool, AppError>.Failure(quizzesResult.Error);

            foreach (var quiz in quizzesResult.Value)
            {
                if (quiz.QuestionIds is null || quiz.QuestionIds.Count == 0)
                    continue;

                var partial = new PartialEntity<QuizTemplateEntity>()
                    .Set(e => e.QuestionIds, new List<int>());

                var updateResult = await _quizTemplateRepository.Update(quiz.Id, partial);
                if (updateResult.IsFailure)
                    return Result<bool, AppError>.Failure(updateResult.Error);
            }

            // All question rows are deleted only after every template's list has been emptied.
            var deleteResult = await _questionRepository.DeleteAll();
            if (deleteResult.IsFailure)
                return Result<bool, AppError>.Failure(deleteResult.Error);

            return Result<bool, AppError>.Success(true);
        }

        public async Task<Result<bool, AppError>> DeleteQuestions(List<int> questionIds)
        {
            if (questionIds is null || questionIds.Count == 0)
                return Result<bool, AppError>.Failure(
                    new AppError("InvalidInput", "No question ids were provided."));

            var quizzesResult = await _quizTemplateRepository.GetAll();
            if (quizzesResult.IsFailure)
                return Result<bool, AppError>.Failure(quizzesResult.Error);

            var quizzes = quizzesResult.Value;
            // Non-positive ids are silently dropped and duplicates collapsed: [3, 3, 0, -1, 7]
            // becomes [3, 7]. If nothing is left, no template is updated, nothing is deleted, and
            // the call still returns Success(true).
            var toDelete = questionIds.Where(id => id > 0).Distinct().ToList();

            foreach (var quiz in quizzes)
            {
                var quizQuestions = quiz.QuestionIds ?? new List<int>();

                if (!quizQuestions.Any(id => toDelete.Contains(id)))
                    continue;

                // Filtering with Where removes every occurrence of each deleted id, unlike the
                // single Remove in DeleteQuestion.
                var cleaned = quizQuestions.Where(id => !toDelete.Contains(id)).ToList();

                var partial = new PartialEntity<QuizTemplateEntity>()
                    .Set(e => e.QuestionIds, cleaned);

                var updateResult = await _quizTemplateRepository.Update(quiz.Id, partial);
                if (updateResult.IsFailure)
                    return Result<bool, AppError>.Failure(updateResult.Error);
            }

            // Unlike DeleteQuestion, ids are not checked for existence first, so a missing id's
            // outcome depends on Delete. A failure stops the loop: earlier ids stay deleted, later
            // ones remain, and all templates have already been cleaned.
            foreach (var id in toDelete)
            {
                var deleteResult = await _questionRepository.Delete(id);
                if (deleteResult.IsFailure)
                    return Result<bool, AppError>.Failure(deleteResult.Error);
            }

            return Result<bool, AppError>.Success(true);
        }

        public async Task<Result<byte[], AppError>> GetQuestionImage(int questionId)
        {
            if (questionId <= 0)
                return Result<byte[], AppError>.Failure(
                    new AppError("InvalidInput", "Question Id must be a positive integer."));

            // A missing question reports the repository's lookup error before the snapshot is
            // read.
            var existingResult = await _questionRepository.GetById(questionId);
            if (existingResult.IsFailure)
                return Result<byte[], AppError>.Failure(existingResult.Error);

            return await _questionRepository.GetSnapshotById(questionId);
        }

        public async Task<Result<bool, AppError>> SetQuestionImage(int questionId, byte[] image)
        {
            if (questionId <= 0)
                return Result<bool, AppError>.Failure(
                    new AppError("InvalidInput", "Question Id must be a positive integer."));

            // Emptiness, size and format are all checked before any repository access, in that
            // order.
            if (image is null || image.Length == 0)
                return Result<bool, AppError>.Failure(
                    new AppError("InvalidInput", "The image is empty."));

            if (image.Length > MaxImageSize)
                return Result<bool, AppError>.Failure(
                    new AppError("InvalidInput", "The image must not be larger than 5 MB."));

            // The detected content type is discarded; only whether the bytes were recognised
            // matters here.
            if (!ImageFormat.TryGetContentType(image, out _))
                return Result<bool, AppError>.Failure(
                    new AppError("UnsupportedImageFormat", "Only PNG, JPEG and GIF images are supported."));

            var existingResult = await _questionRepository.GetById(questionId);
            if (existingResult.IsFailure)
                return Result<bool, AppError>.Failure(existingResult.Error);

            return await _questionRepository.SetSnapshot(questionId, image);
        }

        public async Task<Result<bool, AppError>> DeleteQuestionImage(int questionId)
        {
            if (questionId <= 0)
                return Result<bool, AppError>.Failure(
                    new AppError("InvalidInput", "Question Id must be a positive integer."));

            // Checks the question exists so a missing id reports the lookup error rather than
            // whatever DeleteSnapshot returns.
            var existingResult = await _questionRepository.GetById(questionId);
            if (existingResult.IsFailure)
                return Result<bool, AppError>.Failure(existingResult.Error);

            return await _questionRepository.DeleteSnapshot(questionId);
        }

        /// <summary>
        /// Builds a map from question id to the templates that list it. For template 1 with {5, 5,
        /// 8} and template 2 with {5}, the result is 5 → [1, 2] and 8 → [1]. Only ids that appear
        /// in some template get a key, including ids with no matching question row.
        /// </summary>
        private async Task<Result<Dictionary<int, List<QuizReferenceDto>>, AppError>> BuildUsageMap()
        {
            var quizzesResult = await _quizTemplateRepository.GetAll();
            if (quizzesResult.IsFailure)
                return Result<Dictionary<int, List<QuizReferenceDto>>, AppError>.Failure(quizzesResult.Error);

            var usage = new Dictionary<int, List<QuizReferenceDto>>();

            foreach (var quiz in quizzesResult.Value)
            {
                // One reference object per template is shared by all the lists of that template's
                // questions.
                var reference = new QuizReferenceDto { Id = quiz.Id, Name = quiz.Name };

                foreach (var questionId in quiz.QuestionIds ?? new List<int>())
                {
                    if (!usage.TryGetValue(questionId, out var quizzes))
                    {
                        quizzes = new List<QuizReferenceDto>();
                        usage[questionId] = quizzes;
                    }

                    // Stops a template that lists the same question id twice from appearing twice
                    // in that question's list.
                    if (!quizzes.Any(q => q.Id == quiz.Id))
                        quizzes.Add(reference);
                }
            }

            return Result<Dictionary<int, List<QuizReferenceDto>>, AppError>.Success(usage);
        }

        private static QuestionWithQuizzesDto ToWithQuizzesDto(
            QuestionEntity question,
            Dictionary<int, List<QuizReferenceDto>> usage)
        {
            // The TryGetValue result is ignored, so quizzes stays null for a question no template
            // references.
            usage.TryGetValue(question.Id, out var quizzes);

            return new QuestionWithQuizzesDto(question.ToDto(), quizzes);
        }
    }
}
