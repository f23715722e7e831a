namespace Quarinor.Synchronizer
{
    /// <summary>
    /// Whether a batch quality process first deletes the stored quality levels.
    /// </summary>
    public enum DeleteQualityLevelBatchProcess
    {
        ToNotDelete,
        ToDelete
    }
}
