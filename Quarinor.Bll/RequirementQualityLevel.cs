using System;
using System.Linq;
using System.Xml.Linq;

namespace Quarinor.Bll
{
    /// <summary>
    /// The quality level of a requirement with the date it was assessed and a summary of its
    /// metrics ("name: level" each), read from the quality saved with it.
    /// </summary>
    public class RequirementQualityLevel
    {
        internal RequirementQualityLevel(int? qualityId, DateTime? qualityDate, string xml)
        {
            QualityLevelId = qualityId ?? 0;
            QualityLevelName = QualityRepository.GetQualityLevelName(qualityId);
            QualityDate = qualityDate ?? DateTime.MinValue;
            QualityDescription = String.IsNullOrEmpty(xml) ? String.Empty
                : String.Join("; ", XElement.Parse(xml).Elements("Metric").Select(metric => String.Format("{0}: {1}",
                    (string)metric.Attribute("name"), QualityRepository.GetQualityLevelName((int)metric.Attribute("qualityId")))));
        }

        public int QualityLevelId { get; }

        public string QualityLevelName { get; }

        public DateTime QualityDate { get; }

        public string QualityDescription { get; }
    }
}
