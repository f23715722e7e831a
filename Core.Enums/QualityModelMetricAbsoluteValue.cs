namespace Core.Enums
{
    /// <summary>
    /// How a metric of a requirement stands against the quality model, by the quality ids the quality
    /// database saves: above satisfactory, the model's level is not reached (1, the low level) or none of it
    /// (2, the medium level of a metric the model asks at its highest).
    /// </summary>
    public enum QualityModelMetricAbsoluteValue
    {
        SATISFACTORY = 0,
        NOT_IMPLEMENTED = 1,
        NONE = 2
    }
}
