namespace Quarinor.Bll
{
    /// <summary>
    /// The quality levels a requirement's global quality falls in (quality id 1 low, 2 medium,
    /// 3 high) and their limits on the global value (the mean of the metric levels).
    /// </summary>
    public partial class QualityRepository
    {
        internal QualityRepository()
        {
        }

        /// <summary>
        /// Names of the levels and their limits: a global value v is of a level when its lower
        /// limit &lt;= v &lt; its upper limit (the high level includes its upper limit).
        /// </summary>
        public void GetQualityLevelNames(out string highName, out string mediumName, out string lowName,
            out double? highLowerLimit, out double? mediumLowerLimit, out double? lowLowerLimit,
            out double? highUpperLimit, out double? mediumUpperLimit, out double? lowUpperLimit)
        {
            highName = GetQualityLevelName(3);
            mediumName = GetQualityLevelName(2);
            lowName = GetQualityLevelName(1);
            lowLowerLimit = 1.0;
            lowUpperLimit = mediumLowerLimit = 1.5;
            mediumUpperLimit = highLowerLimit = 2.5;
            highUpperLimit = 3.0;
        }

        /// <summary>
        /// Name of a quality id; "None" for a text no metric rated.
        /// </summary>
        internal static string GetQualityLevelName(int? qualityId)
        {
            switch (qualityId)
            {
                case 1:
                    return IndividualMetricAssessmentBL.LowQualityLevelAttribute;
                case 2:
                    return IndividualMetricAssessmentBL.MediumQualityLevelAttribute;
                case 3:
                    return IndividualMetricAssessmentBL.HighQualityLevelAttribute;
                default:
                    return IndividualMetricAssessmentBL.NoneQualityLevelAttributeClean;
            }
        }
    }
}
