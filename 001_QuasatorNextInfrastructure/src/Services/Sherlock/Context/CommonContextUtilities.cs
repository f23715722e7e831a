/*
 * Turns a module's workproducts and module record into a connection context for the LLM layer.
 * BuildConnectionDto fetches the workproducts and the module for one id and fails if either lookup
 * fails or no module comes back. It then reads the module's ConnectionIdentifier meta tag and maps
 * each workproduct with MapToContextWorkproduct. The result is one ConnectionContextDto holding a
 * single module, with the same workproducts on both the module and the connection.
 */
using Cake.Next.Domain.Core;
using Domain.Dto.Cake;
using Domain.Repository.Mappeable.Document;
using Llm.Contracts.Dtos.Context;

namespace Quasator.Next.Infrastructure.Services.Sherlock.Context
{
    public static class CommonContextUtilities
    {
        /// <summary>
        /// Copies fields one to one, except that CodeInSAS is the numeric Id as text (Id 42 gives
        /// "42") and VisualCode reuses Name.
        /// </summary>
        public static WorkproductDto MapToContextWorkproduct(
            global::Domain.Dto.Workproduct.WorkproductFullDto wp)
        {
            return new WorkproductDto
            {
                Name = wp.Name,
                CodeInSAS = wp.Id.ToString(),
                CodeInSource = wp.CodeInSource,
                Description = wp.Description,
                VisualCode = wp.Name,
                Header = wp.Header,
            };
        }

        /// <summary>
        /// Both lookups are awaited one after the other before either result is checked, so the
        /// module lookup still runs when the workproduct fetch has failed.
        /// </summary>
        public static async Task<Result<ConnectionContextDto, AppError>> BuildConnectionDto(
            int moduleId,
            IWorkproductRepository workproductRepository,
            IModuleRepository moduleRepository)
        {
            // Fetch workproducts by module ID
            var wpsResult = await workproductRepository
                .GetWorkproductsByModuleId(moduleId);

            // Get module information
            var moduleResult = await moduleRepository
                .GetModulesByCode(moduleId);

            if (!wpsResult.IsSuccess || !moduleResult.IsSuccess)
            {
                // The message reports each success flag separately, for example "WPs: False,
                // Module: True", so the failing lookup can be identified.
                return Result<ConnectionContextDto, AppError>.Failure(
                    new AppError("DataRetrievalFailed", $"Failed to retrieve data for module id {moduleId}. WPs: {wpsResult.IsSuccess}, Module: {moduleResult.IsSuccess}."));
            }

            // Only the first returned module is used and any others are ignored. An empty list
            // becomes ModuleNotFound rather than a null dereference.
            var moduleDto = moduleResult.Value.FirstOrDefault();
            if (moduleDto == null)
            {
                return Result<ConnectionContextDto, AppError>.Failure(
                    new AppError("ModuleNotFound", $"Module with id {moduleId} not found."));
            }

            // Get ConnectionIdentifier from module metadata
            var connectionIdentifierTag = moduleDto.Metas?
                .FirstOrDefault(m => m.Tag == "ConnectionIdentifier")?.Value;

            // Map workproducts to LLM context format
            var workproducts = wpsResult.Value
                .Select(wp => MapToContextWorkproduct(wp)).ToList();

            // Build ModuleDto
            var moduleContext = new ModuleDto
            {
                CodeInSAS = moduleDto.Id,
                CodeInSource = moduleDto.CodeInSource,
                ConnectionIdentifier = connectionIdentifierTag,
                Name = moduleDto.Name,
                Workproducts = workproducts.ToArray()
            };

            // Build ConnectionContextDto
            var connectionDto = new ConnectionContextDto
            {
                Id = Guid.NewGuid().ToString(),
                Name = $"Module_{moduleId}_Context",
                Modules = new[] { moduleContext },
                Workproducts = workproducts.ToArray()
            };

            // The connection Id is a new GUID on every call, so two builds for the same module get
            // different ids. The Name follows the id passed in, so moduleId 7 gives
            // "Module_7_Context".
            return Result<ConnectionContextDto, AppError>.Success(connectionDto);
        }
    }
}
