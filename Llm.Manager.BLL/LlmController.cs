// The LLM manager: the LLM configurations kept in the repository database (table llm_configurations), the
// connection to the LLM service with one of them, its chats and its configured functions. The LLM service is not
// reachable from here, so connecting and running a function are refused. Stored functions are read from their JSON
// text.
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
        public const string NoServiceError = "No LLM service is available.";

        private LlmChat? _currentChat;

        private DataStore? _dataStore;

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

        /// <summary>
        /// Fails when the repository database that keeps the configurations can't be reached.
        /// </summary>
        public bool Init(CAKEEngine engine, DataStore dataStore, bool pathsRelativeToWebRootPath)
        {
            _dataStore = dataStore;
            var error = string.Empty;
            return engine != null && dataStore != null && (dataStore.Connections == null || dataStore.Connections.CheckConnection(ref error));
        }

        /// <summary>
        /// The active configuration kept in the repository database (the first one); null when none is active.
        /// </summary>
        public LlmConfiguration? GetActiveLlmConfiguration()
        {
            return ReadConfiguration("IsActive = 1", null);
        }

        /// <summary>
        /// The configuration kept under this name; null when none has it.
        /// </summary>
        public LlmConfiguration? GetLlmConfigurationByName(string name)
        {
            return string.IsNullOrEmpty(name) ? null : ReadConfiguration("Name = @name", name);
        }

        private LlmConfiguration? ReadConfiguration(string condition, string? name)
        {
            if (_dataStore?.Connections == null)
            {
                return null;
            }
            using var connection = _dataStore.Connections.CreateConnection();
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = "SELECT Name, IsActive FROM llm_configurations WHERE " + condition + " ORDER BY Id";
            if (name != null)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@name";
                parameter.Value = name;
                command.Parameters.Add(parameter);
            }
            using var reader = command.ExecuteReader();
            return reader.Read() ? new LlmConfiguration { Name = reader.GetString(0), IsActive = Convert.ToInt32(reader.GetValue(1)) != 0 } : null;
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
