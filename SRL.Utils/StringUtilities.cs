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
}
