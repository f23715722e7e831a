using Llm.Contracts;
using Llm.Contracts.Dtos;
using Llm.Contracts.Dtos.OperationRequests;
using Llm.Engine;
using Cake.Next.Domain.Core;
using Domain.Entity.Entities.Llm;
using Quasator.Next.Domain.Configuration;
using Quasator.Next.Domain.Dtos.Sherlock.Context;
using Quasator.Next.Infrastructure.Services.Sherlock;

namespace Quasator.Next.Infrastructure.Session.Llms;

/// <summary>
/// Holds the session-based LLM (Large Language Model) state:
/// engine initialization, configuration, the current chat and the context entries of each chat.
/// </summary>
public class SessionNextLlm
{
	#region Initialization Fields

	/// <summary>
	/// Set only after a successful connect, so a failed InitializeEngine can be retried; once true,
	/// later calls return without touching the engine.
	/// </summary>
	private bool _isInitialized;
	private LlmEngine _llmEngine;
	private readonly AiServiceOptions _aiServiceOptions;

	private LlmConfigurationEntity _llmConfig;
	private LlmConfigurationDto _currentLlmDto;
	private LlmChatEntity _currentChat;

	#endregion

	#region AI Service Properties

	/// <summary>
	/// Gets or sets the key used to identify which context is currently loaded in the LLM engine.
	/// Used for tracking and managing context switching between different tables and documents.
	/// </summary>
	public string CurrentLoadedContextKey { get; set; }

	/// <summary>
	/// Gets or sets whether to accumulate contexts across multiple conversations.
	/// When true, contexts are accumulated; when false, only the current context is used.
	/// </summary>
	public bool AccumulateContexts { get; set; }

	/// <summary>
	/// Gets the LLM configuration as a data transfer object.
	/// </summary>
	public LlmConfigurationDto CurrentLlmConfigurationDto => _currentLlmDto;

	/// <summary>
	/// Gets the LLM engine instance for AI system interactions.
	/// </summary>
	public LlmEngine LlmEngine => _llmEngine;

	/// <summary>
	/// Gets whether the LLM engine has been initialized.
	/// </summary>
	public bool IsLlmInitialized => _isInitialized;

	/// <summary>
	/// Gets the AI service options configuration.
	/// </summary>
	public AiServiceOptions AiServiceOptions => _aiServiceOptions;

	/// <summary>
	/// Gets the LLM configuration settings from the database.
	/// </summary>
	public LlmConfigurationEntity LlmConfiguration => _llmConfig;

	/// <summary>
	/// Gets the current active chat session.
	/// </summary>
	public LlmChatEntity CurrentChat
	{
		// The setter ignores a value whose CodeInSource matches the current chat, so assigning a
		// fresher object for the same chat keeps the old instance.
		get => _currentChat;
		set
		{
			// Only set if chat is null or new (different code in source) to prevent unwanted resets
			if (_currentChat == null || _currentChat.CodeInSource != value.CodeInSource)
			{
				// A null value throws on value.CodeInSource unless the current chat is also null;
				// clearing the chat goes through the field in ResetInitializedEngine instead.
				_currentChat = value;
			}
		}
	}

	/// <summary>
	/// Checks if a chat with the specified code exists in the LLM engine.
	/// </summary>
	/// <param name="codeInSource">The chat code to check</param>
	/// <returns>True if the chat exists, false otherwise</returns>
	public bool ExistLivingChat(string codeInSource)
	{
		// The engine is created in the constructor, so this can be called before InitializeEngine.
		return _llmEngine.ExistLivingChat(codeInSource);
	}

	#endregion

	#region Chat Context Management

	/// <summary>
	/// Maps chat code IDs to their respective context entries.
	/// Enables contextual awareness for domain-specific prompt handling tied to specific chats.
	/// </summary>
	private readonly Dictionary<string, Dictionary<string, ChatContextEntry>> _chatContextMap = new();

	#endregion

	#region Constructor

	/// <summary>
	/// Initializes a new session-based LLM with AI service options configuration.
	/// </summary>
	/// <param name="aiServiceOptions">The AI service configuration options.</param>
	public SessionNextLlm(AiServiceOptions aiServiceOptions)
	{
		_aiServiceOptions = aiServiceOptions;
		_llmEngine = new LlmEngine();
	}

	#endregion

	#region Public Methods

	/// <summary>
	/// Initializes the LLM engine with configuration and prepares AI services.
	/// </summary>
	/// <param name="llmConfig">The LLM configuration entity</param>
	/// <returns>Result indicating success or failure with context</returns>
	public Result<bool, AppError> InitializeEngine(LlmConfigurationEntity llmConfig)
	{
		// Returning early keeps the prompt suffix from being appended a second time and
		// skips a second connect.
		if (_isInitialized)
		{
			return Result<bool, AppError>.Success(true);
		}

		bool failOnAssistantInitialization = false;
		// The engine is initialized before the config is stored; if connect later fails, the next
		// call runs Init again.
		_llmEngine.Init(failOnAssistantInitialization);
        
        // On failure _llmConfig already holds the suffixed prompt while _isInitialized stays
        // false, so a retry with the same entity appends the rule again.
        var connectResult = ConnectWithConfiguration(llmConfig);
        if (connectResult.IsFailure)
        {
            return connectResult;
        }
        else
		{
			_isInitialized = true;
			return Result<bool, AppError>.Success(true);
		}
	}

	/// <summary>
	/// Resets the LLM engine with new configuration.
	/// Employed when the user switches notebooks.
	/// </summary>
	/// <param name="llmConfig">The new LLM configuration entity</param>
	/// <returns>Result indicating success or failure with context</returns>
	public Result<bool, AppError> ResetInitializedEngine(LlmConfigurationEntity llmConfig)
	{
		// Returns Success(false), not a failure, when there is no engine to reset; callers must
		// check the value as well as the status.
		if (!_isInitialized || _llmEngine == null)
		{
			return Result<bool, AppError>.Success(false);
		}

		// If there is an open Chat, close it.
		if (_currentChat != null && !string.IsNullOrEmpty(_currentChat.CodeInSource))
		{
            string chatCodeInSource = _currentChat?.CodeInSource;
            var closeResult = _llmEngine.HandleCloseChat(new CloseChatRequest()
            {
                ChatId = chatCodeInSource
            });

            // If closing fails, the old chat and config stay in place and the new config is not
            // applied.
            if (!closeResult.Success)
			{
				return Result<bool, AppError>.Failure(
					new AppError("connect", "Failed to close the former notebook's chat in LLM service. Details: " + closeResult.Message));
			}
            else
            {
                _currentChat = null;
            }
		}
       
		// Reset state: the new config gets the same formatting rule as in InitializeEngine and is
		// sent to the engine on a new connect.
		var connectResult = ConnectWithConfiguration(llmConfig);
		if (connectResult.IsFailure)
		{
			return connectResult;
		}

		// Clear loaded project context
		CurrentLoadedContextKey = null;

		return Result<bool, AppError>.Success(true);
	}

	/// <summary>
	/// Stores the configuration with the formatting rule appended to its system prompt, maps it
	/// and connects the engine with it.
	/// </summary>
	/// <param name="llmConfig">The LLM configuration entity</param>
	/// <returns>Success, or the connect failure with the service's message</returns>
	private Result<bool, AppError> ConnectWithConfiguration(LlmConfigurationEntity llmConfig)
	{
        // Store the configuration
        _llmConfig = llmConfig;

		// Static instruction appended to every LLM system prompt to guarantee a uniform CodeInSAS
		// reference format. The LLM consumes this block as part of the DTO sent on Connect.
		_llmConfig.SystemPrompt += "\n\nCRITICAL FORMATTING RULE: Whenever mentioning an element, requirement, or component with a 'CodeInSAS' reference, you must use the following exact format: {{element name} [codeInSAS]}. Example {{document 1} [3455]}";

        // Map to DTO
        _currentLlmDto = LlmMapper.MapToLlmConfigurationDto(_llmConfig);

		// Connect to LLM service
		var connectResult = _llmEngine.HandleConnect(new ConnectRequest
		{
            UserName = "SESNEXT User",
            ConfigurationDto = _currentLlmDto
        });

        if (!connectResult.Success)
        {
            return Result<bool, AppError>.Failure(
                new AppError("connect", "Failed to connect to LLM service. Details: " + connectResult.Message));
        }

		return Result<bool, AppError>.Success(true);
	}

	/// <summary>
	/// Gets an SK function by its name from the current configuration.
	/// </summary>
	/// <param name="name">The name of the SK function to find</param>
	/// <returns>The SK function if found, otherwise null</returns>
	public SesSKFunctionBase GetSkFunctionByName(string name)
	{
		// Returns null before initialization, for a blank name, or when no function matches; the
		// match ignores case.
		if (_currentLlmDto is null || string.IsNullOrWhiteSpace(name))
		{
			return null;
		}

		return _currentLlmDto.Functions?.FirstOrDefault(skf =>
			string.Compare(skf.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
	}

	/// <summary>
	/// Adds a context entry for a specific chat and context key.
	/// </summary>
	/// <param name="chatCodeInSource">The chat code identifier</param>
	/// <param name="request">The context request to store</param>
	public void AddContextEntry(string chatCodeInSource, LlmContextRequest request)
	{
		// Blank chat codes, null requests and blank context keys are ignored silently rather than
		// reported.
		if (string.IsNullOrWhiteSpace(chatCodeInSource) || request == null)
			return;

		var contextKey = request.GetContextKey();
		if (string.IsNullOrWhiteSpace(contextKey))
			return;

		if (!_chatContextMap.TryGetValue(chatCodeInSource, out var contextDict))
		{
			contextDict = new Dictionary<string, ChatContextEntry>();
			_chatContextMap[chatCodeInSource] = contextDict;
		}

		// A second entry with the same context key replaces the earlier one, so each chat holds at
		// most one entry per key.
		contextDict[contextKey] = new ChatContextEntry(request);
	}

	/// <summary>
	/// Gets a specific context entry for a chat and context key.
	/// </summary>
	/// <param name="chatCodeInSource">The chat code identifier</param>
	/// <param name="contextKey">The context key</param>
	/// <returns>The context entry if found, otherwise null</returns>
	public ChatContextEntry GetContextEntry(string chatCodeInSource, string contextKey)
	{
		if (string.IsNullOrWhiteSpace(chatCodeInSource) || string.IsNullOrWhiteSpace(contextKey))
			return null;

		if (!_chatContextMap.TryGetValue(chatCodeInSource, out var contextDict))
			return null;

		contextDict.TryGetValue(contextKey, out var entry);
		return entry;
	}

	/// <summary>
	/// Gets all context entries for a specific chat.
	/// </summary>
	/// <param name="chatCodeInSource">The chat code identifier</param>
	/// <returns>Dictionary of context entries for the chat, empty if none found</returns>
	public Dictionary<string, ChatContextEntry> GetAllContextEntries(string chatCodeInSource)
	{
		if (string.IsNullOrWhiteSpace(chatCodeInSource))
			return new Dictionary<string, ChatContextEntry>();

		// This returns the live inner dictionary, so a caller's edits change the stored context;
		// the empty fallback is a fresh object that is not stored.
		return _chatContextMap.TryGetValue(chatCodeInSource, out var contextDict)
			? contextDict
			: new Dictionary<string, ChatContextEntry>();
	}

	/// <summary>
	/// Gets all context keys for a specific chat.
	/// </summary>
	/// <param name="chatCodeInSource">The chat code identifier</param>
	/// <returns>List of context keys, empty if none found</returns>
	public List<string> GetContextKeys(string chatCodeInSource)
	{
		if (string.IsNullOrWhiteSpace(chatCodeInSource))
			return new List<string>();

		if (!_chatContextMap.TryGetValue(chatCodeInSource, out var contextDict))
			return new List<string>();

		// The keys are copied into a new list, so later additions do not change the list that was
		// returned.
		return contextDict.Keys.ToList();
	}

	#endregion
}
