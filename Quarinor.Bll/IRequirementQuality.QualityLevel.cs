namespace Quarinor.Bll
{
    public partial interface IRequirementQuality
    {
        /// <summary>
        /// The saved quality as the Office add-ins show it: level, date and summary.
        /// </summary>
        RequirementQualityLevel IRequirement { get; }
    }
}
