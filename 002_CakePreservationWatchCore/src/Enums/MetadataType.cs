/*
 * Categories of metadata that GetByMetadataTypeAsync filters artifacts by; zero, the default
 * value, means Unknown.
 */
using System.Text;

namespace Cake.PreservationWatch.Core.Enums
{
    public enum MetadataType
    {
        Unknown = 0,
        Format = 1,
        Encoding = 2,
        Compression = 3,
        Pronom = 4,
        ScanSoftware = 5,
        DigestAlgorithm = 6,
        ByteOrder = 7,
        ExternalSoftware = 8,
        Xsd = 9
    }
}
