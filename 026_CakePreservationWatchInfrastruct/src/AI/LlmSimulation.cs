using System.Text.RegularExpressions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Enums;
using Microsoft.Extensions.Logging;

namespace Cake.PreservationWatch.Infrastructure.AI;

/// <summary>
/// Simulator for AI analysis of scraped data for obsolescence signals.
/// </summary>
public sealed class LlmSimulation
{
    /// <summary>
    /// Applies to the version pattern and to every per-call pattern in DetectAffectedElement; a
    /// match past 5 seconds throws RegexMatchTimeoutException.
    /// </summary>
    private static readonly TimeSpan RegexMatchTimeout = TimeSpan.FromSeconds(5);
    /// <summary>
    /// Matched as whole words against lowercased content, so "eol" does not match inside longer
    /// words such as "people".
    /// </summary>
    private static readonly string[] ObsolescenceKeywords =
    [
        "deprecated", "obsolete", "end of life", "eol", "discontinued",
        "replaced by", "superseded", "legacy", "no longer supported",
        "will be removed", "migration", "upgrade required", "new version"
    ];

    /// <summary>
    /// The prefix is optional, so any bare number such as a year or count is taken as a version;
    /// only group 1, the dotted digits, is kept.
    /// </summary>
    private static readonly Regex VersionPattern = new(
        @"(?:v|version\s*)?(\d+(?:\.\d+)*)",
        RegexOptions.IgnoreCase | RegexOptions.Compiled,
        RegexMatchTimeout);

    /// <summary>
    /// Simulates AI analysis of scraped data by identifying obsolescence signals through keyword detection and pattern matching.
    /// </summary>
    /// <remarks>This method simulates AI-based detection of potential format preservation issues by analyzing text content for obsolescence indicators such as deprecation notices, version
    /// changes, and technical specifications. It is typically used for testing or demonstration purposes in scenarios where AI analysis is required but not currently available.</remarks>
    /// <param name="scrapedData">The data object containing the content to be analyzed and metadata about its source.</param>
    /// <param name="minConfidenceThreshold">The minimum confidence level (between 0 and 1) required for a candidate to be included in the results. Candidates with lower confidence scores are excluded.</param>
    /// <param name="logger">The logger used to record diagnostic information about the analysis process, such as detection results and any filtered candidates.</param>
    /// <param name="cancellationToken">A cancellation token that can be used to cancel the analysis operation before completion.</param>
    /// <returns>A collection of detected candidates that indicate potential obsolescence risks in the provided data. Returns an
    /// empty collection if no candidates are detected or all detected candidates are below the minimum confidence
    /// threshold.</returns>
    public Task<IReadOnlyList<ObsolescenceAlertCandidate>> SimulateAnalysisAsync(
        ScrapedData scrapedData,
        double minConfidenceThreshold,
        ILogger logger,
        CancellationToken cancellationToken)
    {
        var candidates = new List<ObsolescenceAlertCandidate>();
        // Lowercased only for keyword matching; version, element and excerpt extraction use the
        // original text.
        var content = scrapedData.Content.ToLowerInvariant();

        // Simulate AI detection based on keywords
        var detectedKeywords = ObsolescenceKeywords
            .Where(kw => Regex.IsMatch(content, $@"\b{Regex.Escape(kw)}\b", RegexOptions.None, RegexMatchTimeout))
            .ToList();

        if (detectedKeywords.Count == 0)
        {
            logger.LogDebug("No obsolescence indicators found in content");
            return Task.FromResult<IReadOnlyList<ObsolescenceAlertCandidate>>(candidates);
        }

        // Extract version information if present
        var versionMatches = VersionPattern.Matches(scrapedData.Content);
        // Distinct keeps the first-seen order, so the first two different numbers in the text
        // become the current and new versions.
        var versions = versionMatches.Select(m => m.Groups[1].Value).Distinct().ToList();

        string? currentVersion = versions.Count > 0 ? versions[0] : null;
        string? newVersion = versions.Count > 1 ? versions[1] : null;

        // Calculate confidence based on keyword matches
        double confidence = Math.Min(1.0, (detectedKeywords.Count * 0.2) + 0.3);

        // The threshold is compared as given, so a value of 0 or below lets every candidate with a
        // keyword through.
        if (confidence < minConfidenceThreshold)
        {
            logger.LogDebug("Confidence {Confidence:P0} below threshold {Threshold:P0}", confidence, minConfidenceThreshold);
            return Task.FromResult<IReadOnlyList<ObsolescenceAlertCandidate>>(candidates);
        }

        // Detect affected element (format, codec, library)
        var affectedElement = DetectAffectedElement(scrapedData.Content);
        var detectedText = ExtractRelevantText(scrapedData.Content, detectedKeywords);

        var candidate = new ObsolescenceAlertCandidate
        {
            ScrapedDataId = scrapedData.Id,
            Name = $"Candidate for {affectedElement}",
            SourceOrigin = scrapedData.SourceUrl,
            DetectedText = detectedText,
            AffectedMetadataType = DetermineMetadataType(scrapedData.Content),
            AffectedElement = affectedElement,
            CurrentVersion = currentVersion,
            NewVersion = newVersion,
            AiJustification = GenerateJustification(detectedKeywords, affectedElement, currentVersion, newVersion),
            TriggerKeywords = detectedKeywords,
            AnalyzedAt = DateTimeOffset.UtcNow,
            AiModelUsed = "Simulated Analysis"
        };

        candidates.Add(candidate);
        logger.LogInformation("Generated candidate: {Element} {Current} -> {New} (Confidence: {Confidence:P0})",
            affectedElement, currentVersion ?? "?", newVersion ?? "?", confidence);

        return Task.FromResult<IReadOnlyList<ObsolescenceAlertCandidate>>(candidates);
    }

    /// <summary>
    /// Patterns are tried in list order and the first match wins, so TIFF beats PDF when both
    /// appear; the result is upper-cased.
    /// </summary>
    private static string DetectAffectedElement(string content)
    {
        // Common file formats, codecs, and libraries
        var patterns = new[]
        {
            @"\b(TIFF|tiff|Tiff)\b",
            @"\b(PDF|pdf)\b",
            @"\b(JPEG|jpeg|JPG|jpg)\b",
            @"\b(PNG|png)\b",
            @"\b(MP4|mp4|MPEG|mpeg)\b",
            @"\b(WAV|wav|FLAC|flac)\b",
            @"\bpkg\s*\d+\.\d+\b"
        };

        // Each pattern is parsed at call time, not stored as a compiled static like
        // VersionPattern.
        foreach (var pattern in patterns)
        {
            var match = Regex.Match(content, pattern, RegexOptions.IgnoreCase, RegexMatchTimeout);
            if (match.Success)
            {
                return match.Value.ToUpperInvariant();
            }
        }

        return "Unknown Format";
    }

    private static MetadataType DetermineMetadataType(string content)
    {
        var lower = content.ToLowerInvariant();
        // Checked in order, so the first matching group decides; content with "compression" always
        // comes out as Encoding, never Compression.
        if (lower.Contains("signature") || lower.Contains("hash") || lower.Contains("checksum"))
        {
            return MetadataType.DigestAlgorithm;
        }
        if (lower.Contains("encoding") || lower.Contains("compression"))
        {
            return MetadataType.Encoding;
        }
        if (lower.Contains("compression") || lower.Contains("codec"))
        {
            return MetadataType.Compression;
        }
        return MetadataType.Format; // Default
    }

    private static string ExtractRelevantText(string content, List<string> keywords)
    {
        // Find first occurrence of keyword and extract surrounding context
        foreach (var keyword in keywords)
        {
            // The keywords are in lowercase, and the search in the original-case content ignores
            // case.
            var index = content.IndexOf(keyword, StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
            {
                // Takes up to 50 characters before the first match and at most 200 in total; a
                // match at 20 gives start 0, and start 100 in 150 characters gives length 50.
                var start = Math.Max(0, index - 50);
                var length = Math.Min(200, content.Length - start);
                return content.Substring(start, length).Trim();
            }
        }
        // Fallback when no keyword is found: the first 200 characters, or all of the content if
        // shorter.
        return content.Length > 200 ? content[..200] : content;
    }

    private static string GenerateJustification(List<string> keywords, string element, string? currentVersion, string? newVersion)
    {
        // List up to three detected keywords
        var detectedKeywords = string.Join(", ", keywords.Take(3));
        var justificationTemplate = $"Detected obsolescence indicators ({detectedKeywords}) for {element}";

        // The new version is used only if a current version exists too, which the extraction order
        // guarantees.
        if (currentVersion is not null && newVersion is not null)
        {
            // append version transition information to the justification
            justificationTemplate += $". Version transition detected: {currentVersion} to {newVersion}";
        }
        else if (currentVersion != null)
        {
            // append current version information to the justification
            justificationTemplate += $". Current version {currentVersion} may be affected";
        }

        return justificationTemplate + ". Recommend review for preservation planning.";
    }
}
