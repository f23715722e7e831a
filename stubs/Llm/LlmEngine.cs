// Stand-in for Llm.Engine.LlmEngine (the LLM service: the model that answers chat turns). No model runs here: the
// engine keeps the configuration and the living chats, answers a chat turn with a plain text that names the question
// and the context it was given, and runs a plug-in function of the calling program when a message starts with its
// name followed by its arguments (as JSON, or a plain text for the first), or when a function call names it (as a
// model's function call would). A function that no plug-in holds needs the model, and is refused.
using System.Text.Json;
using Llm.Contracts;
using Llm.Contracts.Dtos;
using Llm.Contracts.Dtos.ChatContext;
using Llm.Contracts.Dtos.OperationRequests;
using Microsoft.SemanticKernel;

namespace Llm.Engine
{
    public class LlmEngine
    {
        private readonly Dictionary<string, ChatDto> _livingChats = new Dictionary<string, ChatDto>();
        private LlmConfigurationDto? _configuration;

        public bool IsConnected => _configuration != null;

        public bool Init(bool failOnAssistantInitialization)
        {
            _livingChats.Clear();
            _configuration = null;
            return true;
        }

        public OperationResult HandleConnect(ConnectRequest request)
        {
            if (request?.ConfigurationDto == null)
            {
                return OperationResult.Fail("No LLM configuration was given.");
            }
            _configuration = request.ConfigurationDto;
            return OperationResult.Ok();
        }

        public OperationResult HandleRefreshConfigurationInUse(RefreshLlmConfigurationRequest request)
        {
            if (request?.ConfigurationDto == null)
            {
                return OperationResult.Fail("No LLM configuration was given.");
            }
            _configuration = request.ConfigurationDto;
            return OperationResult.Ok();
        }

        public OperationResult HandleStartChat(StartChatRequest request)
        {
            if (!IsConnected)
            {
                return OperationResult.Fail("The engine is not connected.");
            }
            if (string.IsNullOrWhiteSpace(request?.ChatDto?.ChatId))
            {
                return OperationResult.Fail("The chat has no id.");
            }
            _livingChats[request.ChatDto.ChatId] = request.ChatDto;
            return OperationResult.Ok();
        }

        public bool ExistLivingChat(string chatId)
        {
            return chatId != null && _livingChats.ContainsKey(chatId);
        }

        /// <summary>
        /// Closing a chat that is not living is no error: there is nothing left to close.
        /// </summary>
        public OperationResult HandleCloseChat(CloseChatRequest request)
        {
            if (request?.ChatId != null)
            {
                _livingChats.Remove(request.ChatId);
            }
            return OperationResult.Ok();
        }

        public async Task<OperationResult> HandleSendMessageAsync(SendMessageRequest request, CancellationToken cancellationToken)
        {
            if (!IsConnected)
            {
                return OperationResult.Fail("The engine is not connected.");
            }
            if (request?.ChatId == null || !_livingChats.TryGetValue(request.ChatId, out var chat))
            {
                return OperationResult.Fail("The chat " + request?.ChatId + " is not started.");
            }
            var question = request.UserMessage ?? string.Empty;
            var response = await CallPluginFunctionAsync(question, cancellationToken)
                ?? new LlmResponse { GeneratedText = "Answer to \"" + question + "\" " + DescribeContext() };
            chat.ChatHistory.Add(new ChatEntry { Role = "user", Message = question });
            chat.ChatHistory.Add(new ChatEntry { Role = "assistant", Message = response.GeneratedText });
            return OperationResult.Ok(new List<LlmResponse> { response });
        }

        public async Task<OperationResult> HandleExecuteFunctionAsync(ExecuteFunctionRequest request, CancellationToken cancellationToken)
        {
            if (!IsConnected)
            {
                return OperationResult.Fail("The engine is not connected.");
            }
            if (request?.SesSKFunction == null)
            {
                return OperationResult.Fail("No function was given.");
            }
            var name = request.SesSKFunction.Name;
            var response = await CallPluginFunctionAsync(name + " " + request.AdditionalInput, cancellationToken);
            return response == null
                ? OperationResult.Fail("No LLM service is available to run " + name + ": no plug-in function has that name.")
                : OperationResult.Ok(new List<LlmResponse> { response });
        }

        /// <summary>
        /// The first words of the user's message (at most six).
        /// </summary>
        public Task<string> GenerateConversationTitle(string userInput, string llmOutput)
        {
            var words = (userInput ?? string.Empty).Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            return Task.FromResult(words.Length == 0 ? "New chat" : string.Join(" ", words.Take(6)));
        }

        private string DescribeContext()
        {
            var contexts = _configuration?.InferenceContextData?.Contexts;
            if (contexts == null || contexts.Count == 0)
            {
                return "(no context)";
            }
            return "(context: " + string.Join(", ", contexts.Select(c => c.Key + " " + c.Value.Count)) + ")";
        }

        /// <summary>
        /// Runs the plug-in function the message names first, with the JSON object after its name as
        /// arguments (a plain text there is its first argument); null when the message names no function
        /// of the plug-ins.
        /// </summary>
        private async Task<LlmResponse?> CallPluginFunctionAsync(string message, CancellationToken cancellationToken)
        {
            var plugins = _configuration?.ExternalPlugins;
            if (plugins == null || plugins.Length == 0)
            {
                return null;
            }
            var trimmed = message.Trim();
            var nameEnd = trimmed.IndexOfAny(new[] { ' ', '{' });
            var name = nameEnd < 0 ? trimmed : trimmed.Substring(0, nameEnd);
            var kernel = new Kernel();
            foreach (var plugin in plugins)
            {
                var kernelPlugin = KernelPluginFactory.CreateFromObject(plugin, plugin.GetType().Name);
                if (!kernelPlugin.TryGetFunction(name, out var function))
                {
                    continue;
                }
                var arguments = new KernelArguments();
                var json = nameEnd < 0 ? string.Empty : trimmed.Substring(nameEnd).Trim();
                if (json.Length > 0 && !json.StartsWith('{') && function.Metadata.Parameters.Count > 0)
                {
                    // A plain text is the function's first argument.
                    arguments[function.Metadata.Parameters[0].Name] = json;
                }
                else if (json.StartsWith('{'))
                {
                    using var document = JsonDocument.Parse(json);
                    foreach (var property in document.RootElement.EnumerateObject())
                    {
                        arguments[property.Name] = property.Value.ValueKind == JsonValueKind.String
                            ? property.Value.GetString()
                            : property.Value.GetRawText();
                    }
                }
                var result = await function.InvokeAsync(kernel, arguments, cancellationToken);
                return new LlmResponse { FunctionType = function.Name, GeneratedText = result.ToString() };
            }
            return null;
        }
    }
}
