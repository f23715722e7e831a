using Newtonsoft.Json;
using Quarinor.Face.Attributes;

namespace Domain.Dto.AttributesGlossary;

/// <summary>
/// The attribute definitions of a module's source as they are stored: JSON, by attribute name.
/// </summary>
public static class OtherAttributeDefinitionsSerialization
{
    /// <summary>
    /// The definitions by attribute name; null when the text holds none.
    /// </summary>
    public static Dictionary<string, OtherAttributesDefinitions>? DeserializeOtherAttributeDefinitions(this string serialized)
    {
        if (string.IsNullOrWhiteSpace(serialized)) return null;
        try
        {
            return JsonConvert.DeserializeObject<Dictionary<string, OtherAttributesDefinitions>>(serialized);
        }
        catch (JsonException)
        {
            return null;
        }
    }
}
