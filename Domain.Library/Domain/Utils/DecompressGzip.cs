using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;

namespace Domain.Utils;

/// <summary>
/// Values kept as gzip, base64 text, made of {MEDATA}value{/MEDATA} pieces.
/// </summary>
public static class DecompressGzip
{
    private static readonly Regex MedataPiece = new(@"\{MEDATA\}(.*?)\{/MEDATA\}", RegexOptions.Singleline);

    public static string DecompressGZipBase64(string base64)
    {
        using var input = new MemoryStream(Convert.FromBase64String(base64));
        using var gzip = new GZipStream(input, CompressionMode.Decompress);
        using var reader = new StreamReader(gzip, Encoding.UTF8);
        return reader.ReadToEnd();
    }

    /// <summary>
    /// The values of the pieces, in order; a text without pieces is one value.
    /// </summary>
    public static List<string> SplitMEDATA(string text)
    {
        var matches = MedataPiece.Matches(text);
        return matches.Count == 0 ? new List<string> { text } : matches.Select(m => m.Groups[1].Value).ToList();
    }

    /// <summary>
    /// The values of the pieces by their rank (0 for the first).
    /// </summary>
    public static Dictionary<int, string> SplitMEDATAToDict(string text)
        => SplitMEDATA(text).Select((value, rank) => (value, rank)).ToDictionary(p => p.rank, p => p.value);
}
