namespace SRL.Utils;

public static class StringUtilities
{
    private static readonly char[] Separators = { ';', ',' };

    /// <summary>
    /// The integers of a ';'- (or ',')-separated list; success turns false (and null is returned) when
    /// the text is blank or an item is not an integer.
    /// </summary>
    public static HashSet<int>? GetValueAsIntegerHashSet(string? value, ref bool success)
    {
        success = false;
        if (string.IsNullOrWhiteSpace(value))
        {
            return null;
        }

        var result = new HashSet<int>();
        foreach (var item in value.Split(Separators, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            if (!int.TryParse(item, out var number))
            {
                return null;
            }
            result.Add(number);
        }

        success = true;
        return result;
    }

    /// <summary>
    /// The entries of a JSON object text, each value as text (a string value as it is, any other value as
    /// its JSON); error turns true (and the dictionary is empty) when the text is not a JSON object.
    /// </summary>
    public static Dictionary<string, string> GetValueAsStringDictionary(string? value, out bool error)
    {
        error = false;
        var result = new Dictionary<string, string>();
        try
        {
            using var document = System.Text.Json.JsonDocument.Parse(value ?? string.Empty);
            if (document.RootElement.ValueKind != System.Text.Json.JsonValueKind.Object)
            {
                error = true;
                return result;
            }
            foreach (var property in document.RootElement.EnumerateObject())
            {
                result[property.Name] = property.Value.ValueKind == System.Text.Json.JsonValueKind.String
                    ? property.Value.GetString()!
                    : property.Value.GetRawText();
            }
        }
        catch (System.Text.Json.JsonException)
        {
            error = true;
            result.Clear();
        }
        return result;
    }
}
