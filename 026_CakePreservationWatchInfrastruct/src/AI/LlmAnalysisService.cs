using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Infrastructure.Configuration.AiServiceConfiguration;
using Llm.Contracts.Dtos;
using Llm.Manager.BLL;
using SRL.Mappings.Core.Ute.Llm;

namespace Cake.PreservationWatch.Infrastructure.AI;

/// <summary>
/// AI service for analyzing scraped data using LLM (Large Language Model) engines.
/// Implements the IAiAnalysisService interface to provide obsolescence detection capabilities.
/// </summary>
public sealed class LlmAnalysisService : IAiAnalysisService
{
    /// <summary>
    /// Matched case-insensitively against the names of the functions enabled in the selected
    /// configuration; a function under any other name is never found.
    /// </summary>
    private const string LLM_PRESERVATION_ANAYLISIS_SKFUNCTION_NAME = "PreservationAnalysis";
    private readonly AiServiceOptions _options;
    private readonly ILogger<LlmAnalysisService> _logger;
    private readonly CakeManager _cakeManager;
    private readonly LlmSimulation _simulation;
    /// <summary>
    /// Stays null in simulation mode or before InitializeAsync; CallLlmAsync checks for null and
    /// returns an empty list.
    /// </summary>
    private LlmController? _llmController;
    private LlmConfiguration? _llmConfig;
    private bool _llmDisconnected;

    /// <summary>
    /// Initializes a new instance of the <see cref="LlmAnalysisService"/> class.
    /// </summary>
    /// <param name="options">The AI service configuration options.</param>
    /// <param name="cakeManager">The Cake framework manager instance.</param>
    /// <param name="logger">The logger instance.</param>
    public LlmAnalysisService(
        IOptions<AiServiceOptions> options,
        CakeManager cakeManager,
        ILogger<LlmAnalysisService> logger)
    {
        _options = options?.Value ?? throw new ArgumentNullException(nameof(options));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _cakeManager = cakeManager ?? throw new ArgumentNullException(nameof(cakeManager));
        _simulation = new LlmSimulation();
    }

    /// <inheritdoc />
    public string ServiceName => "LLM Analysis Service";

    /// <inheritdoc />
    public Task<bool> InitializeAsync(CancellationToken cancellationToken = default)
    {
        // Simulation needs no controller or connection, so it reports success without touching the
        // LLM layer.
        if (_options.UseSimulation)
        {
            return Task.FromResult(true);
        }

        // Initialize LLM controller directly
        _llmController = new LlmController();
        _llmDisconnected = false;
        // A failed Init skips configuration lookup and connection, and the method returns false.
        bool success = _llmController.Init(_cakeManager.Engine, _cakeManager.DataStore, true);

        if (success)
        {
            // Get LLM configuration
            if (_options.UseActiveLlms)
            {
                // With UseActiveLlms, LlmName is not used for the lookup, though the log messages
                // below still print it.
                _llmConfig = _llmController.GetActiveLlmConfiguration();
            }
            else
            {
                _llmConfig = _llmController.GetLlmConfigurationByName(_options.LlmName);
            }

            if (_llmConfig != null)
            {
                success = ConnectToLlmEngine();

                if (success)
                {
                    _logger.LogInformation(AlertGeneratorResources.SuccessfullyConnectedToLLMServiceMessage, _options.LlmName);
                }
            }
            else
            {
                _logger.LogError(AlertGeneratorResources.LLMControllerInitializedButFailedToFindConfiguration, _options.LlmName);
                // A missing configuration counts as failure even though the controller itself
                // initialized.
                success = false;
            }
        }
        else
        {
            _logger.LogError(AlertGeneratorResources.FailedToInitializeLLMController);
        }

        return Task.FromResult(success);
    }

    /// <summary>
    /// Connects the controller to the LLM engine with the stored configuration; a failure is logged
    /// with the model's name and the engine's error.
    /// </summary>
    private bool ConnectToLlmEngine()
    {
        string error = AlertGeneratorResources.FailedToConnectToLLMServiceErrorMessage;
        bool connected = _llmController!.ConnectToLlmEngine(_llmConfig!, ref error);
        if (!connected)
        {
            _logger.LogError(AlertGeneratorResources.FailedToConnectToLLMServiceWithModelErrorMessage, _options.LlmName, error);
        }
        return connected;
    }

    /// <inheritdoc />
    public async Task<IReadOnlyList<ObsolescenceAlertCandidate>> AnalyzeAsync(
        ScrapedData scrapedData,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Analyzing scraped data from {Source}", scrapedData.SourceUrl);

        if (_options.UseSimulation)
        {
            // Simulation returns at most one candidate, and only when its confidence reaches
            // MinConfidenceThreshold.
            return await _simulation.SimulateAnalysisAsync(scrapedData, _options.MinConfidenceThreshold, _logger, cancellationToken);
        }

        return await CallLlmAsync([scrapedData], cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IReadOnlyList<ObsolescenceAlertCandidate>> AnalyzeBatchAsync(
        IEnumerable<ScrapedData> scrapedDataBatch,
        CancellationToken cancellationToken = default)
    {
        var results = new List<ObsolescenceAlertCandidate>();

        if (_options.UseSimulation)
        {
            foreach (var data in scrapedDataBatch)
            {
                // Checked before each item, so a cancelled batch throws and the candidates
                // gathered so far are discarded.
                cancellationToken.ThrowIfCancellationRequested();
                var candidates = await _simulation.SimulateAnalysisAsync(data, _options.MinConfidenceThreshold, _logger, cancellationToken);
                results.AddRange(candidates);
            }
            return results;
        }

        // A null batch becomes an empty list, so the prompt builder gets its empty-input prompt
        // instead of a null argument.
        return await CallLlmAsync(scrapedDataBatch?.ToList() ?? [], cancellationToken);
    }

    /// <summary>
    /// Calls the LLM service to analyze scraped data for obsolescence signals.
    /// </summary>
    /// <param name="scrapedDatas">The collection of scraped data to analyze.</param>
    /// <param name="cancellationToken">A cancellation token to cancel the operation.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a collection of obsolescence alert candidates detected by the LLM service.</returns>
    /// <remarks>
    /// Currently returns an empty collection as ChatGPT API integration is not yet implemented.
    /// Use simulation mode (UseSimulation = true) for development and testing.
    /// </remarks>
    private Task<IReadOnlyList<ObsolescenceAlertCandidate>> CallLlmAsync(List<ScrapedData> scrapedDatas, CancellationToken cancellationToken)
    {
        // Use LLM controller directly
        if (_llmController is null)
        {
            _logger.LogError(AlertGeneratorResources.LLMControllerIsNotInitializedErrorMessage);
            return Task.FromResult<IReadOnlyList<ObsolescenceAlertCandidate>>([]);
        }

        // Reconnect when a previous call disconnected the engine
        if (_llmDisconnected && _llmConfig != null)
        {
            _llmDisconnected = !ConnectToLlmEngine();
        }

        // Start or Set Chat
        LlmChat chat = new("LLM Chat", "", null, false);
        // The result and the out value of StartChat are discarded, so execution goes ahead even if
        // the chat did not start.
        _ = _llmController.StartChat(chat, out _);

        // Get enabled SK functions
        List<SesSKFunctionBase>? listEnabledSkFunctions = _llmController.GetEnabledSesSKFunctionsFromConfig(_llmConfig);

        // Find analysis function
        SesSKFunctionBase? analysisFunction = listEnabledSkFunctions?.FirstOrDefault(f =>
            f.Name.Equals(LLM_PRESERVATION_ANAYLISIS_SKFUNCTION_NAME, StringComparison.OrdinalIgnoreCase));

        // Send
        if (analysisFunction != null)
        {
            // The finally block closes the chat and disconnects even when prompt building or
            // execution throws.
            try
            {
                // Build prompt
                var prompt = LlmPromptCreation.BuildDataPrompt(scrapedDatas);

                // Execute
                _llmController.ExecuteSKFunction(analysisFunction, false, false, null, out _, out _, prompt);
            }
            finally
            {
                // Close Chat and disconnect
                string closeChatError = null!;
                // Both error strings are passed by ref and are never read afterwards.
                string disconnectError = null!;
                _llmController.CloseCurrentChat(ref closeChatError);
                // Disconnecting here is recorded so that the next call on the same instance
                // reconnects before starting its chat.
                _llmController.DisconnectFromLlmEngine(ref disconnectError, false);
                _llmDisconnected = true;
            }
        }
        else
        {
            _logger.LogError(AlertGeneratorResources.NoSKFunctionFoundErrorMessage, LLM_PRESERVATION_ANAYLISIS_SKFUNCTION_NAME);
        }

        // Reached on every path past the null check, so this method always returns an empty list
        // whatever the model executed.
        _logger.LogWarning("ChatGPT API integration not implemented. Enable UseSimulation.");
        return Task.FromResult<IReadOnlyList<ObsolescenceAlertCandidate>>([]);
    }
}
