/*
 * Builds the measure-report context for one measure. It loads the measure entity by id from the
 * repository and maps it to a MeasureDto. It then runs that DTO through MeasureService.MapMeasures
 * and converts the result into a MeasuresGroupDto, which holds one SesAiMeasureDto per measure
 * with its latest value and any history. A repository failure or a null entity becomes a
 * "MeasureNotFound" failure; otherwise the caller gets a list holding exactly one group.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cake.EngineManagement;
using Cake.Next.Domain.Core;
using Domain.Dto.Measures;
using Domain.Entity;
using Domain.Entity.Entities.Measures;
using Infrastructure.Mapper;
using Infrastructure.RepositoryImplementation.Measures;
using Llm.Contracts.Dtos.Context;
using Quasator.Next.Domain.Dtos.Sherlock.Context;
using Quasator.Next.Domain.Services.Llm;
using Quasator.Next.Infrastructure.Services.Measures;

namespace Quasator.Next.Infrastructure.Services.Sherlock.Context;

public class MeasureReportContextBuilder (
    IEntityRepository<MeasureEntity> measureRepository
) : ILlmContextBuilder
{
    private readonly IEntityRepository<MeasureEntity> _measureRepository =
        measureRepository ?? throw new ArgumentNullException(nameof(measureRepository));
    
    public ContextType ContextType => ContextType.MeasureReport;

    public bool CanHandle(LlmContextRequest request) => request is MeasureReportContextRequest;

    public async Task<Result<List<IContextDto>, AppError>> BuildAsync(BaseCakeSession session,
        LlmContextRequest request)
    {
        // The direct cast throws InvalidCastException for any other request type, so this should
        // only run after CanHandle returned true.
        var measureReportRequest = (MeasureReportContextRequest)request;

        // Get measure by id
        var measureResult = await _measureRepository.GetById(measureReportRequest.MeasureId);
        // A failed lookup and a successful lookup with a null value both end here, so the mapper
        // never receives a null entity.
        if (!measureResult.IsSuccess || measureResult.Value is null)
            return Result<List<IContextDto>, AppError>.Failure(new AppError(
                "MeasureNotFound", $"Measure with id {measureReportRequest.MeasureId} could not be retrieved."));

        var measure = MeasureMapper.ToDto(measureResult.Value!, null);
        // MapMeasures works on lists, so the single DTO is wrapped in one. No inference context is
        // passed, so the group is only returned and is not registered anywhere.
        var resultDto = TransformToLlmMeasuresGroup(MeasureService.MapMeasures(new List<MeasureDto>
        {
            measure
        }), null);       

        // If MapMeasures returns an empty list, this still succeeds, with one group whose Measures
        // list is empty.
        return Result<List<IContextDto>, AppError>.Success(new List<IContextDto>{ resultDto });
    }
    
    /// <summary>
    /// Copies each measure into a SesAiMeasureDto and appends it to a new group in input order.
    /// When an inference context is supplied, the group is also stored under
    /// ContextType.MeasureReport.
    /// </summary>
    private static MeasuresGroupDto TransformToLlmMeasuresGroup(
        List<MeasureDto>? measures, InferenceContext? inferenceContext = null)
    {
        var measuresGroup = new MeasuresGroupDto();

        // For a null list, `measures?.Count > 0` compares null with 0, which is false, so both
        // null and empty input skip the loop.
        if (measures?.Count > 0)
        {
            foreach (var measure in measures)
            {
                // Convert the MeasureDto to a SesAiMeasureDto
                var sesAiMeasureDto = new SesAiMeasureDto
                {
                    Id = measure.Id,
                    Name = measure.Name,
                    Description = measure.Description,
                    MeasureIndicator = measure.MeasureIndicator,
                    MeasurementUnit = measure.MeasurementUnit
                };

                // LastMeasure is built from the measure's current values. MilestoneName takes the
                // measure's own name, and the date and both thresholds are turned into strings
                // with ToString.
                var measureHistoryEntry = new SesAiMeasureHistoryEntryDto
                {
                    Date = measure.LastCalculationDate.ToString(),
                    ValueString = measure.TheValueInMeasureString,
                    ValueDictionary = measure.TheValueInMeasureDictionary,
                    MilestoneName = measure.Name,
                    ThresholdMax = measure.ThresholdMax.ToString(),
                    ThresholdMin = measure.ThresholdMin.ToString()
                };

                // Add the last measure
                sesAiMeasureDto.LastMeasure = measureHistoryEntry;
                
                // Add the entire measure history
                if (measure.GetMeasureHistory?.Count > 0)
                {
                    // History is assigned only when at least one entry exists; otherwise
                    // MeasureHistory keeps whatever SesAiMeasureDto initialises it to.
                    var measureHistory = new List<SesAiMeasureHistoryEntryDto>();
                    foreach (var measureHistoryEntryDto in measure.GetMeasureHistory)
                    {
                        // Each entry is copied field by field. Only Date goes through ToString,
                        // while the thresholds are copied as they come.
                        measureHistory.Add(new SesAiMeasureHistoryEntryDto
                        {
                            Date = measureHistoryEntryDto.Date.ToString(),
                            ValueString = measureHistoryEntryDto.ValueString,
                            ValueDictionary = measureHistoryEntryDto.ValueDictionary,
                            MilestoneName = measureHistoryEntryDto.MilestoneName,
                            ThresholdMax = measureHistoryEntryDto.ThresholdMax,
                            ThresholdMin = measureHistoryEntryDto.ThresholdMin
                        });
                    }

                    sesAiMeasureDto.MeasureHistory = measureHistory;
                }

                measuresGroup.Measures.Add(sesAiMeasureDto);
            }
        }

        // Add the measures group to the inference context
        if (inferenceContext != null)
        {
            // The dictionary is created on first use so that the first group can be stored.
            inferenceContext.Contexts ??= new Dictionary<ContextType, List<IContextDto>>();

            // Appending to an existing list keeps groups added earlier for the same context type
            // instead of replacing them.
            if (inferenceContext.Contexts.ContainsKey(ContextType.MeasureReport))
                inferenceContext.Contexts[ContextType.MeasureReport].Add(measuresGroup);
            else
                inferenceContext.Contexts.Add(ContextType.MeasureReport, [measuresGroup]);
        }

        // The group is returned whether or not it was added to an inference context.
        return measuresGroup;
    }
}
