/*
 * Produces a fixed scoring configuration for the "DistinctVerbCount" requirements metric without
 * touching any repository. It copies the chunk size and user prompt from the QualityContextRequest
 * and attaches three score ranges. It always succeeds, and it returns through Task.FromResult
 * because nothing is awaited.
 */
using Cake.EngineManagement;
using Cake.Next.Domain.Core;
using Llm.Contracts.Dtos.Context;
using Llm.Contracts.Dtos.RequirementsMetricsScoring;
using Quasator.Next.Domain.Dtos.Sherlock.Context;
using Quasator.Next.Domain.Services.Llm;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Quasator.Next.Infrastructure.Services.Sherlock.Context;
public class QualityMetricsScoringContextBuilder : ILlmContextBuilder
{
    public ContextType ContextType => ContextType.RequirementsMetricsScoring;

    public bool CanHandle(LlmContextRequest request) => request is QualityContextRequest;

    public Task<Result<List<IContextDto>, AppError>> BuildAsync(BaseCakeSession session, LlmContextRequest request)
    {
        // The cast throws if the request is not a QualityContextRequest.
        var req = (QualityContextRequest)request;

        var dto = new RequirementsMetricsScoringConfigDto
        {
            ChunkSize = req.ChunkSize,
            MetricName = "DistinctVerbCount",
            MetricInstructions = req.UserPrompt,
            ScoringRanges = new()
            {
                new()
                {
                    // For whole-number scores the ranges are contiguous: 0–2 is Low, 3–5 is Medium
                    // and 6 upward is High, so a score of 4 falls in Medium. A negative score
                    // matches no range.
                    MinScore = 0,
                    MaxScore = 2,
                    Description = "",
                    Category = "Low"
                },
                new()
                {
                    MinScore = 3,
                    MaxScore = 5,
                    Description = "",
                    Category = "Medium"
                },
                new()
                {
                    MinScore = 6,
                    MaxScore = int.MaxValue,
                    Description = "",
                    Category = "High"
                }
            }
        };

        return Task.FromResult(Result<List<IContextDto>, AppError>.Success([dto]));
    }
}
