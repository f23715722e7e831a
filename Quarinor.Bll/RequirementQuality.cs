/*
 * Holds one work product's texts and saved quality, copied field by field from an IrqaRequisite
 * row by FromRow; the quality fields stay null when nothing was saved.
 */
using Quarinor.Dal;
using System;

namespace Quarinor.Bll
{
    /// <summary>
    /// A work product with its saved quality, as read from its IrqaRequisite row.
    /// </summary>
    internal partial class RequirementQuality : IRequirementQuality
    {
        public string WorkProductInternalCode { get; set; }

        public string Header { get; set; }

        public string Description { get; set; }

        public int? QualityId { get; set; }

        public double? QualityValue { get; set; }

        public DateTime? QualityDate { get; set; }

        public string Xml { get; set; }

        /// <summary>
        /// The internal code is read directly, while the other columns go through the row's
        /// Nullable accessors into the nullable properties.
        /// </summary>
        internal static RequirementQuality FromRow(IrqaRequisite.IrqaRequisiteRow row)
        {
            return new RequirementQuality
            {
                WorkProductInternalCode = row.internalCode,
                Header = row.Nullableheader,
                Description = row.Nullabletext,
                QualityId = row.NullableQualityId,
                QualityValue = row.NullableQualityValue,
                QualityDate = row.NullableQualityDate,
                Xml = row.Nullablexml
            };
        }
    }
}
