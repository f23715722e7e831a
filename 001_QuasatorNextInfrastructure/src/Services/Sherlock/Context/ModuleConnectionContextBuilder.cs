/*
 * Builds connection context for a set of modules. For each module id in the request, it awaits
 * CommonContextUtilities.BuildConnectionDto with both repositories and keeps the DTOs that
 * succeed. Failures are skipped, and an error is returned only when no module produced a
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cake.EngineManagement;
using Cake.Next.Domain.Core;
using Domain.Repository.Mappeable.Document;
using Llm.Contracts.Dtos.Context;
using Quasator.Next.Domain.Dtos.Sherlock.Context;
using Quasator.Next.Domain.Services.Llm;

namespace Quasator.Next.Infrastructure.Services.Sherlock.Context;
public class ModuleConnectionContextBuilder(
    IWorkproductRepository workproductRepository,
    IModuleRepository moduleRepository
) : ILlmContextBuilder
{
    private readonly IWorkproductRepository _workproductRepository =
        workproductRepository ?? throw new ArgumentNullException(nameof(workproductRepository));

    private readonly IModuleRepository _moduleRepository =
        moduleRepository ?? throw new ArgumentNullException(nameof(moduleRepository));

    public ContextType ContextType => ContextType.Connection;

    public bool CanHandle(LlmContextRequest request) => request is ModuleContextRequest;

    public async Task<Result<List<IContextDto>, AppError>> BuildAsync(BaseCakeSession session,
        LlmContextRequest request)
    {
        // The cast throws for any request that is not a ModuleContextRequest, so CanHandle must be
        // checked first.
        var req = (ModuleContextRequest)request;

        List<ConnectionContextDto> connections = new();

        // Ids are processed one at a time in request order, and a duplicated id yields a
        // duplicated connection.
        foreach (var targetModuleId in req.ModuleIds)
        {
            // Traceability mapping
            var dtoResult = await CommonContextUtilities.BuildConnectionDto(targetModuleId, _workproductRepository,
                _moduleRepository);
            // A failed id is dropped without a trace. For ids [4, 7, 9] where 7 fails, the result
            // holds two connections.
            if (dtoResult.IsSuccess)
                connections.Add(dtoResult.Value);
        }

        // This also triggers when ModuleIds is empty.
        if (!connections.Any())
            return Result<List<IContextDto>, AppError>.Failure(new AppError("NoContextGenerated",
                "No context could be generated from the provided module ids."));

        return Result<List<IContextDto>, AppError>.Success(connections.Cast<IContextDto>().ToList());
    }
}
