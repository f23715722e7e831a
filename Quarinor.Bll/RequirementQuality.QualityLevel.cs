/*
 * Gives the saved level id, date and XML as a RequirementQualityLevel.
 */
namespace Quarinor.Bll
{
    internal partial class RequirementQuality
    {
        public RequirementQualityLevel IRequirement
        {
            get { return new RequirementQualityLevel(QualityId, QualityDate, Xml); }
        }
    }
}
