using System;

namespace Quarinor.Bll
{
    /// <summary>
    /// A work product with the quality last saved for it.
    /// </summary>
    public partial interface IRequirementQuality
    {
        string WorkProductInternalCode { get; }

        string Header { get; }

        string Description { get; }

        int? QualityId { get; }

        double? QualityValue { get; }

        DateTime? QualityDate { get; }

        string Xml { get; }
    }
}
