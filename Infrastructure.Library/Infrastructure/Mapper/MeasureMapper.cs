using System.Text.Json;
using Domain.Dto.Measures;
using Domain.Entity.Entities.Measures;

namespace Infrastructure.Mapper;

/// <summary>
/// Measure rows to measure DTOs: the labelled values from their JSON, the history one raw entry a line.
/// </summary>
public static class MeasureMapper
{
    /// <summary>
    /// The template, when given, names a measure that has no name of its own.
    /// </summary>
    public static MeasureDto ToDto(MeasureEntity measure, MeasureTemplateEntity? template) => new()
    {
        Id = measure.Id,
        ModuleId = measure.ModuleId,
        TemplateId = measure.TemplateId,
        Name = string.IsNullOrEmpty(measure.Name) && template != null ? template.Name : measure.Name,
        Description = measure.Description ?? template?.Description,
        MeasureType = (MeasureType)measure.MeasureType,
        MeasureExpression = measure.Expression,
        InternMeasureExpression = measure.InternExpression,
        MeasureIndicator = measure.Indicator,
        ExecutionLog = measure.ExecutionLog,
        LastCalculationDate = measure.LastCalculationDate,
        TheEngineer = measure.Engineer,
        TheValueInMeasureType = (MeasureType)measure.ValueType,
        TheValueInMeasureString = measure.ValueString,
        TheValueInMeasureDictionary = string.IsNullOrEmpty(measure.ValueDictionary)
            ? null
            : JsonSerializer.Deserialize<Dictionary<string, string>>(measure.ValueDictionary),
        MeasurementUnit = measure.MeasurementUnit,
        MeasureToleranceOperator = measure.ToleranceOperator,
        MeasureToleranceValue = measure.ToleranceValue,
        ThresholdMax = measure.ThresholdMax,
        ThresholdMin = measure.ThresholdMin,
        ShowAsPercentage = measure.ShowAsPercentage,
        ShowThreshold = measure.ShowThreshold,
        RawMeasureHistoryList = string.IsNullOrEmpty(measure.History)
            ? null
            : measure.History.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToList(),
    };
}
