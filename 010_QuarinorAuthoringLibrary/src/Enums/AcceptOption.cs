namespace Quarinor.Authoring.Library.Enums
{
    /// <summary>
    /// Defines the different options that can be returned by the terms assistant window
    /// </summary>
    public enum AcceptOption
    {
        /// <summary>
        /// No option
        /// </summary>
        None,
        /// <summary>
        /// Save changes and close
        /// </summary>
        SaveAndClose,
        /// <summary>
        /// Save changes and continue editing
        /// </summary>
        SaveAndContinue,
        /// <summary>
        /// Save changes and continue editing with a new empty requirement 
        /// </summary>
        SaveBelowAndContinue,
        /// <summary>
        /// Get previous requirement
        /// </summary>
        Previous,
        /// <summary>
        /// Get next requirement
        /// </summary>
        Next,
        /// <summary>
        /// Keep only the metric and status data of the requirement
        /// </summary>
        OnlyMetricAndStatusData,
        /// <summary>
        /// Keep all the data of the requirement
        /// </summary>
        AllData
    }
}
