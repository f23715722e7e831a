// Stand-in for Llm.Manager.BLL.LlmController (the LLM manager of the product). No LLM service runs here:
// initialisation succeeds, configurations are found by name, but connecting always fails and no
// semantic-kernel function is enabled, so callers get no answer. Stored functions are read from their JSON text.
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Llm.Contracts.Dtos;
using SRL.Mappings.Core.Ute.Llm;

namespace Llm.Manager.BLL
{
    public class LlmController
    {
        /// <summary>
        /// Error text given by every call that would need the LLM service.
        /// </summary>
        public const string NoServiceError = "No LLM service is available (stand-in).";

        private LlmChat? _currentChat;

        /// <summary>
        /// A configured function from its stored JSON text; null, with the reason, when the text is
        /// not a function.
        /// </summary>
        public static SesSKFunctionBase? DeserializePluginOrFunction(string json, out string message)
        {
            message = string.Empty;
            try
            {
                var function = System.Text.Json.JsonSerializer.Deserialize<SesSKFunctionBase>(json, new System.Text.Json.JsonSerializerOptions { PropertyNameCaseInsensitive = true });
                if (function == null || string.IsNullOrWhiteSpace(function.Name))
                {
                    message = "The text names no function.";
                    return null;
                }
                return function;
            }
            catch (System.Text.Json.JsonException ex)
            {
                message = ex.Message;
                return null;
            }
        }

        public bool Init(CAKEEngine engine, DataStore dataStore, bool pathsRelativeToWebRootPath)
        {
            return engine != null && dataStore != null;
        }

        public LlmConfiguration? GetActiveLlmConfiguration()
        {
            return new LlmConfiguration { Name = "Active", IsActive = true };
        }

        public LlmConfiguration? GetLlmConfigurationByName(string name)
        {
            return string.IsNullOrEmpty(name) ? null : new LlmConfiguration { Name = name };
        }

        public bool ConnectToLlmEngine(LlmConfiguration configuration, ref string error)
        {
            error = NoServiceError;
            return false;
        }

        public bool StartChat(LlmChat chat, out string error)
        {
            _currentChat = chat;
            error = string.Empty;
            return true;
        }

        public List<SesSKFunctionBase> GetEnabledSesSKFunctionsFromConfig(LlmConfiguration? configuration)
        {
            return new List<SesSKFunctionBase>();
        }

        public bool ExecuteSKFunction(SesSKFunctionBase function, bool useHistory, bool stream, object? context, out string answer, out string error, string prompt)
        {
            answer = string.Empty;
            error = NoServiceError;
            return false;
        }

        public bool CloseCurrentChat(ref string error)
        {
            _currentChat = null;
            error = string.Empty;
            return true;
        }

        public bool DisconnectFromLlmEngine(ref string error, bool keepSession)
        {
            error = string.Empty;
            return true;
        }
    }
}
