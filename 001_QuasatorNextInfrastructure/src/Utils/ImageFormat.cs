namespace Quasator.Next.Infrastructure.Utils;

/// <summary>
/// Magic-byte sniffing for the avatar pipeline. Deliberately tiny — we only
/// care about the three formats the upload endpoint accepts plus the MIME
/// strings the static file pipeline serves back. Anything else returns
/// <c>false</c> so callers can fall through without coupling to an image
/// library.
/// </summary>
public static class ImageFormat
{
    /// <summary>
    /// contentType is empty whenever the result is false. Checks only the leading bytes, so a
    /// truncated or corrupt file with a valid header still matches.
    /// </summary>
    public static bool TryGetContentType(byte[] data, out string contentType)
    {
        contentType = string.Empty;
        if (data == null) return false;

        if (IsPng(data)) { contentType = "image/png"; return true; }
        if (IsJpeg(data)) { contentType = "image/jpeg"; return true; }
        if (IsGif(data)) { contentType = "image/gif"; return true; }
        return false;
    }

    /// <summary>
    /// Fixed 8-byte PNG signature. The length guard keeps short arrays from throwing.
    /// </summary>
    private static bool IsPng(byte[] data)
    {
        return data.Length >= 8
            && data[0] == 0x89 && data[1] == 0x50 && data[2] == 0x4E && data[3] == 0x47
            && data[4] == 0x0D && data[5] == 0x0A && data[6] == 0x1A && data[7] == 0x0A;
    }

    private static bool IsJpeg(byte[] data)
    {
        // Only the first three bytes are checked, which is all a JPEG start-of-image marker needs.
        return data.Length >= 3 && data[0] == 0xFF && data[1] == 0xD8 && data[2] == 0xFF;
    }

    private static bool IsGif(byte[] data)
    {
        // Accepts both GIF header variants, which differ only in the byte at index 4.
        return data.Length >= 6
            && data[0] == 0x47 && data[1] == 0x49 && data[2] == 0x46 && data[3] == 0x38
            && (data[4] == 0x37 || data[4] == 0x39) && data[5] == 0x61;
    }
}
