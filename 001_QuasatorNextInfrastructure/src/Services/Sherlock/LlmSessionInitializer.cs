/*
 * Brings a SesNextSession to a state where its LLM engine is configured and a chat is open in it.
 * EnsureInitializedAsync runs the steps in order: it initializes the engine if needed, then picks
 * the session's current chat, either the user's most recently modified root chat or a newly
 * created one. It then starts that chat in the engine unless it is already live. Engine
 * configuration comes from the configuration provider, as the active LLM or one looked up by
 * LlmName, chosen by AiServiceOptions.UseActiveLlms. ResetInitializedEngineForNewNotebookAsync
 * reloads configuration on an engine that is already initialized.
 */
using Cake.EngineManagement;
using Cake.Next.Domain.Core;
using Domain.Entity;
using Domain.Entity.Entities.Llm;
using Llm.Contracts.Dtos.OperationRequests;
using Quasator.Next.Domain.Services.Llm;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Infrastructure.Session.Llms;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Quasator.Next.Infrastructure.Services.Sherlock
{
	public class LlmSessionInitializer : ILlmSessionInitializer
	{
		#region Private Fields

		private readonly ILlmConfigurationProvider _configurationProvider;
		private readonly IEntityRepository<LlmChatEntity> _llmChatEntityRepository;

		#endregion

		#region Constructor
		public LlmSessionInitializer(
			ILlmConfigurationProvider configurationProvider,
			IEntityRepository<LlmChatEntity> llmChatEntityRepository)
		{
			_configurationProvider = configurationProvider ?? throw new ArgumentNullException(nameof(configurationProvider));
			_llmChatEntityRepository = llmChatEntityRepository ?? throw new ArgumentNullException(nameof(llmChatEntityRepository));
		}
		#endregion

		#region ILlmSessionInitializer Implementation
		public async Task<Result<bool, AppError>> EnsureInitializedAsync(BaseCakeSession session)
        {
            if (session is not SesNextSession sesSession)
            {
				return Result<bool, AppError>.Failure(new AppError(nameof(session), "Invalid session type. Expected SesNextSession."));
			}

			var llmSession = sesSession.SessionLlm;

            // An engine failure is returned unchanged, before any chat lookup or creation.
            var engineResult = await EnsureEngineInitializedAsync(session);
			if (!engineResult.IsSuccess)
			{
				return engineResult;
			}

			// A chat is picked only when none is set; an existing CurrentChat is kept even if
			// newer chats exist.
			if (llmSession.CurrentChat == null)
			{
				// Matches this user's root chats, those with no RootArtifactId or one equal to
				// their own Id, and takes the first by LastModificationDate descending, which is
				// the latest.
				var lastLlmChatResult = await _llmChatEntityRepository.FirstOrDefault(
					filter: a => 
					(!a.RootArtifactId.HasValue || a.RootArtifactId == a.Id)
							&& a.User == sesSession.SesUser,
					orderBy: a => a.LastModificationDate,
					descending: true);
				// Si se puede obtener el último chat, lo usamos
				if (lastLlmChatResult.IsSuccess && lastLlmChatResult.Value != null)
				{
					llmSession.CurrentChat = lastLlmChatResult.Value;
				}
				else
				{
					// Si no existe ningún chat, creamos uno nuevo
					var newChatEntity = new LlmChatEntity
					{
						CodeInSource = Guid.NewGuid().ToString(),
						Name = $"Chat_{DateTime.UtcNow:yyyyMMdd_HHmmss}",
						LastModificationDate = DateTime.UtcNow,
						User = sesSession.SesUser,
					};

					// The new chat gets a fresh GUID as CodeInSource, which serves as its chat
					// key, and a name built from the UTC time in yyyyMMdd_HHmmss form.
					var createRes = await _llmChatEntityRepository.Create(newChatEntity);
					if (!createRes.IsSuccess)
					{
						return Result<bool, AppError>.Failure(new AppError(nameof(LlmChatEntity), "Failed to create a new LLM chat entity. Error: " + createRes.Error.Details));
					}

					// The entity returned by Create, not the local object, becomes CurrentChat.
					llmSession.CurrentChat = createRes.Value;
				}
			}

			// CurrentChat is set on every path that reaches here, and the chat-start result
			// becomes the overall result.
			return EnsureChatStarted(session, llmSession.CurrentChat);
		}

        public async Task<Result<bool, AppError>> EnsureEngineInitializedAsync(BaseCakeSession session)
        {
            if (session is not SesNextSession sesSession)
            {
                return Result<bool, AppError>.Failure(new AppError(nameof(session), "Invalid session type. Expected SesNextSession."));
            }

            var llmSession = sesSession.SessionLlm;

            // Repeated calls leave an initialized engine as it is; a failure from the
            // configuration lookup or from InitializeEngine is passed back.
            if (!llmSession.IsLlmInitialized)
            {
                // Inicializar el motor LLM si no está inicializado
                var initRes = await InitializeEngineAsync(llmSession);
                if (!initRes.IsSuccess)
                {
                    return initRes;
                }
            }

            return Result<bool, AppError>.Success(true);
        }
		public Result<bool, AppError> EnsureChatStarted(BaseCakeSession session, LlmChatEntity chat)
		{ 
			if (session is not SesNextSession sesSession)
			{
				return Result<bool, AppError>.Failure(new AppError(nameof(session), "Invalid session type. Expected SesNextSession."));
			}

			var llmSession = sesSession.SessionLlm;

			// This method does not initialize the engine itself; the caller must run
			// EnsureEngineInitializedAsync first, otherwise it fails.
			if (!llmSession.IsLlmInitialized)
			{
				return Result<bool, AppError>.Failure(
					new AppError(
						title: "LLM Engine",
						message: "LLM engine is not initialized. Call EnsureEngineInitializedAsync first."));
			}

			// Starting is skipped when the session already reports a living chat for this
			// CodeInSource, so repeated calls do not restart it.
			if (!llmSession.ExistLivingChat(chat.CodeInSource))
			{
				var startChatRequest = new StartChatRequest
				{
					ChatDto = LlmMapper.MapLlmChatToChatDto(chat)
				};

				var startChatRes = llmSession.LlmEngine.HandleStartChat(startChatRequest);

				// The engine's message is appended to the error text.
				if (!startChatRes.Success)
				{
					return Result<bool, AppError>.Failure(new AppError("StartChat", "Unable to start chat with the LLM. Error: " + startChatRes.Message));
				}
			}

			return Result<bool, AppError>.Success(true);
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Inicializa el motor LLM con la configuración indicada en el objeto de sesión.
		/// </summary>
		/// <param name="llmSession">Objeto de sesión LLM</param>
		/// <returns>Resultado de la operación que indica si el motor LLM se ha inicializado correctamente</returns>
		private async Task<Result<bool, AppError>> InitializeEngineAsync(SessionNextLlm llmSession)
        {
			LlmConfigurationEntity? configDto;
			// Si se ha indicado que se quiere usar el LLM activo, lo buscamos.
			if (llmSession.AiServiceOptions.UseActiveLlms)
			{
				configDto = await _configurationProvider.GetActiveLlmConfigurationEntity();
			}
			// Si no, buscamos el que coincida por nombre con el campo 'LlmName'
			else
			{
				configDto = await _configurationProvider.GetLlmConfigurationEntityByName(llmSession.AiServiceOptions.LlmName);
			}

			// Si no encuentra el LLM devolvemos un error
			if (configDto == null)
            {
                // The message names what was searched for, so a missing active LLM and a missing
                // named LLM can be told apart.
                var llmSearched = llmSession.AiServiceOptions.UseActiveLlms ? "Active LLM" : $"LLM with name '{llmSession.AiServiceOptions.LlmName}'";
                return Result<bool, AppError>.Failure(new AppError("LLM Configuration", $"LLM configuration not found. Searched for: {llmSearched}"));
            }

            // Una vez obtenida la configuración, inicializamos el motor LLM
            return llmSession.InitializeEngine(configDto);
        }

		public async Task<Result<bool, AppError>> ResetInitializedEngineForNewNotebookAsync(BaseCakeSession session)
		{
			if (session is not SesNextSession sesSession)
			{
				return Result<bool, AppError>.Failure(new AppError(nameof(session), "Invalid session type. Expected SesNextSession."));
			}

			var llmSession = sesSession.SessionLlm;

			// An engine that was never initialized is left alone and the call succeeds.
			if (!llmSession.IsLlmInitialized)
			{
				return Result<bool, AppError>.Success(true);
			}

			LlmConfigurationEntity? configDto;

			if (llmSession.AiServiceOptions.UseActiveLlms)
			{
				configDto = await _configurationProvider.GetActiveLlmConfigurationEntity();
			}
			else
			{
				configDto = await _configurationProvider.GetLlmConfigurationEntityByName(llmSession.AiServiceOptions.LlmName);
			}

			// The configuration found, which may be null, is passed to ResetInitializedEngine
			// without the not-found error that InitializeEngineAsync returns.
			return llmSession.ResetInitializedEngine(configDto);
		}
		#endregion
	}
}
