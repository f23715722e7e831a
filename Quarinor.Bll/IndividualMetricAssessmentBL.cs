namespace Quarinor.Bll
{
    /// <summary>
    /// Names of the quality levels a requirement's correctness falls in (the global quality id: 1 low, 2 medium, 3 high).
    /// </summary>
    public static class IndividualMetricAssessmentBL
    {
        public const string LowQualityLevelAttribute = "Low";
        public const string MediumQualityLevelAttribute = "Medium";
        public const string HighQualityLevelAttribute = "High";
        public const string NaQualityLevelAttribute = "N/A";
        public const string NoneQualityLevelAttributeClean = "None";
    }
}
