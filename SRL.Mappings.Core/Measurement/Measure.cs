using System.Globalization;

namespace SRL.Mappings.Measurement;

/// <summary>
/// Reads a measure's stored history. Each raw entry is one line of four tab-separated fields:
/// the date (ISO 8601), the milestone text, the author, and the value: a number, or labelled values
/// "label=value;label=value" (numbers, or text when any of them is not a number). The milestone text is
/// "name|thresholdMax|thresholdMin", the thresholds optional.
/// </summary>
public static class Measure
{
    public static void GetMeasureHistory(IEnumerable<string>? rawHistory,
        out Dictionary<KeyValuePair<DateTime, string>, KeyValuePair<string, double>> history,
        out Dictionary<KeyValuePair<DateTime, string>, ICollection<KeyValuePair<string, double>>> historyDict,
        out Dictionary<KeyValuePair<DateTime, string>, ICollection<KeyValuePair<string, string>>> historyComplexDict)
    {
        history = new();
        historyDict = new();
        historyComplexDict = new();
        foreach (var line in rawHistory ?? Enumerable.Empty<string>())
        {
            var fields = line.Split('\t');
            if (fields.Length < 4 || !DateTime.TryParse(fields[0], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var date))
                continue;
            var key = new KeyValuePair<DateTime, string>(date, fields[1]);
            var value = fields[3];
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                history[key] = new KeyValuePair<string, double>(fields[2], number);
                continue;
            }
            var pairs = value.Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split('=', 2))
                .Where(p => p.Length == 2)
                .Select(p => new KeyValuePair<string, string>(p[0].Trim(), p[1].Trim()))
                .ToList();
            if (pairs.Count == 0)
                continue;
            if (pairs.All(p => double.TryParse(p.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
                historyDict[key] = pairs.Select(p => new KeyValuePair<string, double>(p.Key, double.Parse(p.Value, CultureInfo.InvariantCulture))).ToList();
            else
                historyComplexDict[key] = pairs;
        }
    }

    /// <summary>
    /// Splits "name|thresholdMax|thresholdMin"; missing parts come back null.
    /// </summary>
    public static void ExtractMilestoneNameAndThreshold(string? milestone, out string? milestoneName, out string? thresholdMax, out string? thresholdMin)
    {
        var parts = (milestone ?? string.Empty).Split('|');
        milestoneName = string.IsNullOrWhiteSpace(parts[0]) ? null : parts[0].Trim();
        thresholdMax = parts.Length > 1 && !string.IsNullOrWhiteSpace(parts[1]) ? parts[1].Trim() : null;
        thresholdMin = parts.Length > 2 && !string.IsNullOrWhiteSpace(parts[2]) ? parts[2].Trim() : null;
    }
}
