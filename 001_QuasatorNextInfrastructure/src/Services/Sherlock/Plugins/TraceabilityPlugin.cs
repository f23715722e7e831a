using Domain.Repository.Traceability;
using Domain.Services.Traceability;
using Llm.Contracts.Dtos.Context;
using Microsoft.SemanticKernel;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace Quasator.Next.Infrastructure.Services.Sherlock.Plugins
{
    /// <summary>
    /// Semantic Kernel plugin for querying traceability links and impact analysis within SES projects.
    /// Enables the AI agent to understand dependencies, traces, and the downstream impact of changes.
    /// </summary>
    public class TraceabilityPlugin : BasePlugin
    {
        /// <summary>
        /// Not referenced anywhere in this class; kept only as a named constant.
        /// </summary>
        private const string SUGGESTED = "Suggested Traceability";

        private readonly ITracesRepository _tracesRepository;
        private readonly IImpactAnalysisService _impactAnalysisService;
        /// <summary>
        /// Required by the constructor but not used by any function shown here.
        /// </summary>
        private readonly IOrphansService _orphansService;
        private readonly ITraceabilityModuleRepository _traceabilityModuleRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceabilityPlugin"/> class.
        /// </summary>
        /// <param name="tracesRepository">The repository for traceability link data. Cannot be null.</param>
        /// <param name="impactAnalysisService">The service for impact analysis computations. Cannot be null.</param>
        /// <param name="orphansService">The service for orphan detection. Cannot be null.</param>
        /// <param name="traceabilityModuleRepository">The repository for traceability module data. Cannot be null.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when any parameter is <see langword="null"/>.
        /// </exception>
        public TraceabilityPlugin(
            ITracesRepository tracesRepository,
            IImpactAnalysisService impactAnalysisService,
            IOrphansService orphansService,
            ITraceabilityModuleRepository traceabilityModuleRepository)
        {
            _tracesRepository = tracesRepository
                ?? throw new ArgumentNullException(nameof(tracesRepository));
            _impactAnalysisService = impactAnalysisService
                ?? throw new ArgumentNullException(nameof(impactAnalysisService));
            _orphansService = orphansService
                ?? throw new ArgumentNullException(nameof(orphansService));
            _traceabilityModuleRepository = traceabilityModuleRepository
                ?? throw new ArgumentNullException(nameof(traceabilityModuleRepository));
        }

        /// <summary>
        /// Retrieves all traceability links for a given workproduct.
        /// </summary>
        /// <param name="workproductId">The unique identifier of the workproduct (element).</param>
        /// <returns>A JSON string containing the traces (links) associated with the element.</returns>
        [KernelFunction]
        [Description("Retrieves all traceability links for a given workproduct. " +
                     "Shows what this requirement TRACES TO (outgoing links) and what TRACES TO IT (incoming links). " +
                     "Use this when the user asks about LINKS, RELATIONSHIPS, CONNECTIONS, or TRACES of a specific requirement. " +
                     "Each trace shows the source, target, link type, and status.")]
        public async Task<string> GetTraces(
            [Description("The workproduct ID (CodeInSAS) whose traces you want to see.")]
            int workproductId)
        {
            // Zero and negative IDs are rejected before any repository call, and the error comes
            // back as JSON rather than an exception so the model can read it and recover.
            if (workproductId <= 0)
            {
                return JsonConvert.SerializeObject(new
                {
                    error = "Invalid workproduct ID. Must be a positive integer."
                });
            }

            try
            {
                // A single page of int.MaxValue size fetches every trace at once, so the counts
                // below cover all links rather than the first page. The caller's access level is
                // passed through when a session exists, and null is passed otherwise.
                var result = await _tracesRepository.GetTraces(
                    workproductId,
                    pageNumber: 1,
                    pageSize: int.MaxValue,
                    accessLevelForUser: Session?.AccessLevelForCurrentUser);

                if (!result.IsSuccess)
                {
                    return JsonConvert.SerializeObject(new
                    {
                        error = $"Failed to retrieve traces: {result.Error}"
                    });
                }

                // A null result value or trace list becomes an empty list, so the output still has
                // zero counts instead of failing.
                var allTraces = result.Value?.Traces?.ToList() ?? new System.Collections.Generic.List<global::Domain.Dto.Traceability.TraceDto>();

                // Links are classified by comparing endpoint IDs with the requested ID. A
                // self-link whose source and target are both this element appears in both lists,
                // so outgoingCount plus incomingCount can exceed totalTraces.
                var outgoing = allTraces
                    .Where(t => t.Source?.Id == workproductId)
                    .ToList();

                var incoming = allTraces
                    .Where(t => t.Target?.Id == workproductId)
                    .ToList();

                // Each direction lists only the far endpoint, because the near end is always the
                // requested workproduct. The index is zero-based within its own list.
                return JsonConvert.SerializeObject(new
                {
                    workproductId,
                    totalTraces = allTraces.Count,
                    outgoingCount = outgoing.Count,
                    incomingCount = incoming.Count,
                    outgoingLinks = outgoing.Select((t, idx) => new
                    {
                        index = idx,
                        targetId = t.Target?.Id,
                        targetName = t.Target?.Name,
                        subType = t.SubType,
                        state = t.State
                    }),
                    incomingLinks = incoming.Select((t, idx) => new
                    {
                        index = idx,
                        sourceId = t.Source?.Id,
                        sourceName = t.Source?.Name,
                        subType = t.SubType,
                        state = t.State
                    })
                });
            }
            catch (Exception ex)
            {
                // Every failure is returned to the model as a JSON error string, so the kernel
                // function never throws to the agent.
                return JsonConvert.SerializeObject(new
                {
                    error = $"Failed to retrieve traces: {ex.Message}"
                });
            }
        }

        /// <summary>
        /// Performs a full impact analysis for a workproduct, showing the complete downstream dependency tree.
        /// </summary>
        /// <param name="workproductId">The unique identifier of the workproduct to analyze impact for.</param>
        /// <returns>A JSON string containing the hierarchical impact tree.</returns>
        [KernelFunction]
        [Description("Performs a full impact analysis for a workproduct — shows the complete tree of what would be affected if this element changes. " +
                     "Traces all downstream dependencies through multiple levels. " +
                     "Use this when the user asks about IMPACT, CONSEQUENCES, WHAT-IF scenarios, or CHANGE IMPACT of modifying a requirement.")]
        public async Task<string> GetImpactAnalysis(
            [Description("The workproduct ID to analyze impact for.")]
            int workproductId)
        {
            // Uses the same positive-ID guard as GetTraces so both tools reject bad input in the
            // same way.
            if (workproductId <= 0)
            {
                return JsonConvert.SerializeObject(new
                {
                    error = "Invalid workproduct ID. Must be a positive integer."
                });
            }

            try
            {
                var result = await _impactAnalysisService.GetImpactAnalysis(
                    workproductId,
                    accessLevelForUser: Session?.AccessLevelForCurrentUser);

                if (!result.IsSuccess)
                {
                    return JsonConvert.SerializeObject(new
                    {
                        error = $"Impact analysis failed: {result.Error}"
                    });
                }

                // The impact tree is serialized exactly as the service returns it, with no
                // reshaping. A null value becomes "impactTree": null.
                return JsonConvert.SerializeObject(new
                {
                    workproductId,
                    impactTree = result.Value
                });
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new
                {
                    error = $"Impact analysis failed: {ex.Message}"
                });
            }
        }
    }
}
