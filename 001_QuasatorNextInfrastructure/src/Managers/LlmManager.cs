/*
 * Sends a user question to the LLM engine of a session within a given chat and turns the reply
 * into one string. The result is one of three things: the generated texts joined line by line, an
 * error text carrying the engine's message, or a fixed fallback text.
 */
using Cake.SemanticSearch.Core;
using Quasator.Next.Domain.Dtos.Search;
using Quasator.Next.Infrastructure.Session;
using System.Text;
using System.Text.Json;
using Llm.Contracts.Dtos.OperationRequests;
using Llm.Contracts;
using Llm.Contracts.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Quasator.Next.Infrastructure.Managers
{
    public class LlmManager
    {
        public async Task<string> GetAnswer(SesNextSession llmSession, string chatId, string question)
        {
            SendMessageRequest sendMessageRequest = new SendMessageRequest()
            {
                ChatId = chatId,
                UserMessage = question,
                AvoidSKFunctions = true
            };

            // This token source is never cancelled, so the call runs until the engine returns.
            var cts = new CancellationTokenSource();

            // Send the message to the LLM engine
            var response = await llmSession.SessionLlm.LlmEngine.HandleSendMessageAsync(sendMessageRequest, cts.Token);

            // Build the response text
            if (response?.Success == true)
            {
                // Only a Data value that is a List<LlmResponse> is read; any other data type falls
                // through to the fallback text at the end.
                if (response.Data is List<LlmResponse> chatResponseDto)
                {
                    var sb = new StringBuilder();
                    // AppendLine adds a newline even for an empty or null GeneratedText, so the
                    // answer is empty only when the list has no items; e.g. "A" and "B" give "A"
                    // newline "B" newline.
                    foreach (var llmResponse in chatResponseDto)
                    {
                        // Accumulate generated text
                        sb.AppendLine(llmResponse.GeneratedText);
                    }
                    string answer = sb.ToString();
                    if (!string.IsNullOrEmpty(answer))
                    {
                        return answer;
                    }
                }
            }
            else
            {
                // A null response also ends here, because null?.Success is not true, and the
                // message part is then empty.
                return "Error sending message to LLM: " + response?.Message;
            }

            return "No response from LLM.";

        }
    }
}
