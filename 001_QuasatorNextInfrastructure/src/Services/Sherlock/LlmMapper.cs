/*
 * Converts stored LLM entities into contract DTOs. A chat entity becomes a ChatDto whose history
 * lists one role-and-message entry per stored message. A configuration entity becomes an
 * LlmConfigurationDto with main and embedding model settings and the SK functions parsed from its
 * serialized text.
 */
using Domain.Entity;
using Domain.Entity.Entities.Llm;
using Llm.Contracts.Dtos;
using Llm.Contracts.Dtos.Context;
using Llm.Contracts.Dtos.ChatContext;
using Llm.Contracts.Enums;
using Llm.Manager.BLL;
using Microsoft.Extensions.Logging;
using SRL.Mappings.Core.Jarvis;
using SRL.Utils;

namespace Quasator.Next.Infrastructure.Services.Sherlock
{
    public static class LlmMapper
    {
        public static ChatDto MapLlmChatToChatDto(LlmChatEntity llmChatEntity)
        {
            // The DTO starts with an empty history, an empty system message and AvoidSKFunctions
            // set to true.
            var chatDto = new ChatDto()
            {
                AssistantName = "Sherlock",
                AvoidSKFunctions = true,
                ChatHistory = [],
                ChatId = llmChatEntity.CodeInSource,
                SystemMessage = string.Empty,
            };

            // A null or empty Conversation leaves ChatHistory as the empty collection set above.
            if (!string.IsNullOrEmpty(llmChatEntity.Conversation))
            {
                var msgFmt = string.IsNullOrWhiteSpace(llmChatEntity.Conversation)
                    ? new List<MessageFormat>()
                    : MessageFormat.Deserialize(llmChatEntity.Conversation);
                var chatHistory = new List<ChatEntry>();
                foreach (var messageData in msgFmt)
                {
                    // The stored author becomes Role. Entries written as function executions
                    // arrive here with empty Message text, because FunctionExecution is not
                    // copied.
                    chatHistory.Add(new ChatEntry()
                    {
                        Role = messageData.UserName,
                        Message = messageData.Message,
                    });
                }

                chatDto.ChatHistory = chatHistory;
            }
            
            return chatDto;
        }

        public static LlmConfigurationDto? MapToLlmConfigurationDto(LlmConfigurationEntity entity)
        {
            // The set keeps only one of any functions that SesSKFunctionBase equality treats as
            // the same.
            var skFunctions = new HashSet<SesSKFunctionBase>();
            if (!string.IsNullOrWhiteSpace(entity.SerializedSESFunctions))
            {
                // Any exception while parsing stops at that entry, but the functions added so far
                // are kept.
                try
                {
                    bool error;
                    // Each value in the parsed dictionary holds one serialized function; the error
                    // flag is not read.
                    foreach (var skFunctionJson in StringUtilities.GetValueAsStringDictionary(entity.SerializedSESFunctions, out error).Values)
                    {
                        string msg = null;
                        // Entries that deserialize to null are skipped.
                        var function = LlmController.DeserializePluginOrFunction(skFunctionJson, out msg);
                        if (function != null)
                        {
                            skFunctions.Add(function);
                        }
                    }
                }
                catch
                {
                    // ignored
                }
            }

            // MaxTokens of 0 becomes 5000, and any other value such as 8000 passes through. The
            // embedding model reuses the main model's MaxTokens, Temperature and Seed, and both
            // source types are cast by number to ModelSourceTypes.
            return new LlmConfigurationDto()
            {
                MainModelConfiguration = new ModelConfiguration()
                {
                    ApiKey = entity.MainModelApiKey,
                    Endpoint = entity.MainModelEndpoint,
                    Name = entity.MainModelName,
                    ServiceId = entity.MainModelServiceId,
                    MaxTokens = entity.MaxTokens == 0 ? 5000 : entity.MaxTokens,
                    Temperature = (float)entity.Temperature,
                    Seed = entity.Seed,
                    SourceType = (ModelSourceTypes)entity.MainModelSourceType,
                }, 
                InferenceContextData = new InferenceContext
                {
                    AdditionalContext = entity.AdditionalContext, 
                    UseEmbeddings = entity.UseEmbeddings
                },
                EmbeddingModelConfiguration = new ModelConfiguration()
                {
                    ApiKey = entity.EmbeddingModelApiKey,
                    Endpoint = entity.EmbeddingModelEndpoint,
                    Name = entity.EmbeddingModelName,
                    ServiceId = entity.EmbeddingModelServiceId,
                    MaxTokens = entity.MaxTokens == 0 ? 5000 : entity.MaxTokens,
                    Temperature = (float)entity.Temperature,
                    Seed = entity.Seed,
                    SourceType = (ModelSourceTypes)entity.EmbeddingModelSourceType,
                },
                SystemMessage = entity.SystemPrompt, 
                Functions = skFunctions,
            };
        }
    }
}
