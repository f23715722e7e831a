/*
 * Assembles a TraceabilityModuleDto that pairs the workproducts of a source module with those of a
 * target module. Both modules are looked up by code from the request's document ids, and the first
 * match of each is used. Source workproducts are either one full workproduct, when a positive
 * SourceElementId is given, or every workproduct of the source module. Target workproducts are
 * always the whole module. Every lookup failure returns its own AppError code; on success each
 * workproduct goes through CommonContextUtilities.MapToContextWorkproduct and the caller gets a
 * one-element list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cake.EngineManagement;
using Cake.Next.Domain.Core;
using Domain.Dto.Workproduct;
using Domain.Repository.Mappeable.Document;
using Llm.Contracts.Dtos.Context;
using Quasator.Next.Domain.Dtos.Sherlock.Context;
using Quasator.Next.Domain.Services.Llm;

namespace Quasator.Next.Infrastructure.Services.Sherlock.Context;

public class TraceabilityContextBuilder(
    IWorkproductRepository workproductRepository,
    IModuleRepository moduleRepository)
    : ILlmContextBuilder
{
    private readonly IWorkproductRepository
        _workproductRepository = workproductRepository ?? throw new ArgumentNullException(nameof(workproductRepository));

    private readonly IModuleRepository _moduleRepository = moduleRepository ?? throw new ArgumentNullException(nameof(moduleRepository));

    public ContextType ContextType => ContextType.Traceability;

    public bool CanHandle(LlmContextRequest request) => request is TraceabilityContextRequest;

    public async Task<Result<List<IContextDto>, AppError>> BuildAsync(BaseCakeSession session,
        LlmContextRequest request)
    {
        // The cast throws for other request types, so CanHandle must be checked first.
        var req = (TraceabilityContextRequest)request;

        // Retrieve the source module
        var sourceModuleResult = await _moduleRepository.GetModulesByCode(req.SourceDocumentId);
        // Retrieve the target module
        var targetModuleResult = await _moduleRepository.GetModulesByCode(req.TargetDocumentId);

        // Both lookups have already been awaited. Source is checked first, so when both fail only
        // SourceModuleNotFound is reported.
        if (!sourceModuleResult.IsSuccess)
            return Result<List<IContextDto>, AppError>.Failure(new AppError("SourceModuleNotFound",
                $"Source module with id {req.SourceDocumentId} could not be retrieved."));

        if (!targetModuleResult.IsSuccess)
            return Result<List<IContextDto>, AppError>.Failure(new AppError("TargetModuleNotFound",
                $"Target module with id {req.TargetDocumentId} could not be retrieved."));

        // A code lookup can return several modules; only the first is used, and an empty result
        // gives null, which is handled next.
        var sourceModule = sourceModuleResult.Value.FirstOrDefault();
        var targetModule = targetModuleResult.Value.FirstOrDefault();

        if (sourceModule is null)
            return Result<List<IContextDto>, AppError>.Failure(new AppError("SourceModuleNotFound",
                $"Source module with id {req.SourceDocumentId} not found."));
        if (targetModule is null)
            return Result<List<IContextDto>, AppError>.Failure(new AppError("TargetModuleNotFound",
                $"Target module with id {req.TargetDocumentId} not found."));

        List<WorkproductFullDto>? sourceWorkproducts;
        // A null, zero or negative SourceElementId falls back to the whole source module. An id of
        // 15 loads only workproduct 15.
        if (req.SourceElementId is not null && req.SourceElementId.Value > 0)
        {
            var sourceWorkproduct =
                await _workproductRepository.GetFullWorkproductById(req.SourceElementId.Value);

            if (!sourceWorkproduct.IsSuccess || sourceWorkproduct.Value is null)
                return Result<List<IContextDto>, AppError>.Failure(new AppError("SourceElementNotFound",
                    $"Source element with id {req.SourceElementId.Value} could not be retrieved."));

            // Wrapping the single workproduct in a list lets both branches feed the same mapping
            // step below.
            sourceWorkproducts = [sourceWorkproduct.Value];
        }
        else
        {
            var sourceWorkproductsResult = await _workproductRepository.GetWorkproductsByModuleId(req.SourceDocumentId);

            if (!sourceWorkproductsResult.IsSuccess)
                return Result<List<IContextDto>, AppError>.Failure(new AppError("SourceWorkproductsNotFound",
                    $"Source workproducts for module {req.SourceDocumentId} could not be retrieved."));

            sourceWorkproducts = sourceWorkproductsResult.Value?.ToList();
        }

        // The target side has no element filter and always loads the target module's full
        // workproduct set.
        var targetWorkproducts =
            await _workproductRepository.GetWorkproductsByModuleId(req.TargetDocumentId);

        if (!targetWorkproducts.IsSuccess)
            return Result<List<IContextDto>, AppError>.Failure(new AppError("TargetWorkproductsNotFound",
                $"Target workproducts for module {req.TargetDocumentId} could not be retrieved."));

        // Mapping keeps the repository's order on both sides.
        var builtSourceWorkpackages =
            sourceWorkproducts!.Select(wp => CommonContextUtilities.MapToContextWorkproduct(wp)).ToArray();

        var builtTargetWorkpackages = targetWorkproducts.Value.Select(wp => CommonContextUtilities
            .MapToContextWorkproduct(wp)).ToArray();

        // The name joins the two module names, so modules "Spec" and "Tests" give
        // "Traceability_Spec_to_Tests". SourceId and TargetId carry the request's document ids,
        // while Id is 0 and CodeInSource is empty.
        var dto = new TraceabilityModuleDto
        {
            Name = $"Traceability_{sourceModule.Name}_to_{targetModule.Name}",
            Id = 0,
            CodeInSource = string.Empty,
            TraceabilityProjectId = req.ProjectId,
            SourceId = req.SourceDocumentId,
            SourceWorkproducts = builtSourceWorkpackages,
            TargetId = req.TargetDocumentId,
            TargetWorkproducts = builtTargetWorkpackages,
        };

        return Result<List<IContextDto>, AppError>.Success([dto]);
    }
}
