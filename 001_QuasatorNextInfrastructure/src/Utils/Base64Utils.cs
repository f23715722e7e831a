namespace Quasator.Next.Infrastructure.Utils;
/// <summary>
/// Decode reads the bytes as UTF-8 and Encode writes them as UTF-8, so non-ASCII text
/// round-trips.
/// </summary>
internal sealed class Base64Utils
{
    public static string Base64Decode(string base64EncodedData)
    {
        var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
        return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
    }
    public static string Base64Encode(string text)
    {
        return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text));
    }
}
