using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Infrastructure.Configuration.AiServiceConfiguration;
using Llm.Contracts.Dtos;
using Llm.Manager.BLL;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using SRL.Mappings.Core.Ute.Llm;

namespace Cake.PreservationWatch.Infrastructure.AI;

/// <summary>
/// AI service that analyzes scraped data to identify obsolescence alert candidates.
/// Uses LLM engine for analysis.
/// </summary>
public sealed class LlmCandidateGenerator : IAlertCandidateGenerator
{
    /// <summary>
    /// Matched case-insensitively against the enabled function names of the selected configuration.
    /// </summary>
    private const string LLM_PRESERVATION_ANAYLISIS_SKFUNCTION_NAME = "PreservationAnalysis";
    private readonly AiServiceOptions _options;
    private readonly ILogger<LlmCandidateGenerator> _logger;
    private readonly CakeManager _cakeManager;
    private readonly LlmSimulation _simulation;
    /// <summary>
    /// Null in simulation mode; CallLlmAsync returns an empty result when it is null.
    /// </summary>
    private LlmController? _llmController;
    private LlmConfiguration? _llmConfig;
    private bool _engineDisconnected;

    /// <summary>
    /// Initializes a new instance of the <see cref="LlmCandidateGenerator"/> class.
    /// </summary>
    /// <param name="options">The AI service configuration options.</param>
    /// <param name="cakeManager">The Cake framework manager instance.</param>
    /// <param name="logger">The logger instance.</param>
    public LlmCandidateGenerator(
        IOptions<AiServiceOptions> options,
        CakeManager cakeManager,
        ILogger<LlmCandidateGenerator> logger)
    {
        _options = options?.Value ?? throw new ArgumentNullException(nameof(options));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _cakeManager = cakeManager ?? throw new ArgumentNullException(nameof(cakeManager));
        _simulation = new LlmSimulation();
    }

    /// <inheritdoc />
    public string Name => "LLM Analysis Service";

    /// <inheritdoc />
    public Task<bool> InitializeAsync(CancellationToken cancellationToken = default)
    {
        // Simulation needs no controller, so initialization reports success at once.
        if (_options.UseSimulation)
        {
            return Task.FromResult(true);
        }

        _llmController = new LlmController();
        _engineDisconnected = false;
        var success = _llmController.Init(
            _cakeManager.Engine,
            _cakeManager.DataStore,
            pathsRelativeToWebRootPath: true);

        if (success)
        {
            success = InitializeLlm();
        }
        else
        {
            _logger.LogError("Failed to initialize LLM Controller");
        }

        return Task.FromResult(success);
    }

    /// <summary>
    /// Initializes the LLM service by establishing a connection to the LLM engine using the configured settings.
    /// </summary>
    /// <remarks>This method attempts to connect to the LLM engine based on the configuration specified in <see
    /// cref="_options"/>. If the connection fails, appropriate error messages are logged.</remarks>
    /// <returns><see langword="true"/> if the LLM service is successfully initialized and connected; otherwise, <see
    /// langword="false"/>.</returns>
    private bool InitializeLlm()
    {
        if (_options.UseActiveLlms)
        {
            // Null-conditional calls let a null controller end up as a null configuration and a
            // false return.
            _llmConfig = _llmController?.GetActiveLlmConfiguration();
        }
        else
        {
            _llmConfig = _llmController?.GetLlmConfigurationByName(_options.LlmName);
        }

        if (_llmConfig is not null)
        {
            // Starts empty; ConnectToLlmEngine may fill it through ref for the error log.
            var error = string.Empty;
            bool? success = _llmController?.ConnectToLlmEngine(_llmConfig, ref error);

            if (success is false)
            {
                _logger.LogError("Failed to connect to LLM service with model {Model}. Error: {Error}",
                    _options.LlmName, error);
            }
            else
            {
                _logger.LogInformation("Successfully connected to LLM service with model: {Model}", _options.LlmName);
            }

            // A null result, possible only when the controller is null, counts as failure.
            return success ?? false;
        }
        else
        {
            _logger.LogError("LLM Controller initialized but failed to find configuration for model: {Model}",
                _options.LlmName);
        }

        return false;
    }

    /// <inheritdoc />
    public async Task<IReadOnlyList<ObsolescenceAlertCandidate>> GenerateCandidatesAsync(
        IEnumerable<ScrapedData> scrapedDataBatch,
        CancellationToken cancellationToken = default)
    {
        // Count() enumerates the sequence before the simulation loop enumerates it again; a null
        // batch throws here, before the null check further down.
        _logger.LogDebug("Generating LLM candidates for batch of {Count} items", scrapedDataBatch.Count());

        if (_options.UseSimulation)
        {
            var allSimResults = new List<ObsolescenceAlertCandidate>();
            foreach (var data in scrapedDataBatch)
            {
                // Checked before each item; cancelling throws and drops the candidates gathered so
                // far.
                cancellationToken.ThrowIfCancellationRequested();
                var candidates = await _simulation.SimulateAnalysisAsync(data, _options.MinConfidenceThreshold, _logger, cancellationToken);
                allSimResults.AddRange(candidates);
            }
            return allSimResults;
        }

        // A null batch becomes an empty list; the result is copied into a list to fit the
        // IReadOnlyList return type.
        return (await CallLlmAsync(scrapedDataBatch?.ToList() ?? [], cancellationToken)).ToList();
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
    private Task<IEnumerable<ObsolescenceAlertCandidate>> CallLlmAsync(List<ScrapedData> scrapedDatas, CancellationToken cancellationToken)
    {
        if (_llmController is null)
        {
            _logger.LogError("LLM Controller is not initialized");
            return Task.FromResult<IEnumerable<ObsolescenceAlertCandidate>>([]);
        }

        if (_engineDisconnected)
        {
            if (!InitializeLlm())
            {
                return Task.FromResult(Enumerable.Empty<ObsolescenceAlertCandidate>());
            }
            _engineDisconnected = false;
        }

        // Start or Set Chat
        var chat = new LlmChat("LLM Chat", "", null, false);
        // The start result is discarded; execution does not depend on it.
        _ = _llmController.StartChat(chat, out _);

        var listEnabledSkFunctions = _llmController.GetEnabledSesSKFunctionsFromConfig(_llmConfig);
        var analysisFunction = listEnabledSkFunctions?.FirstOrDefault(f =>
            f.Name.Equals(LLM_PRESERVATION_ANAYLISIS_SKFUNCTION_NAME, StringComparison.OrdinalIgnoreCase));

        // Send
        if (analysisFunction != null)
        {
            // The chat is closed and the engine disconnected even if building the prompt or
            // executing throws.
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
                string disconnectError = null!;
                _llmController.CloseCurrentChat(ref closeChatError);
                // Drops the connection; a later call on the same instance reconnects first.
                _llmController.DisconnectFromLlmEngine(ref disconnectError, false);
                _engineDisconnected = true;
            }
        }
        else
        {
            _logger.LogError("LLM service is connected but the required function '{FunctionName}' is not enabled in the configuration",
                LLM_PRESERVATION_ANAYLISIS_SKFUNCTION_NAME);
        }

        // Every path past the null check ends here and returns an empty sequence.
        _logger.LogWarning("ChatGPT API integration not implemented. Enable UseSimulation.");
        return Task.FromResult(Enumerable.Empty<ObsolescenceAlertCandidate>());
    }
}
