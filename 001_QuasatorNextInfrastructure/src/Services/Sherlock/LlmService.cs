/*
 * Answers questions and runs named functions against an LLM engine held in the session, and keeps
 * the engine's inference context in step with what the caller asks for. Each public entry point
 * checks that the session is a SesNextSession and asks the session initializer to bring up the
 * engine and a current chat. It then calls EnsureContextAsync before the chat service does the
 * work. EnsureContextAsync compares a key built from the chat's CodeInSource and a context key
 * against CurrentLoadedContextKey on the session, and collects only the requests that key says are
 * not loaded yet. It builds them through the context registry and pushes the result to the engine
 * in RefreshLlmConfigurationInternalAsync. Stored chat conversations are read back as
 * MessageFormat sequences.
 */
using System;
using Domain.Entity;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Domain.Services.Llm;
using Cake.EngineManagement;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Domain.Entity.Entities.Llm;
using SRL.Mappings.Core.Jarvis;
using Quasator.Next.Infrastructure.Services.Sherlock.Context;
using Quasator.Next.Domain.Dtos.Sherlock.Context;
using Cake.Next.Domain.Core;
using Llm.Contracts.Dtos.Context;
using Quasator.Next.Infrastructure.Session.Llms;
using Llm.Contracts;
using Llm.Contracts.Dtos.OperationRequests;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace Quasator.Next.Infrastructure.Services.Sherlock
{
    public class LlmService : ILlmService
    {
        #region Private Fields

        private readonly ILlmSessionInitializer _sessionInitializer;
        private readonly ILlmChatService _chatService;
        private readonly IEntityRepository<LlmChatEntity> _llmChatEntityRepository;
        /// <summary>
        /// Turns context requests into DTO lists grouped by ContextType, which EnsureContextAsync
        /// hands to the engine configuration.
        /// </summary>
        private readonly LlmContextBuilderRegistry _contextRegistry;
        private readonly ILogger<LlmService> _logger;

        #endregion

        #region Constructor
        public LlmService(
            ILlmChatService chatService,
            ILlmSessionInitializer sessionInitializer,
            IEntityRepository<LlmChatEntity> llmChatEntityRepository,
            LlmContextBuilderRegistry contextRegistry,
            ILogger<LlmService> logger)
        {
            _chatService = chatService ?? throw new ArgumentNullException(nameof(chatService));
            _sessionInitializer = sessionInitializer ?? throw new ArgumentNullException(nameof(sessionInitializer));
            _llmChatEntityRepository = llmChatEntityRepository ?? throw new ArgumentNullException(nameof(llmChatEntityRepository));
            _contextRegistry = contextRegistry ?? throw new ArgumentNullException(nameof(contextRegistry));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }
        #endregion

        #region ILlmService Methods

        /// <summary>
        /// Failures come back as plain text rather than as a Result: a wrong session type gives a
        /// fixed message, and a failed initialization or answer gives the error's Details, so a
        /// caller cannot tell an error from an answer by type.
        /// </summary>
        public async Task<string> GetAnswer(
            BaseCakeSession session,
            string question,
            LlmContextRequest? activeContext = null,
            object[]? externalPlugins = null)
        {
            if (session is not SesNextSession llmSession)
            {
                return "Invalid session type. Expected SesNextSession.";
            }

            var initResult = await _sessionInitializer.EnsureInitializedAsync(llmSession);
            if (!initResult.IsSuccess)
            {
                return initResult.Error.Details!;
            }

            // activeContext goes in as the primary context with no extras; when the session
            // accumulates contexts, EnsureContextAsync does not read it and loads the chat's
            // stored entries instead.
            await EnsureContextAsync(llmSession, activeContext, null, externalPlugins);

            // CurrentChat is set here because a successful EnsureInitializedAsync either found or
            // created a chat.
            var answerResult = await _chatService.Ask(session, llmSession.SessionLlm.CurrentChat!, question);

            return answerResult.IsSuccess ? answerResult.Value : answerResult.Error.Details!;
        }

        /// <summary>
        /// A failed lookup, such as an unknown id, gives an empty sequence rather than an error.
        /// </summary>
        public async Task<IEnumerable<MessageFormat>> GetMessages(int llmChatId)
        {
            var llmChatRes = await _llmChatEntityRepository.GetById(llmChatId);
            if (!llmChatRes.IsSuccess)
            {
                return Enumerable.Empty<MessageFormat>();
            }

            return GetMessages(llmChatRes.Value);
        }

        /// <summary>
        /// A null entity or a blank Conversation gives an empty sequence; otherwise the stored
        /// Conversation text is parsed by MessageFormat.Deserialize.
        /// </summary>
        public IEnumerable<MessageFormat> GetMessages(LlmChatEntity llmChatEntity)
        {
            if (llmChatEntity != null && !string.IsNullOrWhiteSpace(llmChatEntity.Conversation))
            {
                return MessageFormat.Deserialize(llmChatEntity.Conversation);
            }
            return Enumerable.Empty<MessageFormat>();
        }

        /// <summary>
        /// Returns success even when EnsureContextAsync stopped early because building the contexts
        /// failed, since that method reports nothing back.
        /// </summary>
        public async Task<Result<bool, AppError>> RefreshContextAsync(
            BaseCakeSession session,
            LlmContextRequest request)
        {
            if (session is not SesNextSession llmSession)
            {
                return Result<bool, AppError>.Failure(new AppError("InvalidSessionType", "Expected SesNextSession."));
            }

            var initResult = await _sessionInitializer.EnsureInitializedAsync(llmSession);
            if (!initResult.IsSuccess)
            {
                return Result<bool, AppError>.Failure(
                    new AppError("SessionInitializationFailed", initResult.Error.Details!));
            }

            var chatKey = llmSession.SessionLlm.CurrentChat?.CodeInSource;
            // Only requests that allow accumulation are stored against the chat; without a chat
            // key nothing is stored, but the load below still runs.
            if (request.SupportsAccumulation && chatKey != null)
                llmSession.SessionLlm.AddContextEntry(chatKey, request);

            // Only the request is passed, so with accumulation off it is loaded only if an entry
            // under its context key is already stored in the session for this chat.
            await EnsureContextAsync(llmSession, request);
            return Result<bool, AppError>.Success(true);
        }

        public async Task<Result<bool, AppError>> ResetNotebookContextAsync(BaseCakeSession session)
        {
            if (session is not SesNextSession llmSession)
            {
                return Result<bool, AppError>.Failure(new AppError("InvalidSessionType", "Expected SesNextSession."));
            }

            // The initializer reloads configuration only on an engine that is already initialized;
            // the cast above is used only to reject other session types.
            var resetResult = await _sessionInitializer.ResetInitializedEngineForNewNotebookAsync(session);
            if (!resetResult.IsSuccess)
            {
                return Result<bool, AppError>.Failure(
                    new AppError("SessionNotebookResetFailed", resetResult.Error.Details!));
            }

            return Result<bool, AppError>.Success(true);
        }

        /// <summary>
        /// Ensures that the required context is loaded in the LLM engine, considering both
        /// primary and additional context definitions.
        /// </summary>
        public async Task EnsureContextAsync(
            BaseCakeSession session,
            LlmContextRequest? primaryContext = null,
            IReadOnlyList<LlmContextRequest>? extraContexts = null,
            object[]? externalPlugins = null)
        {
            // Returns silently on a wrong session type or when there is no current chat: nothing
            // is loaded and no error is reported.
            if (session is not SesNextSession llmSession)
                return;

            var currentChat = llmSession.SessionLlm.CurrentChat;

            if (currentChat == null)
                return;

            // The chat key prefixes every loaded-context key, so a key loaded for one chat never
            // matches a request made in another.
            var chatKey = currentChat.CodeInSource;
            var sessionLlm = llmSession.SessionLlm;

            bool hasPlugins = externalPlugins?.Length > 0;
            bool hasExtras = extraContexts?.Count > 0;

            var pendingRequests = new List<LlmContextRequest>();
            // Starts from the key already recorded, so if no branch below sets a new one, the
            // recorded key stays unchanged.
            string? loadedContextKey = sessionLlm.CurrentLoadedContextKey;

            // In accumulation mode all stored entries for the chat are loaded together under the
            // key chatKey + "|all"; for chat "abc" that is "abc|all". primaryContext is not read
            // in this branch.
            if (sessionLlm.AccumulateContexts)
            {
                var allKey = chatKey + "|all";
                bool allAlreadyLoaded = sessionLlm.CurrentLoadedContextKey == allKey;

                if (allAlreadyLoaded)
                    loadedContextKey = allKey;

                // Stored entries are rebuilt when "|all" is not current, and also when extras are
                // given. Loading extras clears every context in the engine, and the accumulated
                // ones would otherwise be dropped.
                if (!allAlreadyLoaded || hasExtras)
                {
                    var accumulated = sessionLlm.GetAllContextEntries(chatKey);
                    // With no stored entries the key is not switched to "|all", so a later entry
                    // still triggers a load.
                    if (accumulated.Count > 0)
                    {
                        pendingRequests.AddRange(accumulated.Values.Select(e => e.Request));
                        loadedContextKey = allKey;
                    }
                }
            }
            else
            {
                // One context at a time: the primary request's key, prefixed by the chat key, is
                // compared with the loaded key. When they differ, the entry stored in the session
                // under that key is loaded, not the passed request itself.
                var contextKey = primaryContext?.GetContextKey();

                if (!string.IsNullOrWhiteSpace(contextKey))
                {
                    var loadedKey = chatKey + "|" + contextKey;
                    if (sessionLlm.CurrentLoadedContextKey == loadedKey)
                    {
                        loadedContextKey = loadedKey;
                    }
                    else
                    {
                        var entry = sessionLlm.GetContextEntry(chatKey, contextKey);
                        if (entry != null)
                        {
                            pendingRequests.Add(entry.Request);
                            loadedContextKey = loadedKey;
                        }
                    }
                }
            }

            // Extras are appended whatever is already loaded, so they are rebuilt on every call
            // that passes them.
            if (hasExtras)
                pendingRequests.AddRange(extraContexts!);

            // With nothing to build and no plugins, the engine is not refreshed and
            // CurrentLoadedContextKey stays as it was.
            if (pendingRequests.Count == 0 && !hasPlugins)
                return;

            Dictionary<ContextType, List<IContextDto>>? contexts = null;

            if (pendingRequests.Count > 0)
            {
                // On a failed build the method returns before touching the engine or the loaded
                // key, so the same requests still count as pending on the next call.
                var contextResult = await _contextRegistry.BuildContextsAsync(session, pendingRequests);

                if (!contextResult.IsSuccess)
                    return;

                contexts = contextResult.Value;
            }

            // contexts is still null here when only plugins are being applied.
            await RefreshLlmConfigurationInternalAsync(llmSession, contexts, loadedContextKey, externalPlugins);
        }

        /// <summary>
        /// Writes contexts and plugins into the session's current configuration DTO and asks the
        /// engine to refresh with it; the work is synchronous and a completed task is returned.
        /// </summary>
        private Task RefreshLlmConfigurationInternalAsync(
            SesNextSession llmSession,
            Dictionary<ContextType, List<IContextDto>>? contexts,
            string? loadedContextKey,
            object[]? externalPlugins)
        {
            bool hasContexts = contexts is { Count: > 0 };
            bool hasPlugins = externalPlugins is { Length: > 0 };

            if (!hasContexts && !hasPlugins)
                return Task.CompletedTask;

            if (hasContexts)
            {
                // Contexts replace whatever the configuration held: everything is cleared first,
                // then each ContextType group is added.
                llmSession.SessionLlm.CurrentLlmConfigurationDto.InferenceContextData.ClearAllContexts();
                foreach (var context in contexts!)
                    llmSession.SessionLlm.CurrentLlmConfigurationDto.InferenceContextData.AddContexts(context.Key, context.Value);
            }

            // Plugins are assigned only when some are given; a null or empty array leaves the
            // previous plugins in the configuration.
            if (hasPlugins)
            {
                llmSession.SessionLlm.CurrentLlmConfigurationDto.ExternalPlugins = externalPlugins;
            }

            llmSession.SessionLlm.LlmEngine.HandleRefreshConfigurationInUse(new RefreshLlmConfigurationRequest
            {
                UserName = llmSession.UserName ?? llmSession.AdUser,
                ConfigurationDto = llmSession.SessionLlm.CurrentLlmConfigurationDto
            });

            // The key is recorded after the refresh call; a blank key leaves the previous value in
            // place.
            if (!string.IsNullOrWhiteSpace(loadedContextKey))
                llmSession.SessionLlm.CurrentLoadedContextKey = loadedContextKey;

            return Task.CompletedTask;
        }

        public async Task<Result<List<LlmResponse>, AppError>> ExecuteSkFunction(
            BaseCakeSession session,
            string functionName,
            LlmContextRequest? contextRequest = null,
            string? additionalInfo = null,
            string? simulatedUserPrompt = null,
            IReadOnlyList<LlmContextRequest>? extraContexts = null,
            object[]? externalPlugins = null)
        {
            if (session is not SesNextSession llmSession)
            {
                return Result<List<LlmResponse>, AppError>.Failure(new AppError("InvalidSessionType", "Expected SesNextSession."));
            }

            var initResult = await _sessionInitializer.EnsureInitializedAsync(llmSession);
            if (!initResult.IsSuccess)
            {
                return Result<List<LlmResponse>, AppError>.Failure(
                    new AppError("SessionInitializationFailed", initResult.Error.Details!));
            }

            LlmContextRequest? resolvedContextRequest;
            // A QualityContextRequest is split in two. Its module becomes the primary
            // ModuleContextRequest, and the quality request becomes the only extra, replacing any
            // extraContexts passed in. A caller's additionalInfo takes precedence over the one the
            // request builds.
            if (contextRequest is QualityContextRequest qualityRequest)
            {
                resolvedContextRequest = new ModuleContextRequest([qualityRequest.ModuleId]);
                extraContexts = [qualityRequest];
                additionalInfo ??= qualityRequest.BuildFunctionAdditionalInfo();
            }
            else
            {
                resolvedContextRequest = contextRequest;
            }

            // An accumulating request is stored on the current chat before loading, so in
            // accumulation mode it is among the entries loaded below.
            if (resolvedContextRequest != null && resolvedContextRequest.SupportsAccumulation)
            {
                var entryChatKey = llmSession.SessionLlm.CurrentChat?.CodeInSource;
                if (entryChatKey != null)
                    llmSession.SessionLlm.AddContextEntry(entryChatKey, resolvedContextRequest);
            }

            // Clearing the key forces EnsureContextAsync to reload even if the same context was
            // loaded before. Clearing it again after the call makes the next load rebuild too,
            // since this call may have loaded extras that the key does not describe.
            llmSession.SessionLlm.CurrentLoadedContextKey = null;
            await EnsureContextAsync(llmSession, resolvedContextRequest, extraContexts, externalPlugins);
            var result = await _chatService.ExecuteSkFunction(session, llmSession.SessionLlm.CurrentChat!, functionName, additionalInfo, simulatedUserPrompt);
            llmSession.SessionLlm.CurrentLoadedContextKey = null;
            return result;
        }

        public async Task<Result<string, AppError>> UpdateCurrentChatTitle(
            BaseCakeSession session,
            string userInput,
            string llmOutput)
        {
            if (session is not SesNextSession llmSession)
            {
                return Result<string, AppError>.Failure(new AppError("InvalidSessionType", "Expected SesNextSession."));
            }

            // A current chat must already exist: this method checks it before initialization and
            // does not create one.
            var currentChat = llmSession.SessionLlm.CurrentChat;
            if (currentChat == null)
            {
                return Result<string, AppError>.Failure(new AppError("NoActiveChat", "There is no active chat to update."));
            }

            var initResult = await _sessionInitializer.EnsureInitializedAsync(llmSession);
            if (!initResult.IsSuccess)
            {
                // The error detail text is returned as a failure result.
                return Result<string, AppError>.Failure(
                    new AppError("SessionInitializationFailed", initResult.Error.Details!));
            }

            // The engine generates the title from the user input and the model output.
            var newTitle = await llmSession.SessionLlm.LlmEngine.GenerateConversationTitle(userInput, llmOutput);

            // The in-memory chat is changed before the save, so when Update fails the session
            // still holds the new name and date while a failure is returned.
            currentChat.Name = newTitle;
            currentChat.LastModificationDate = DateTime.UtcNow;
            var updateResult = await _llmChatEntityRepository.Update(currentChat);
            if (!updateResult.IsSuccess)
            {
                return Result<string, AppError>.Failure(new AppError("UpdateFailed", "Failed to update chat title: " + updateResult.Error.Details));
            }
            return Result<string, AppError>.Success(newTitle);
        }
        #endregion
    }
}
