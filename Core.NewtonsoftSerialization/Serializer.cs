using Newtonsoft.Json;

namespace Core.NewtonsoftSerialization;

/// <summary>
/// JSON text with the type name of each object ("$type"), so that a value stored under an interface reads back
/// as its class.
/// </summary>
public static class Serializer
{
    private static readonly JsonSerializerSettings Settings = new()
    {
        TypeNameHandling = TypeNameHandling.Auto
    };

    /// <summary>
    /// The value the text holds; default when the text is blank or not of that type.
    /// </summary>
    public static T? Deserialize<T>(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return default;
        }

        try
        {
            return JsonConvert.DeserializeObject<T>(text, Settings);
        }
        catch (JsonException)
        {
            return default;
        }
    }
}
