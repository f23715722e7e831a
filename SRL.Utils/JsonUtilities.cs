using System.Text.Json;

namespace SRL.Utils;

public static class JsonUtilities
{
    /// <summary>
    /// The value as JSON. With catchErrors, a value that can't be written gives null and the error's message;
    /// otherwise the error is thrown.
    /// </summary>
    public static string? Serialize<T>(this T value, bool catchErrors, out string? error)
    {
        error = null;
        try
        {
            return JsonSerializer.Serialize(value);
        }
        catch (Exception ex) when (catchErrors)
        {
            error = ex.Message;
            return null;
        }
    }

    /// <summary>
    /// The value a JSON text holds; a blank text gives the default. With catchErrors, a text that isn't JSON of
    /// the type gives the default too; otherwise the error is thrown.
    /// </summary>
    public static T? Deserialize<T>(this string? json, bool catchErrors)
    {
        if (string.IsNullOrWhiteSpace(json))
            return default;
        try
        {
            return JsonSerializer.Deserialize<T>(json);
        }
        catch (JsonException) when (catchErrors)
        {
            return default;
        }
    }
}
