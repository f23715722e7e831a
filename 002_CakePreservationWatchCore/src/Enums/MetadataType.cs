using System.Text;

namespace Cake.PreservationWatch.Core.Enums
{
    public enum MetadataType
    {
        Unknown = 0,
        Format = 1,
        Encoding = 2,
        Compression = 3,
        Pronom_Fmts = 4,
        Scanning_Sw = 5,
        Hashing_Algorithm = 6,
        Byte_Order = 7,
        Software = 8,
        Schema = 9
    }
}
