/*
 * Loads a stored, serialized rich-capability object for a workproduct or a module and returns it
 * deserialized inside a Result. Both lookups take the same path: the module repository supplies
 * the serialized text, Serializer turns it into an IRichCapability, and the outcome is wrapped as
 * Success or Failure. Repository errors are forwarded unchanged, while a null deserialization
 * yields a fixed CapabilitiesError.
 */
using Cake.Next.Domain.Core;
using Quasator.Next.Domain.Services.Document;
using Core.NewtonsoftSerialization;
using Domain.Repository.Mappeable.Document;
using Microsoft.Extensions.Logging;
using RichTextManager.Capabilities;

namespace Quasator.Next.Infrastructure.Services.Document;

public class CapabilitiesService : ICapabilitiesService
{
    private readonly IWorkproductRepository _workproductRepository;
    private readonly IModuleRepository _moduleRepository;
    private readonly ILogger<CapabilitiesService> _logger;

    /// <summary>
    /// Each dependency is required; passing null for any of them throws ArgumentNullException here.
    /// </summary>
    public CapabilitiesService(IWorkproductRepository workproductRepository,
        IModuleRepository moduleRepository,
        ILogger<CapabilitiesService> logger)
    {
        _workproductRepository = workproductRepository ?? throw new ArgumentNullException(nameof(workproductRepository));
        _moduleRepository = moduleRepository ?? throw new ArgumentNullException(nameof(moduleRepository));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<Result<IRichCapability, AppError>> GetRichCapabilitiesByWorkproductId(int workproductId)
    {
        // A failed repository result is passed through with its own AppError, so callers can tell
        // a storage problem from a format problem.
        var serializedCapabilitiesResult = await _moduleRepository.GetSerializedCapabilitiesByWorkproductId(workproductId);
        if (!serializedCapabilitiesResult.IsSuccess)
        {
            return Result<IRichCapability, AppError>.Failure(serializedCapabilitiesResult.Error);
        }
        // The null-forgiving operator assumes a successful result carries a value; a null from
        // deserialization becomes the CapabilitiesError failure below.
        var richCapabilitiesResult = Serializer.Deserialize<IRichCapability>(serializedCapabilitiesResult.Value!);
        if (richCapabilitiesResult != null)
        {
            return Result<IRichCapability, AppError>.Success(richCapabilitiesResult);
        }
        else
        {
            return Result<IRichCapability, AppError>.Failure(
                new AppError("CapabilitiesError", "Capabilities data is not in the expected format."));
        }
    }

    public async Task<Result<IRichCapability, AppError>> GetRichCapabilitiesByModuleId(int moduleId)
    {
        // Same flow as the workproduct lookup, keyed by module id instead.
        var serializedCapabilitiesResult = await _moduleRepository.GetSerializedCapabilitiesByModuleId(moduleId);
        if (!serializedCapabilitiesResult.IsSuccess)
        {
            return Result<IRichCapability, AppError>.Failure(serializedCapabilitiesResult.Error);
        }
        var richCapabilitiesResult = Serializer.Deserialize<IRichCapability>(serializedCapabilitiesResult.Value!);
        if (richCapabilitiesResult != null)
        {
            return Result<IRichCapability, AppError>.Success(richCapabilitiesResult);
        }
        else
        {
            return Result<IRichCapability, AppError>.Failure(
                new AppError("CapabilitiesError", "Capabilities data is not in the expected format."));
        }
    }
}
