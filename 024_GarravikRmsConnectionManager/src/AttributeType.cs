/*
 * Declares four quality-related attribute kinds, valued zero to three in declared order.
 */
namespace Garravik.RmsConnectionManager
{
    public enum AttributeType
    {
        Quality,
        QualityLevelName,
        QualitySummary,
        QualityDate,
    }
}
