/*
 * Answers a user's question or runs a named SK function against the session's language model, and
 * records each exchange in the chat entity's serialized conversation. Both public operations
 * accept only a SesNextSession. They then call EnsureEngineAndChatAsync, which initializes the
 * engine before starting the chat. Ask appends the question and saves before it asks LlmManager
 * for an answer, then appends the answer under "Sherlock" and saves again. ExecuteSkFunction finds
 * the function in the session, runs it through the engine, and writes to the conversation only
 * when a simulated user prompt is given.
 */
using Cake.EngineManagement;
using Cake.Next.Domain.Core;
using Domain.Entity;
using Domain.Entity.Entities.Llm;
using Domain.Services.Llm;
using Llm.Contracts;
using Llm.Contracts.Dtos;
using Llm.Contracts.Dtos.OperationRequests;
using Microsoft.Extensions.Logging;
using Quasator.Next.Domain.Services.Llm;
using Quasator.Next.Infrastructure.Managers;
using Quasator.Next.Infrastructure.Session;
using SRL.Mappings.Core.Jarvis;
using System.Threading;

namespace Quasator.Next.Infrastructure.Services.Sherlock
{
    public class LlmChatService : ILlmChatService
    {
        private readonly ILlmSessionInitializer _sessionInitializer;
        private readonly ILlmNotebookService _llmNotebookService;
        private readonly LlmManager _llmManager;
        private readonly IEntityRepository<LlmChatEntity> _llmChatEntityRepository;
        private readonly ILogger<LlmChatService> _logger;

        // Constructor for Dependency Injection
        public LlmChatService(
            ILlmSessionInitializer sessionInitializer,
            ILlmNotebookService llmNotebookService,
            IEntityRepository<LlmChatEntity> llmChatEntityRepository,
            LlmManager llmManager,
            ILogger<LlmChatService> logger)
        {
            // Each dependency is checked here, so a missing registration fails when the service is
            // built rather than on the first call.
            _sessionInitializer = sessionInitializer ?? throw new ArgumentNullException(nameof(sessionInitializer));
            _llmManager = llmManager ?? throw new ArgumentNullException(nameof(llmManager));
            _llmNotebookService = llmNotebookService ?? throw new ArgumentNullException(nameof(llmNotebookService));
            _llmChatEntityRepository = llmChatEntityRepository ?? throw new ArgumentNullException(nameof(llmChatEntityRepository));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Sends a question to the language model and retrieves an answer.
        /// </summary>
        /// <param name="session">SES Session</param>
        /// <param name="chat">Current LLM Conversation</param>
        /// <param name="question">The question the user wants to ask the language model.</param>
        /// <returns>
        /// A <see cref="Result{TValue, TError}"/> object indicating success with the answer or failure with details.
        /// </returns>
        public async Task<Result<string, AppError>> Ask(BaseCakeSession session, LlmChatEntity chat, string question)
        {
            // The user names and the SessionLlm used below are read through this cast, so any
            // other session type stops here with an InvalidSessionType error.
            if (session is not SesNextSession sesSession)
            {
                return Result<string, AppError>.Failure(new AppError("InvalidSessionType", "Expected SesNextSession."));
            }

            var initResult = await EnsureEngineAndChatAsync(session, chat);
            if (!initResult.IsSuccess)
            {
                // Only the details of the initialization error are kept; its code is replaced by
                // "InitializationFailed".
                return Result<string, AppError>.Failure(new AppError("InitializationFailed", initResult.Error.Details));
            }

            // The author is UserName when it is set; if UserName is null, AdUser is used instead.
            UpdateChatHistory(ref chat, question, sesSession.UserName ?? sesSession.AdUser);

            // The question is saved before the model is called, so a null answer leaves it in the
            // stored history with no reply after it.
            var updateChatResult = await _llmChatEntityRepository.Update(chat);
            if (!updateChatResult.IsSuccess)
            {
                return Result<string, AppError>.Failure(new AppError("UpdateFailed", "Failed to update chat history."));
            }

            // CodeInSource identifies the chat to the engine, the same value ExecuteSkFunction
            // sends as ChatId.
            var answer = await _llmManager.GetAnswer(sesSession, chat.CodeInSource, question);
            if (answer == null)
            {
                return Result<string, AppError>.Failure(new AppError("AnswerGenerationFailed", "LLM engine returned null answer."));
            }

            UpdateChatHistory(ref chat, answer, "Sherlock");

            var updateAnswerResult = await _llmChatEntityRepository.Update(chat);
            if (!updateAnswerResult.IsSuccess)
            {
                return Result<string, AppError>.Failure(new AppError("UpdateFailed", "Failed to update chat history with answer."));
            }

            return Result<string, AppError>.Success(answer);
        }

        public async Task<Result<List<LlmResponse>, AppError>> ExecuteSkFunction(BaseCakeSession session, LlmChatEntity chat, string functionName, string? additionalInfo = null, string? simulatedUserPrompt = null)
        {
            if (session is not SesNextSession sesSession)
            {
                return Result<List<LlmResponse>, AppError>.Failure(new AppError("InvalidSessionType", "Expected SesNextSession."));
            }

            var initResult = await EnsureEngineAndChatAsync(session, chat);
            if (!initResult.IsSuccess)
            {
                return Result<List<LlmResponse>, AppError>.Failure(new AppError("InitializationFailed", initResult.Error.Details));
            }

            var function = sesSession.SessionLlm.GetSkFunctionByName(functionName);
            if (function == null)
            {
                return Result<List<LlmResponse>, AppError>.Failure(new AppError("FunctionNotFound", $"SK Function with name {functionName} not found in the current session context."));
            }

            // The function runs with UseChatHistory false, and the user id falls back from
            // UserName to AdUser as in Ask.
            var request = new ExecuteFunctionRequest
            {
                ChatId = chat.CodeInSource,
                AdditionalInput = additionalInfo,
                SesSKFunction = function,
                UseChatHistory = false,
                UserId = sesSession.UserName ?? sesSession.AdUser
            };

            // This source is local and is never cancelled, so the call ends only when the engine
            // returns.
            var cancellationTokenSource = new CancellationTokenSource();
            var response = await sesSession.SessionLlm.LlmEngine.HandleExecuteFunctionAsync(request, cancellationTokenSource.Token);
            if (!response.Success)
            {
                return Result<List<LlmResponse>, AppError>.Failure(new AppError("FunctionExecutionFailed", response?.Message ?? "Unknown error during SK Function execution."));
            }

            // If a successful run returns Data of any other type, the method reports
            // InvalidFunctionResponse instead.
            if (response.Data is List<LlmResponse> llmResponses)
            {
                // A blank or null simulated prompt leaves the conversation untouched, and the
                // responses are still returned.
                if (!string.IsNullOrWhiteSpace(simulatedUserPrompt))
                {
                    // The simulated prompt is recorded under SesUser, not under the
                    // UserName-or-AdUser pair used elsewhere.
                    UpdateChatHistory(ref chat, simulatedUserPrompt, sesSession.SesUser);
                    // This takes the first response whose FunctionType equals functionName,
                    // ignoring case; for example, "summarize" matches "Summarize".
                    var resp = llmResponses.FirstOrDefault(d => string.Compare(d.FunctionType, functionName, true) == 0);

                    if (resp != null)
                    {
                        // The function's output is stored as a FunctionExecution entry with empty
                        // message text.
                        UpdateChatHistory(ref chat, functionName, resp.GeneratedText, "Sherlock");
                    }

                    // The save result is discarded, so the responses are returned whether or not
                    // the history was stored.
                    _ = await _llmChatEntityRepository.Update(chat);
                }
                return Result<List<LlmResponse>, AppError>.Success(llmResponses);
            }

            return Result<List<LlmResponse>, AppError>.Failure(new AppError("InvalidFunctionResponse", "SK Function executed successfully but returned data in an unexpected format."));
        }

        /// <summary>
        /// The steps stop at the first failure: the chat is started only after the engine
        /// initializes.
        /// </summary>
        private async Task<Result<bool, AppError>> EnsureEngineAndChatAsync(BaseCakeSession session, LlmChatEntity chat)
        {
            var engineResult = await _sessionInitializer.EnsureEngineInitializedAsync(session);
            if (!engineResult.IsSuccess)
            {
                return engineResult;
            }
            return _sessionInitializer.EnsureChatStarted(session, chat);
        }

        /// <summary>
        /// Each call reads and rewrites the whole conversation; a null or blank Conversation starts
        /// from an empty list, and timestamps use local time.
        /// </summary>
        private void UpdateChatHistory(ref LlmChatEntity chat, string message, string user)
        {
            var messages = string.IsNullOrWhiteSpace(chat.Conversation)
                ? new List<MessageFormat>()
                : MessageFormat.Deserialize(chat.Conversation);

            messages.Add(new MessageFormat(user, DateTime.Now, message));
            chat.Conversation = MessageFormat.Serialize(messages);
        }

        /// <summary>
        /// The function name and its output go into FunctionExecution, not into the message text.
        /// </summary>
        private void UpdateChatHistory(ref LlmChatEntity chat, string skFunction, string data, string user)
        {
            var messages = string.IsNullOrWhiteSpace(chat.Conversation)
                ? new List<MessageFormat>()
                : MessageFormat.Deserialize(chat.Conversation);

            messages.Add(new MessageFormat(user, DateTime.Now,string.Empty) { FunctionExecution = new FunctionExecution() { FunctionName = skFunction, Data = data } });
            chat.Conversation = MessageFormat.Serialize(messages);
        }
    }
}
