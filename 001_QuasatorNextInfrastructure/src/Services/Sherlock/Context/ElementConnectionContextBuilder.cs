/*
 * Builds an LLM connection context around one workproduct, the element named in an
 * ElementContextRequest. BuildAsync loads the full workproduct, looks up modules by the
 * workproduct's RootId and keeps the first one. It then wraps that single workproduct in a
 * ModuleDto and a ConnectionContextDto, returned as a one-item list. Lookup failures and an empty
 * module list come back as failed Results rather than exceptions.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Cake.EngineManagement;
using Domain.Dto.Cake;
using Domain.Repository.Mappeable.Document;
using Quasator.Next.Domain.Dtos.Sherlock.Context;
using Quasator.Next.Domain.Services.Llm;
using Llm.Contracts.Dtos.Context;

namespace Quasator.Next.Infrastructure.Services.Sherlock.Context
{
    /// <summary>
    /// Builds the ConnectionContext for a single element (workproduct).
    /// </summary>
    public class ElementConnectionContextBuilder : ILlmContextBuilder
    {
        /// <summary>
        /// Both repositories are checked for null in the constructor, so BuildAsync can use them
        /// without further checks.
        /// </summary>
        private readonly IWorkproductRepository _workproductRepository;
        private readonly IModuleRepository _moduleRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementConnectionContextBuilder"/> class.
        /// </summary>
        /// <param name="workproductRepository">Repository for workproduct data.</param>
        /// <param name="moduleRepository">Repository for module data.</param>
        public ElementConnectionContextBuilder(
            IWorkproductRepository workproductRepository,
            IModuleRepository moduleRepository)
        {
            _workproductRepository = workproductRepository
                ?? throw new ArgumentNullException(nameof(workproductRepository));
            _moduleRepository = moduleRepository
                ?? throw new ArgumentNullException(nameof(moduleRepository));
        }

        /// <inheritdoc />
        public ContextType ContextType => ContextType.ConnectionContext;

        /// <inheritdoc />
        public bool CanHandle(LlmContextRequest request)
        {
            // BuildAsync casts without checking, so this test is what keeps that cast valid.
            return request is ElementContextRequest;
        }

        /// <inheritdoc />
        public async Task<Result<List<IContextDto>, AppError>> BuildAsync(
            BaseCakeSession session,
            LlmContextRequest request)
        {
            // Valid only for requests that CanHandle accepted; any other LlmContextRequest type
            // throws InvalidCastException here.
            var elementRequest = (ElementContextRequest)request;
            var elementId = elementRequest.ElementId;

            // 1. Get Workproduct
            var wpResult = await _workproductRepository
                .GetFullWorkproductById(elementId);

            // Every failed repository result is reported as WorkproductNotFound, whatever the
            // underlying cause was.
            if (!wpResult.IsSuccess)
            {
                return Result<List<IContextDto>, AppError>.Failure(
                    new AppError("WorkproductNotFound", $"Workproduct with id {elementId} not found."));
            }

            var wp = wpResult.Value;

            // 2. Get Module for Workproduct's Root
            var moduleResult = await _moduleRepository
                .GetModulesByCode(wp.RootId);

            // A failed lookup and an empty module list produce the same error code and message, so
            // the two cases look identical to callers.
            if (!moduleResult.IsSuccess)
            {
                return Result<List<IContextDto>, AppError>.Failure(
                    new AppError("ModuleNotFound", $"Module with code {wp.RootId} not found."));
            }

            var moduleDto = moduleResult.Value.FirstOrDefault();
            if (moduleDto == null)
            {
                return Result<List<IContextDto>, AppError>.Failure(
                    new AppError("ModuleNotFound", $"Module with code {wp.RootId} not found."));
            }

            // 3. Build ConnectionContext (one workproduct, one module)
            var connectionIdentifierTag = moduleDto.Metas?
                .FirstOrDefault(m => m.Tag == "ConnectionIdentifier")?.Value;

            // The single workproduct is mapped inline. CodeInSAS is the Id as text and VisualCode
            // repeats Name, while Header is left unset here.
            var workproducts = new List<WorkproductDto> { new WorkproductDto { Name = wp.Name, CodeInSAS = wp.Id.ToString(), CodeInSource = wp.CodeInSource, Description = wp.Description, VisualCode = wp.Name } };

            // CodeInSAS is taken from the module's CodeInSas property. ConnectionIdentifier stays
            // null when the module has no Metas or lacks the tag.
            var moduleContext = new ModuleDto
            {
                CodeInSAS = moduleDto.CodeInSas,
                CodeInSource = moduleDto.CodeInSource,
                ConnectionIdentifier = connectionIdentifierTag,
                Name = moduleDto.Name,
                Workproducts = workproducts.ToArray()
            };

            // The Name uses the module's Id rather than the element id, so a module with Id 5
            // gives "Module_5_Context". The Id is a fresh GUID on every call.
            var connectionDto = new ConnectionContextDto
            {
                Id = Guid.NewGuid().ToString(),
                Name = $"Module_{moduleDto.Id}_Context",
                Modules = new[] { moduleContext },
                Workproducts = workproducts.ToArray()
            };

            return Result<List<IContextDto>, AppError>.Success(
                new List<IContextDto> { connectionDto });
        }
    }
}
