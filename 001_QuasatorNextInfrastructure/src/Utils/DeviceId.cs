using System.Security.Cryptography;
using System.Text;

namespace Quasator.Next.Infrastructure.Utils;

/// <summary>
/// Normaliza y hashea el identificador de aparato que envía el cliente (cookie
/// ses_device_id) para poder cruzarlo en logs y dashboards sin exponer el valor
/// crudo. SHA-256 hex (64 chars).
/// </summary>
public static class DeviceId
{
    /// <summary>
    /// Recorta el input, lo limita a <see cref="MaxInputLength"/> caracteres y
    /// devuelve su hash. Devolver vacío indica que el cliente no mandó nada.
    /// </summary>
    public static string Normalize(string deviceId)
    {
        // Null, empty and whitespace-only ids map to the empty string, never to the hash of an
        // empty input.
        if (string.IsNullOrWhiteSpace(deviceId)) return string.Empty;
        var trimmed = deviceId.Trim();
        // The cap applies after trimming, so two ids sharing their first 512 trimmed characters
        // hash the same.
        if (trimmed.Length > MaxInputLength) trimmed = trimmed.Substring(0, MaxInputLength);
        return Hash(trimmed);
    }

    public const int MaxInputLength = 512;

    /// <summary>
    /// SHA-256 hex en lower-case. Determinístico — el mismo deviceId cae
    /// siempre al mismo hash.
    /// </summary>
    public static string Hash(string value)
    {
        // UTF-8 bytes are hashed, so the same text always gives the same 64-char lower-case hex,
        // on any machine.
        var bytes = Encoding.UTF8.GetBytes(value);
        var hash = SHA256.HashData(bytes);
        return Convert.ToHexString(hash).ToLowerInvariant();
    }
}
