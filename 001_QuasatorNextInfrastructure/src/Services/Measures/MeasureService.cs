/*
 * Loads measures from a repository, fills in each measure's history entries, and exports measures
 * either as CSV bytes or as a PDF report. Every query method passes its ids and optional
 * access-level map to IMeasuresRepository. On success it runs the list through MapMeasures, which
 * rebuilds GetMeasureHistory in place from RawMeasureHistoryList; on failure it returns the
 * repository error unchanged. The CSV export writes twelve fixed columns plus one column per
 * distinct complex-value key. The PDF export builds a DevExpress rich-edit document in order:
 * cover, table of contents, then one block per module and measure. Charts are drawn with GDI+ as
 * PNG images, and every helper appends at doc.Range.End, so call order is page order.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Domain.Dto.Measures;
using Domain.Services.Measurement;
using Microsoft.Extensions.Logging;
using Quasator.Next.Domain.Services.Measures;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Field = DevExpress.XtraRichEdit.API.Native.Field;

namespace Quasator.Next.Infrastructure.Services.Measures;

// Inside the namespace, so that it comes before the sibling namespace Quasator.Next.Infrastructure.Services.Document.
using Document = DevExpress.XtraRichEdit.API.Native.Document;

/// <summary>
/// Holds no state beyond the injected repository and logger, so calls do not affect one another;
/// all PDF and CSV helpers are static.
/// </summary>
public class MeasureService : IMeasureService
{
    private readonly ILogger<MeasureService> _logger;
    private readonly IMeasuresRepository _measuresRepository;
    /// <summary>
    /// Column delimiter for the CSV header, the data rows and the bare padding written for missing
    /// complex values. Changing it changes every column boundary at once.
    /// </summary>
    private const char theSeparator = ',';
    public MeasureService(IMeasuresRepository measuresRepository, ILogger<MeasureService> logger)
    {
        _measuresRepository = measuresRepository;
        _logger = logger;
    }

    /// <summary>
    /// On success the same list object the repository returned is handed back, after MapMeasures
    /// has filled its history entries.
    /// </summary>
    public async Task<Result<List<MeasureDto>, AppError>> GetMeasuresByModuleId(int moduleId, Dictionary<int, AccessLevelType> moduleAccessLevel = null)
    {
        var result = await _measuresRepository.GetMeasuresByModuleId(moduleId, moduleAccessLevel);

        return result.IsSuccess
            ? Result<List<MeasureDto>, AppError>.Success(MapMeasures(result.Value))
            : Result<List<MeasureDto>, AppError>.Failure(result.Error);
    }

    public async Task<Result<List<MeasureDto>, AppError>> GetMeasuresByModuleIds(List<int> moduleIds, Dictionary<int, AccessLevelType> moduleAccessLevel = null)
    {
        var result = await _measuresRepository.GetMeasuresByModuleIds(moduleIds, moduleAccessLevel);

        return result.IsSuccess
            ? Result<List<MeasureDto>, AppError>.Success(MapMeasures(result.Value))
            : Result<List<MeasureDto>, AppError>.Failure(result.Error);
    }

    /// <summary>
    /// The repository takes perimeterId first, so the arguments are passed in a different order
    /// from this method's parameters. MapModuleMeasures then builds new module objects.
    /// </summary>
    public async Task<Result<List<ModuleMeasuresDto>, AppError>> GetMeasuresGroupedByModule(List<int> moduleIds, int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null)
    {
        var result = await _measuresRepository.GetMeasuresGroupedByModule(perimeterId, moduleIds, moduleAccessLevel);

        return result.IsSuccess
            ? Result<List<ModuleMeasuresDto>, AppError>.Success(MapModuleMeasures(result.Value))
            : Result<List<ModuleMeasuresDto>, AppError>.Failure(result.Error);
    }

    public async Task<Result<List<MeasureDto>, AppError>> GetMeasuresByConnectionId(int connectionId, int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null)
    {
        // The repository signature puts perimeterId before connectionId, the reverse of this
        // method's parameters; the same swap occurs in the folder and project-module queries
        // below.
        var result = await _measuresRepository.GetMeasuresByConnectionId(perimeterId, connectionId, moduleAccessLevel);

        return result.IsSuccess
            ? Result<List<MeasureDto>, AppError>.Success(MapMeasures(result.Value))
            : Result<List<MeasureDto>, AppError>.Failure(result.Error);
    }

    public async Task<Result<List<MeasureDto>, AppError>> GetMeasuresByConnectionIds(List<int> connectionIds, int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null)
    {
        var result = await _measuresRepository.GetMeasuresByConnectionIds(perimeterId, connectionIds, moduleAccessLevel);

        return result.IsSuccess
            ? Result<List<MeasureDto>, AppError>.Success(MapMeasures(result.Value))
            : Result<List<MeasureDto>, AppError>.Failure(result.Error);
    }

    public async Task<Result<List<MeasureDto>, AppError>> GetMeasuresByFolderId(int folderId, int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null)
    {
        var result = await _measuresRepository.GetMeasuresByFolderId(perimeterId, folderId, moduleAccessLevel);

        return result.IsSuccess
            ? Result<List<MeasureDto>, AppError>.Success(MapMeasures(result.Value))
            : Result<List<MeasureDto>, AppError>.Failure(result.Error);
    }

    public async Task<Result<List<MeasureDto>, AppError>> GetMeasuresByFolderIds(List<int> folderIds, int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null)
    {
        var result = await _measuresRepository.GetMeasuresByFolderIds(perimeterId, folderIds, moduleAccessLevel);

        return result.IsSuccess
            ? Result<List<MeasureDto>, AppError>.Success(MapMeasures(result.Value))
            : Result<List<MeasureDto>, AppError>.Failure(result.Error);
    }

    public async Task<Result<List<MeasureDto>, AppError>> GetMeasuresByPerimeterId(int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null)
    {
        var result = await _measuresRepository.GetMeasuresByPerimeterId(perimeterId, moduleAccessLevel);

        return result.IsSuccess
            ? Result<List<MeasureDto>, AppError>.Success(MapMeasures(result.Value))
            : Result<List<MeasureDto>, AppError>.Failure(result.Error);
    }

    public async Task<Result<List<MeasureDto>, AppError>> GetMeasuresByProjectModuleId(int projectModuleId, int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null)
    {
        var result = await _measuresRepository.GetMeasuresByProjectModuleId(perimeterId, projectModuleId, moduleAccessLevel);

        return result.IsSuccess
            ? Result<List<MeasureDto>, AppError>.Success(MapMeasures(result.Value))
            : Result<List<MeasureDto>, AppError>.Failure(result.Error);
    }


    public async Task<Result<List<MeasureDto>, AppError>> GetMeasuresByProjectModuleIds(List<int> projectModuleIds, int perimeterId, Dictionary<int, AccessLevelType> moduleAccessLevel = null)
    {
        var result = await _measuresRepository.GetMeasuresByProjectModuleIds(perimeterId, projectModuleIds, moduleAccessLevel);

        return result.IsSuccess
            ? Result<List<MeasureDto>, AppError>.Success(MapMeasures(result.Value))
            : Result<List<MeasureDto>, AppError>.Failure(result.Error);
    }

    /// <summary>
    /// Returned straight from the repository with no mapping step, unlike the measure queries
    /// above.
    /// </summary>
    public async Task<Result<List<MeasureTypeDto>, AppError>> GetMeasureTypesByPerimeterId(int perimeterId)
    {
        return await _measuresRepository.GetMeasureTypesByPerimeterId(perimeterId);
    }

    /// <summary>
    /// Also passed through as is; hierarchical results do not go through MapMeasures, so no history
    /// entries are built here.
    /// </summary>
    public async Task<Result<List<HierarchicalMeasureDto>, AppError>> GetMeasuresByPerimeterHierarchy(int perimeterId, int measureId)
    {
        return await _measuresRepository.GetMeasuresByPerimeterHierarchy(perimeterId, measureId);
    }

    /// <summary>
    /// Produces a UTF-8 CSV with one header line and one line per measure. A null or empty input
    /// gives a failure instead of a header-only file.
    /// </summary>
    public Result<byte[], AppError> GenerateCsvFromMetricsDto(IEnumerable<MeasureDto> theMeasures)
    {
        if (theMeasures == null || !theMeasures.Any())
        {
            return Result<byte[], AppError>.Failure(new AppError("Invalid modules", "The list of modules is not valid or empty"));
        }

        var sb = new StringBuilder();
        // Eight descriptive columns. Note that the "Rationale" column is filled from ExecutionLog
        // and "LastEvaluationDate" from LastCalculationDate in the row loop below.
        sb.Append('"').Append("Name").Append('"').Append(theSeparator)
         .Append('"').Append("Description").Append('"').Append(theSeparator)
         .Append('"').Append("Type").Append('"').Append(theSeparator)
         .Append('"').Append("Expression").Append('"').Append(theSeparator)
         .Append('"').Append("Indicator").Append('"').Append(theSeparator)
         .Append('"').Append("Rationale").Append('"').Append(theSeparator)
         .Append('"').Append("LastEvaluationDate").Append('"').Append(theSeparator)
         .Append('"').Append("Engineer").Append('"');

        // Four columns for a simple value. They are always present in the header, even when no
        // measure has a simple value.
        sb.Append(theSeparator).Append('"').Append("SimpleValue").Append('"')
          .Append(theSeparator).Append('"').Append("Measurement Unit").Append('"')
          .Append(theSeparator).Append('"').Append("Tolerance Operator").Append('"')
          .Append(theSeparator).Append('"').Append("Tolerance Value").Append('"');

        // Collects the union of dictionary keys across all measures and sorts it, giving a fixed
        // column order. Every row then writes its complex values in this same sorted order so
        // values line up under their headers.
        var complexKeys = GetAllUniqueKeys(theMeasures);
        complexKeys.Sort();

        foreach (var key in complexKeys)
        {
            sb.Append(theSeparator).Append(Escape(key));
        }

        sb.AppendLine();

        foreach (var m in theMeasures)
        {
            // MeasureType and LastCalculationDate are written without Escape, so they are
            // unquoted. The date uses the current culture's default format, and a null date yields
            // an empty field.
            sb.Append($"{Escape(m.Name)}{theSeparator}{Escape(m.Description)}{theSeparator}" +
              $"{m.MeasureType.ToString()}{theSeparator}{Escape(m.MeasureExpression)}{theSeparator}" +
              $"{Escape(m.MeasureIndicator)}{theSeparator}{Escape(m.ExecutionLog)}{theSeparator}" +
              $"{m.LastCalculationDate}{theSeparator}{Escape(m.TheEngineer)}");

            // The simple value, unit, tolerance operator and tolerance value are quoted through
            // Escape, so a comma or quote in them stays inside its own column.
            if (!string.IsNullOrEmpty(m.TheValueInMeasureString))
            {
                sb.Append($"{theSeparator}{Escape(m.TheValueInMeasureString)}{theSeparator}{Escape(m.MeasurementUnit)}{theSeparator}{Escape(Convert.ToString(m.MeasureToleranceOperator))}{theSeparator}{Escape(Convert.ToString(m.MeasureToleranceValue))}");
            }
            else
            {
                // Four empty quoted fields keep the row aligned with the header. Unit and
                // tolerance are only written when a simple value exists, so they are dropped
                // otherwise.
                sb.Append($"{theSeparator}\"\"{theSeparator}\"\"{theSeparator}\"\"{theSeparator}\"\"");
            }

            // Declared outside the loop so it can serve as the out variable for TryGetValue on
            // each key.
            string complexValue = null;
            // Writes exactly one separator per sorted key. A missing key or an empty value yields
            // a bare separator. Example: keys [A, B] and dictionary {B: "5"} produce `,,"5"` after
            // the simple columns.
            if (m.TheValueInMeasureDictionary?.Count > 0)
            {
                foreach (var key in complexKeys)
                {
                    if (m.TheValueInMeasureDictionary.TryGetValue(key, out complexValue))
                    {
                        if (!string.IsNullOrEmpty(complexValue))
                        {
                            // Complex values are also quoted through Escape.
                            sb.Append($"{theSeparator}{Escape(complexValue)}");
                        }
                        else
                        {
                            sb.Append(theSeparator);
                        }
                    }
                    else
                    {
                        sb.Append(theSeparator);
                    }
                }
            }
            else
            {
                // No dictionary: one bare separator per key, so the row still has as many columns
                // as the header.
                for (int i = 0; i < complexKeys.Count; i++)
                {
                    sb.Append(theSeparator);
                }
            }

            sb.AppendLine();
        }

        // Encoding.UTF8.GetBytes emits no byte-order mark, so the bytes start directly with the
        // header.
        return Result<byte[], AppError>.Success(Encoding.UTF8.GetBytes(sb.ToString()));
    }

    /// <summary>
    /// Any exception during document building or export is logged and turned into a generic
    /// PDF_GENERATION_ERROR failure, so callers never see the exception itself.
    /// </summary>
    public Result<byte[], AppError> GeneratePdfFromMetricsDto(List<ModuleMeasuresDto> moduleMeasures)
    {
        if (moduleMeasures is null || !moduleMeasures.Any())
            return Result<byte[], AppError>.Failure(new AppError("INVALID_MEASURES", "The measures list is null or empty."));

        try
        {
            using var server = new RichEditDocumentServer();
            server.CreateNewDocument();

            var doc = server.Document;
            var section = doc.Sections[0];

            // Margins and widths are in the rich-edit server's document units. pageWidth is the
            // usable text width between the left and right margins.
            section.Margins.Top = 250;
            section.Margins.Bottom = 250;
            section.Margins.Left = 200;
            section.Margins.Right = 200;
            float pageWidth = section.Page.Width - section.Margins.Left - section.Margins.Right;
            // Charts are limited to two thirds of the text width; for example, a text width of
            // 3000 units gives 2000.
            int maxImageWidth = (int)(pageWidth * 200f / 300f);
            // A module whose Measures is null throws here. The catch block then reports it as a
            // PDF generation failure.
            int totalMeasures = moduleMeasures.Sum(m => m.Measures.Count);

            // Two empty paragraphs push the logo down from the top of the cover page.
            for (var i = 0; i < 2; i++)
                doc.InsertText(doc.Range.End, "\n");
            // The logo is scaled to 45% of the text width. If the embedded resource is not found,
            // nothing is inserted and the cover starts with the title.
            InsertEmbeddedSvg(doc, "Quasator.Next.Infrastructure.Resources.QuasatorPortal.svg", (int)(pageWidth * 0.45f));
            doc.InsertText(doc.Range.End, "\n");
            InsertCenteredParagraph(doc, "Measures Report", "Arial", 24, true, ClrText);
            // Uses the server's local time at generation.
            InsertCenteredParagraph(doc, DateTime.Now.ToString("yyyy-MM-dd HH:mm"), "Arial", 11, false, ClrMuted);
            doc.InsertText(doc.Range.End, "\n\n");
            InsertCenteredParagraph(doc, $"{moduleMeasures.Count} module(s)", "Arial", 12, false, ClrText);
            InsertCenteredParagraph(doc, $"{totalMeasures} measure(s)", "Arial", 12, false, ClrText);

            // Each InsertSection starts a new section, so the cover, the table of contents and the
            // module content each begin on their own page. The footer loop below visits all of
            // these sections.
            doc.InsertSection(doc.Range.End);
            InsertCenteredParagraph(doc, "Table of Contents", "Arial", 16, true, ClrText);
            doc.InsertText(doc.Range.End, "\n");
            // The TOC field collects paragraphs with outline levels 1 to 3 (\o) as hyperlinks
            // (\h). It stays empty until it is updated after all module headings exist.
            var tocField = doc.Fields.Create(doc.Range.End, "TOC \\o \"1-3\" \\h");
            doc.InsertSection(doc.Range.End);

            foreach (var module in moduleMeasures)
            {
                InsertModuleHeading(doc, $"Module: {module.ModuleName}", "Arial", 15);
                // A module with no measures gets a single muted line in place of measure blocks.
                if (!module.Measures.Any())
                {
                    InsertFormattedText(doc, "No measures available for this module.", "Arial", 10, true, ClrMuted);
                    continue;
                }
                foreach (var m in module.Measures)
                {
                    var measurementUnit = m.MeasurementUnit;
                    var toleranceValue = m.MeasureToleranceValue?.ToString();

                    InsertMeasureTitle(doc, m.Name, "Arial", 12);

                    if (!string.IsNullOrEmpty(m.Description))
                        InsertFormattedText(doc, m.Description, "Arial", 8, false, ClrMuted);

                    // Chooses one main visual per measure: a bar chart for History values with
                    // entries, a scorecard for Simple values that parse as float in the current
                    // culture, otherwise plain text. If no value string exists, nothing is written
                    // here.
                    if (m.TheValueInMeasureType == MeasureType.History
                        && m.TheValueInMeasureDictionary != null
                        && m.TheValueInMeasureDictionary.Count > 0)
                    {
                        InsertBarChartImage(doc, m.TheValueInMeasureDictionary, m.ShowAsPercentage ?? false, maxImageWidth, measurementUnit, toleranceValue);
                    }
                    else if ((m.TheValueInMeasureType == MeasureType.Simple)
                             && !string.IsNullOrEmpty(m.TheValueInMeasureString)
                             && float.TryParse(m.TheValueInMeasureString, out float _))
                    {
                        InsertScorecard(doc, m, maxImageWidth, measurementUnit, toleranceValue);
                    }
                    else if (!string.IsNullOrEmpty(m.TheValueInMeasureString))
                    {
                        var displayValue = m.TheValueInMeasureString;
                        if (!string.IsNullOrEmpty(measurementUnit))
                            displayValue += " " + measurementUnit;
                        InsertFormattedText(doc, displayValue, "Arial", 10, false, ClrText);
                        if (!string.IsNullOrEmpty(toleranceValue))
                            InsertFormattedText(doc, "Tolerance: " + toleranceValue, "Arial", 7, false, ClrMuted);
                    }

                    // Added after any of the visuals above. HasHistory only needs one numeric
                    // entry, but the sparkline itself draws nothing with fewer than two.
                    if (HasHistory(m))
                        InsertHistorySparklineImage(doc, m, maxImageWidth, measurementUnit);

                    // Engineer, last calculation time and expression go on one muted 7-pt line.
                    // The line is skipped when none of them is set.
                    var metadataParts = new List<string>();
                    if (!string.IsNullOrEmpty(m.TheEngineer))
                        metadataParts.Add("Engineer: " + m.TheEngineer);
                    if (m.LastCalculationDate.HasValue)
                        metadataParts.Add($"Last calculated: {m.LastCalculationDate.Value:yyyy-MM-dd HH:mm}");
                    if (!string.IsNullOrEmpty(m.InternMeasureExpression))
                        metadataParts.Add("Expression: " + m.InternMeasureExpression);
                    if (metadataParts.Count > 0)
                        InsertFormattedText(doc, string.Join("  |  ", metadataParts), "Arial", 7, false, ClrMuted);

                    // A thin rule closes every measure block, including the last one of a module.
                    InsertThinSeparator(doc);
                }
            }

            // Runs after all sections exist so every page, cover included, gets a centred PAGE
            // field in its footer.
            for (int i = 0; i < doc.Sections.Count; i++)
            {
                var section2 = doc.Sections[i];
                var footer = section2.BeginUpdateFooter();
                footer.Paragraphs.Append().Alignment = ParagraphAlignment.Center;
                footer.Fields.Create(footer.Range.End, "PAGE");
                section2.EndUpdateFooter(footer);
            }

            // The TOC is refreshed only now, when every Heading 1 paragraph is in place. The
            // general field update then resolves the PAGE fields.
            tocField.Update();
            doc.Fields.Update();

            using var ms = new MemoryStream();
            // Output is uncompressed, and embedded images use the highest JPEG quality setting.
            var pdfOptions = new PdfExportOptions
            {
                Compressed = false,
                ImageQuality = PdfJpegImageQuality.Highest
            };

            server.ExportToPdf(ms, pdfOptions);
            return Result<byte[], AppError>.Success(ms.ToArray());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error generating measures PDF.");
            return Result<byte[], AppError>.Failure(new AppError("PDF_GENERATION_ERROR", "Failed to generate PDF."));
        }
    }

    /// <summary>
    /// Copies only ModuleName and a mapped Measures list into each new module object.
    /// </summary>
    private static List<ModuleMeasuresDto> MapModuleMeasures(List<ModuleMeasuresDto> moduleMeasures)
    {
        return moduleMeasures
                   .Select(module => new ModuleMeasuresDto
                   {
                       ModuleName = module.ModuleName,
                       Measures = MapMeasures(module.Measures)
                   })
                   .ToList();
    }

    /// <summary>
    /// Mutates each measure in place and returns the same list. Only measures with a non-empty
    /// RawMeasureHistoryList get a fresh GetMeasureHistory; the others are left untouched.
    /// </summary>
    public static List<MeasureDto> MapMeasures(List<MeasureDto> measures)
    {
        foreach (var measure in measures)
        {
            if (measure.RawMeasureHistoryList?.Count > 0)
            {
                measure.GetMeasureHistory = new List<MeasureHistoryEntryDto>();
                Dictionary<KeyValuePair<DateTime, string>, KeyValuePair<string, double>> history;
                Dictionary<KeyValuePair<DateTime, string>, ICollection<KeyValuePair<string, double>>> historyDict;
                Dictionary<KeyValuePair<DateTime, string>, ICollection<KeyValuePair<string, string>>> historyComplexDict;

                // Splits the raw history into three dictionaries keyed by (date, text): single
                // numeric values, numeric key-value collections and text key-value collections.
                // Any of the three may be null and is then skipped.
                SRL.Mappings.Measurement.Measure.GetMeasureHistory(measure.RawMeasureHistoryList, out history, out historyDict, out historyComplexDict);

                if (history != null)
                {
                    foreach (var item in history)
                    {
                        // Single values are tagged with value type 2. The number is written with
                        // the invariant culture so the sparkline can parse it back with the same
                        // culture.
                        AddHistoryEntry(item.Key, item.Value.Key, 2, item.Value.Value.ToString(CultureInfo.InvariantCulture));
                    }
                }
                if (historyDict != null)
                {
                    foreach (var item in historyDict)
                    {
                        // Collection entries carry value type 13 and an empty author. Their
                        // numbers are converted to invariant-culture strings, and a null
                        // collection gives a null ValueDictionary.
                        AddHistoryEntry(item.Key, String.Empty, 13, null,
                            item.Value?.Select(value => new KeyValuePair<string, string>(value.Key, value.Value.ToString(CultureInfo.InvariantCulture))));
                    }
                }
                if (historyComplexDict != null)
                {
                    foreach (var item in historyComplexDict)
                    {
                        AddHistoryEntry(item.Key, String.Empty, 13, null, item.Value);
                    }
                }
            }

            // Local function that appends to the measure of the current loop iteration. The key's
            // text part is parsed into a milestone name and raw max/min thresholds, which are then
            // normalised.
            void AddHistoryEntry(KeyValuePair<DateTime, string> key, string author, int valueType, string valueString, IEnumerable<KeyValuePair<string, string>> values = null)
            {
                SRL.Mappings.Measurement.Measure.ExtractMilestoneNameAndThreshold(key.Value,
                    out var milestoneName, out var thresholdMaxRaw, out var thresholdMinRaw);

                var thresholdMax = NormalizeThresholdValue(thresholdMaxRaw);
                var thresholdMin = NormalizeThresholdValue(thresholdMinRaw);

                measure.GetMeasureHistory.Add(new MeasureHistoryEntryDto
                {
                    Date = key.Key,
                    Author = author ?? string.Empty,
                    ValueType = valueType,
                    ValueString = valueString,
                    ValueDictionary = values?.ToDictionary(value => value.Key, value => value.Value),
                    MilestoneName = milestoneName,
                    ThresholdMax = thresholdMax,
                    ThresholdMin = thresholdMin
                });
            }
        }

        return measures;
    }

    /// <summary>
    /// Returns the original text for any invariant-culture number except the minimum double, and
    /// null otherwise. Examples: "12.5" gives "12.5"; "abc", null or "" give null. The rounded
    /// 15-digit text of the minimum does not parse back to exactly double.MinValue, so it is also
    /// matched as a literal string.
    /// </summary>
    internal static string NormalizeThresholdValue(string threshold)
    {
        if (double.TryParse(threshold, NumberStyles.Float, CultureInfo.InvariantCulture, out var v))
        {
            if (v == double.MinValue || string.Compare(threshold, "-1.79769313486232E+308") == 0)
                return null;
            return threshold;
        }

        return null;
    }
    #region Utility

    /// <summary>
    /// Always wraps the value in double quotes and doubles any embedded quotes. Null, empty and
    /// whitespace-only values become "". Example: He said "hi" becomes "He said ""hi""".
    /// </summary>
    private static String Escape(String value)
    {
        String escapedValue = value;

        if (String.IsNullOrWhiteSpace(escapedValue))
        {
            escapedValue = "";
        }
        else if (value.Contains("\""))
        {
            escapedValue = value.Replace("\"", "\"\"") ?? "";
        }

        escapedValue = "\"" + escapedValue + "\"";

        return escapedValue;
    }

    /// <summary>
    /// Null measures and null dictionaries are skipped. The HashSet compares keys ordinally, so
    /// "Risk" and "risk" become separate columns.
    /// </summary>
    private static List<string> GetAllUniqueKeys(IEnumerable<MeasureDto> measures)
    {
        ArgumentNullException.ThrowIfNull(measures, nameof(measures));

        var uniqueKeys = new HashSet<string>();

        foreach (var measure in measures)
        {
            if (measure?.TheValueInMeasureDictionary != null)
            {
                foreach (var key in measure.TheValueInMeasureDictionary.Keys)
                {
                    uniqueKeys.Add(key);
                }
            }
        }

        // Order follows the set's enumeration, which the caller fixes by sorting.
        return [.. uniqueKeys];
    }

    #endregion

    #region PDF

    // ─────────────────────────────────────────────────────────────────────
    //  Colours
    // ─────────────────────────────────────────────────────────────────────

    private static readonly Color ClrText = Color.FromArgb(55, 65, 81);
    /// <summary>
    /// ClrGood, ClrWarning and ClrDanger are used for scorecard values and progress bars at 80% and
    /// above, at 50% and above, and below 50%.
    /// </summary>
    private static readonly Color ClrMuted = Color.FromArgb(107, 114, 128);
    private static readonly Color ClrGrid = Color.FromArgb(229, 231, 235);
    private static readonly Color ClrGood = Color.FromArgb(22, 133, 139);     // Teal
    private static readonly Color ClrWarning = Color.FromArgb(199, 169, 85);     // Gold
    private static readonly Color ClrDanger = Color.FromArgb(230, 81, 0);      // Orange

    /// <summary>
    /// Bar colours are picked with index modulo 8, so the ninth bar reuses the first colour. The
    /// sparkline always uses the first entry.
    /// </summary>
    private static readonly Color[] ChartPalette = {
        Color.FromArgb(199, 169, 85),    // Gold
        Color.FromArgb(22, 133, 139),    // Teal
        Color.FromArgb(126, 10, 96),     // Magenta
        Color.FromArgb(230, 81, 0),      // Orange
        Color.FromArgb(26, 39, 68),      // Dark Blue
        Color.FromArgb(77, 184, 189),    // Sky Blue
        Color.FromArgb(194, 77, 160),    // Pink
        Color.FromArgb(255, 138, 80),    // Coral
    };

    // ─────────────────────────────────────────────────────────────────────
    //  Formatting helpers
    // ─────────────────────────────────────────────────────────────────────

    private static void InsertCenteredParagraph(Document doc, string text,
        string fontName, float fontSize, bool bold, Color color)
    {
        // The trailing newline closes the text as its own paragraph. Empty text is skipped, so no
        // blank line is produced.
        if (string.IsNullOrEmpty(text)) return;
        DocumentRange range = doc.InsertText(doc.Range.End, text + "\n");
        var cp = doc.BeginUpdateCharacters(range);
        cp.FontName = fontName; cp.FontSize = fontSize; cp.Bold = bold; cp.ForeColor = color;
        doc.EndUpdateCharacters(cp);
        // Takes the paragraph that contains the inserted range so the alignment applies to this
        // text only, not to the next paragraph.
        var para = ((IEnumerable<Paragraph>)doc.Paragraphs.Get(range)).First();
        var pp = doc.BeginUpdateParagraphs(para.Range);
        pp.Alignment = ParagraphAlignment.Center;
        pp.SpacingAfter = 2;
        doc.EndUpdateParagraphs(pp);
    }

    /// <summary>
    /// Unlike the other text helpers, there is no empty-text check, so a null name still produces a
    /// "Module: " heading.
    /// </summary>
    private static void InsertModuleHeading(Document doc, string text,
        string fontName, float fontSize)
    {
        DocumentRange range = doc.InsertText(doc.Range.End, text + "\n");
        var cp = doc.BeginUpdateCharacters(range);
        cp.FontName = fontName; cp.FontSize = fontSize; cp.Bold = true; cp.ForeColor = ClrText;
        doc.EndUpdateCharacters(cp);
        var para = ((IEnumerable<Paragraph>)doc.Paragraphs.Get(range)).First();
        var pp = doc.BeginUpdateParagraphs(para.Range);
        pp.SpacingBefore = 10;
        pp.SpacingAfter = 6;
        // The Heading 1 style is looked up by either spelling. If neither exists, a primary style
        // with outline level 1 is created, which is what lets the TOC field list module headings.
        var style = doc.ParagraphStyles["Heading 1"] ?? doc.ParagraphStyles["heading 1"];
        if (style == null)
            { style = doc.ParagraphStyles.CreateNew(); style.Name = "Heading 1"; style.Primary = true; style.OutlineLevel = 1; doc.ParagraphStyles.Add(style); }
        para.Style = style;
        doc.EndUpdateParagraphs(pp);
        InsertThickSeparator(doc);
    }

    /// <summary>
    /// Plain bold paragraph with no heading style, so measure names do not appear in the table of
    /// contents. A null name yields an empty paragraph, since null + "\n" is just "\n".
    /// </summary>
    private static void InsertMeasureTitle(Document doc, string text,
        string fontName, float fontSize)
    {
        DocumentRange range = doc.InsertText(doc.Range.End, text + "\n");
        var cp = doc.BeginUpdateCharacters(range);
        cp.FontName = fontName; cp.FontSize = fontSize; cp.Bold = true; cp.ForeColor = ClrText;
        doc.EndUpdateCharacters(cp);
        var para = ((IEnumerable<Paragraph>)doc.Paragraphs.Get(range)).First();
        var pp = doc.BeginUpdateParagraphs(para.Range);
        pp.SpacingAfter = 2;
        pp.LineSpacing = 1.15f;
        doc.EndUpdateParagraphs(pp);
    }

    /// <summary>
    /// Shared by descriptions, values, notes and metadata lines; null or empty text adds nothing.
    /// </summary>
    private static void InsertFormattedText(Document doc, string text,
        string fontName, float fontSize, bool bold, Color color)
    {
        if (string.IsNullOrEmpty(text)) return;
        DocumentRange range = doc.InsertText(doc.Range.End, text + "\n");
        var cp = doc.BeginUpdateCharacters(range);
        cp.FontName = fontName; cp.FontSize = fontSize; cp.Bold = bold; cp.ForeColor = color;
        doc.EndUpdateCharacters(cp);
        var para = ((IEnumerable<Paragraph>)doc.Paragraphs.Get(range)).First();
        var pp = doc.BeginUpdateParagraphs(para.Range);
        pp.SpacingAfter = 2;
        pp.LineSpacing = 1.1f;
        doc.EndUpdateParagraphs(pp);
    }

    // ─────────────────────────────────────────────────────────────────────
    //  Separator Lines
    // ─────────────────────────────────────────────────────────────────────
    private static void InsertThickSeparator(Document doc)
    {
        // The leading newline separates the rule from the heading above it. The rule is a one-cell
        // table that shows only its 1-pt top border at an exact 1-unit height.
        doc.InsertText(doc.Range.End, "\n");
        var tbl = doc.Tables.Create(doc.Range.End, 1, 1);
        var cell = tbl[0, 0];
        cell.Borders.Top.LineStyle = BorderLineStyle.Single;
        cell.Borders.Top.LineThickness = 1f;
        cell.Borders.Left.LineStyle = BorderLineStyle.None;
        cell.Borders.Right.LineStyle = BorderLineStyle.None;
        cell.Borders.Bottom.LineStyle = BorderLineStyle.None;
        cell.HeightType = HeightType.Exact;
        cell.Height = 1f;
        tbl.TableLayout = TableLayoutType.Fixed;
        tbl.PreferredWidthType = WidthType.FiftiethsOfPercent;
        tbl.PreferredWidth = 5000f;  // 100% of text width
        // The closing newline keeps later text out of the table cell.
        doc.InsertText(doc.Range.End, "\n");
    }

    /// <summary>
    /// Same one-cell-table rule as the thick version, with a 0.5-pt border and no leading newline.
    /// </summary>
    private static void InsertThinSeparator(Document doc)
    {
        var tbl = doc.Tables.Create(doc.Range.End, 1, 1);
        var cell = tbl[0, 0];
        cell.Borders.Top.LineStyle = BorderLineStyle.Single;
        cell.Borders.Top.LineThickness = 0.5f;
        cell.Borders.Left.LineStyle = BorderLineStyle.None;
        cell.Borders.Right.LineStyle = BorderLineStyle.None;
        cell.Borders.Bottom.LineStyle = BorderLineStyle.None;
        cell.HeightType = HeightType.Exact;
        cell.Height = 1f;
        tbl.TableLayout = TableLayoutType.Fixed;
        tbl.PreferredWidthType = WidthType.FiftiethsOfPercent;
        tbl.PreferredWidth = 5000f;
        doc.InsertText(doc.Range.End, "\n");
    }

    // ─────────────────────────────────────────────────────────────────────
    //  Scorecard (for Simple mode measures)
    // ─────────────────────────────────────────────────────────────────────

    private static void InsertScorecard(Document doc, MeasureDto m,
        int maxWidth, string measurementUnit, string toleranceValue)
    {
        // An unparsable value counts as 0; parsing here uses the current culture. The scale is
        // ThresholdMax when positive, else 100 for percentage measures, else 0. With a positive
        // scale the percentage is capped at 100. Example: value 45 with ThresholdMax 60 gives 75%,
        // which is coloured warning.
        float num = float.TryParse(m.TheValueInMeasureString, out var n) ? n : 0;
        bool asPercent = m.ShowAsPercentage ?? false;
        bool showThreshold = m.ShowThreshold ?? false;
        float progressMax = m.ThresholdMax is > 0 ? m.ThresholdMax.Value : (asPercent ? 100 : 0);
        float percentage = 0;
        if (progressMax > 0)
            percentage = Math.Min(100, num / progressMax * 100f);
        else if (asPercent)
            percentage = Math.Min(100, num);

        Color valueColor;
        if (percentage >= 80) valueColor = ClrGood;
        else if (percentage >= 50) valueColor = ClrWarning;
        else valueColor = ClrDanger;

        // Percentage measures show one decimal and a % sign. Other measures use N2, which adds
        // group separators: 1234.5 becomes "1,234.50" in an en-US culture.
        string valueText = asPercent ? $"{num:F1}%" : $"{num:N2}";
        if (!string.IsNullOrEmpty(measurementUnit))
            valueText += " " + measurementUnit;
        DocumentRange valRange = doc.InsertText(doc.Range.End, valueText + "\n");
        var vcp = doc.BeginUpdateCharacters(valRange);
        vcp.FontName = "Arial"; vcp.FontSize = 22; vcp.Bold = true; vcp.ForeColor = valueColor;
        doc.EndUpdateCharacters(vcp);
        var valPara = ((IEnumerable<Paragraph>)doc.Paragraphs.Get(valRange)).First();
        var vpp = doc.BeginUpdateParagraphs(valPara.Range);
        vpp.Alignment = ParagraphAlignment.Center;
        vpp.SpacingAfter = 2;
        doc.EndUpdateParagraphs(vpp);

        // The bar only appears when there is a scale and ShowThreshold is true. Otherwise a
        // positive percentage is shown as muted text, and with no scale nothing is shown.
        if (progressMax > 0 && showThreshold)
            InsertProgressBarImage(doc, percentage, progressMax, maxWidth);
        else if (percentage > 0)
            InsertFormattedText(doc, $"({percentage:F1}%)", "Arial", 9, false, ClrMuted);

        if (!string.IsNullOrEmpty(toleranceValue))
            InsertFormattedText(doc, "Tolerance: " + toleranceValue, "Arial", 8, false, ClrMuted);
    }

    // ─────────────────────────────────────────────────────────────────────
    //  Progress Bar (GDI+ rendered image)
    // ─────────────────────────────────────────────────────────────────────

    private static void InsertProgressBarImage(Document doc, float percentage, float progressMax, int maxWidth)
    {
        // Draws a 46-pixel-high bar maxWidth pixels wide. The grey background fills the whole
        // image and the coloured part covers percentage/100 of the width. Example: 75% of a
        // 2000-pixel bar fills 1500 pixels.
        int imgW = maxWidth;
        int imgH = 46;
        using var bmp = new Bitmap(imgW, imgH);
        using var g = Graphics.FromImage(bmp);
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.Clear(Color.White);

        Color barColor = percentage >= 80 ? ClrGood : percentage >= 50 ? ClrWarning : ClrDanger;

        using (var bgBrush = new SolidBrush(ClrGrid))
            g.FillRectangle(bgBrush, 0, 0, imgW, imgH);

        using (var fillBrush = new SolidBrush(barColor))
            g.FillRectangle(fillBrush, 0, 0, imgW * (percentage / 100f), imgH);

        using var pctFont = new Font("Arial", 13, FontStyle.Bold);
        string pct = $"{percentage:F1}%";
        using var pctBrush = new SolidBrush(Color.White);
        SizeF pctSize = g.MeasureString(pct, pctFont);
        // The percentage is drawn in white 10 pixels from the right edge, and "/ max" in muted
        // grey at the left.
        g.DrawString(pct, pctFont, pctBrush, imgW - pctSize.Width - 10, (imgH - pctSize.Height) / 2);
        using var maxFont = new Font("Arial", 10);
        string max = $"/ {progressMax}";
        using var maxBrush = new SolidBrush(ClrMuted);
        g.DrawString(max, maxFont, maxBrush, 8, (imgH - maxFont.Size) / 2);

        using var ms = new MemoryStream();
        bmp.Save(ms, ImageFormat.Png);
        ms.Position = 0;

        var source = DocumentImageSource.FromStream(ms);
        // The bitmap is inserted at the document end and scaled down if its reported width exceeds
        // maxWidth; the newline ends the image paragraph.
        var img = doc.Images.Insert(doc.Range.End, source);
        ShrinkToMaxWidth(img, maxWidth);
        doc.InsertText(img.Range.End, "\n");
    }

    // ─────────────────────────────────────────────────────────────────────
    //  Bar Chart (for History mode measures)
    // ─────────────────────────────────────────────────────────────────────

    private static void InsertBarChartImage(Document doc,
        Dictionary<string, string> data, bool asPercentage,
        int maxWidth, string measurementUnit, string toleranceValue)
    {
        // Values that do not parse (current culture) become 0. Zero or negative entries are
        // dropped unless the dictionary has at most one item. Bars follow the dictionary's
        // enumeration order, and nothing is drawn when no entries are left.
        var entries = data
            .Select(kv => new { Label = kv.Key, Value = float.TryParse(kv.Value, out var v) ? v : 0 })
            .Where(e => e.Value > 0 || data.Count <= 1)
            .ToList();
        if (entries.Count == 0) return;

        int imgW = maxWidth;
        int imgH = 440;
        // The y-axis top is the largest value, with 1 used when all values are non-positive. A
        // tolerance above it raises the top by 10% of the tolerance so the line stays inside the
        // plot. Example: largest bar 50, tolerance 80, top 88.
        float maxVal = entries.Max(e => e.Value);
        if (maxVal <= 0) maxVal = 1;

        if (!string.IsNullOrEmpty(toleranceValue)
            && float.TryParse(toleranceValue, out float tolNum)
            && tolNum > maxVal)
            maxVal = tolNum * 1.1f;

        using var bmp = new Bitmap(imgW, imgH);
        using var g = Graphics.FromImage(bmp);
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        g.Clear(Color.White);

        // The plot area is the image minus 60/24 pixels at left/right and 16/60 at top/bottom: 364
        // pixels high for the 440-pixel image.
        float leftM = 60, rightM = 24, topM = 16, botM = 60;
        float areaL = leftM, areaT = topM;
        float areaW = imgW - leftM - rightM;
        float areaH = imgH - topM - botM;

        using (var gridPen = new Pen(ClrGrid, 1))
        using (var labelBrush = new SolidBrush(ClrMuted))
        using (var labelFont = new Font("Arial", 11))
        using (var boldFont = new Font("Arial", 11, FontStyle.Bold))
        {
            // Five grid lines labelled from the top value down to 0. Example: top 88 gives 88, 66,
            // 44, 22, 0; values of 1000 or more are shown as whole thousands with K.
            int ySteps = 4;
            for (int i = 0; i <= ySteps; i++)
            {
                float y = areaT + (areaH / ySteps) * i;
                g.DrawLine(gridPen, areaL, y, areaL + areaW, y);
                float val = maxVal * (1f - (float)i / ySteps);
                string lbl = val >= 1000 ? $"{val / 1000:F0}K" : $"{val:F0}";
                SizeF lblSize = g.MeasureString(lbl, labelFont);
                g.DrawString(lbl, labelFont, labelBrush, areaL - lblSize.Width - 6, y - lblSize.Height / 2);
            }

            using (var axisPen = new Pen(ClrMuted, 1))
            {
                g.DrawLine(axisPen, areaL, areaT, areaL, areaT + areaH);
                g.DrawLine(axisPen, areaL, areaT + areaH, areaL + areaW, areaT + areaH);
            }

            if (!string.IsNullOrEmpty(measurementUnit))
            {
                SizeF uSize = g.MeasureString(measurementUnit, labelFont);
                g.DrawString(measurementUnit, labelFont, labelBrush, areaL + areaW - uSize.Width, areaT - uSize.Height);
            }

            int n = entries.Count;
            float gap = 8;
            // Bars are at most 45 pixels wide. Example: plot width 1000, 5 bars, gap 8:
            // (1000-48)/5 = 190.4, capped to 45; total 257; the first bar starts at 60 + 371.5 + 8
            // = 439.5.
            float barW = Math.Min((areaW - gap * (n + 1)) / n, 45);
            float totalBarW = barW * n + gap * (n - 1);
            float startX = areaL + (areaW - totalBarW) / 2 + gap;

            for (int i = 0; i < n; i++)
            {
                // Heights use the plot height minus 4 and start 2 pixels above the x-axis; the
                // tolerance line below uses the same formula so both share one scale.
                float pct = entries[i].Value / maxVal;
                float barH = pct * (areaH - 4);
                float x = startX + i * (barW + gap);
                float y = areaT + areaH - 2 - barH;
                var color = ChartPalette[i % ChartPalette.Length];

                using (var brush = new SolidBrush(color))
                    g.FillRectangle(brush, x, y, barW, barH);

                // The value label sits above the bar in the bar's colour when the bar is taller
                // than the text plus 8 pixels. Otherwise it is drawn in white just below the bar's
                // top edge.
                string valText = asPercentage
                    ? $"{entries[i].Value:F1}%"
                    : $"{entries[i].Value:N1}";
                SizeF valSize = g.MeasureString(valText, boldFont);
                if (barH > valSize.Height + 8)
                    g.DrawString(valText, boldFont, new SolidBrush(color),
                        x + (barW - valSize.Width) / 2, y - valSize.Height - 3);
                else
                    g.DrawString(valText, boldFont, new SolidBrush(Color.White),
                        x + (barW - valSize.Width) / 2, y + 3);

                // Labels longer than 16 characters are cut to 16 plus "...". A label is centred
                // when it fits within the bar width plus 6 pixels, otherwise it starts 3 pixels
                // inside the bar.
                string lbl = entries[i].Label.Length > 16 ? entries[i].Label.Substring(0, 16) + "..." : entries[i].Label;
                SizeF lblSize = g.MeasureString(lbl, labelFont);
                float lblY = areaT + areaH + 6;
                if (lblSize.Width <= barW + 6)
                {
                    g.DrawString(lbl, labelFont, labelBrush,
                        x + (barW - lblSize.Width) / 2, lblY);
                }
                else
                {
                    g.DrawString(lbl, labelFont, labelBrush,
                        x + 3, lblY);
                }
            }

            // A dashed orange line marks a positive tolerance. Its label, with the unit, is
            // right-aligned just above the line.
            if (!string.IsNullOrEmpty(toleranceValue)
                && float.TryParse(toleranceValue, out float tolValue)
                && tolValue > 0)
            {
                float tolY = areaT + areaH - 2 - (tolValue / maxVal) * (areaH - 4);
                using (var tolDashPen = new Pen(ClrDanger, 1.5f))
                {
                    tolDashPen.DashStyle = DashStyle.Dash;
                    g.DrawLine(tolDashPen, areaL, tolY, areaL + areaW, tolY);
                }
                string tolLabel = $"Tol: {tolValue:N1}";
                if (!string.IsNullOrEmpty(measurementUnit))
                    tolLabel += " " + measurementUnit;
                SizeF tolSize = g.MeasureString(tolLabel, labelFont);
                g.DrawString(tolLabel, labelFont,
                    new SolidBrush(ClrDanger),
                    areaL + areaW - tolSize.Width - 4,
                    tolY - tolSize.Height - 2);
            }
        }

        using (var ms = new MemoryStream())
        {
            bmp.Save(ms, ImageFormat.Png);
            ms.Position = 0;

            var source = DocumentImageSource.FromStream(ms);
            var img = doc.Images.Insert(doc.Range.End, source);
            ShrinkToMaxWidth(img, maxWidth);
            doc.InsertText(img.Range.End, "\n");
        }
    }

    // ─────────────────────────────────────────────────────────────────────
    //  Progress Sparkline / Line Chart for History Data
    // ─────────────────────────────────────────────────────────────────────
    private static void InsertHistorySparklineImage(Document doc, MeasureDto m,
        int maxWidth, string measurementUnit)
    {
        // Only entries whose ValueString parses in the invariant culture are plotted, sorted by
        // date. Fewer than two such points means no image.
        var entries = m.GetMeasureHistory
            .Where(e => !string.IsNullOrEmpty(e.ValueString) && float.TryParse(e.ValueString, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
            .Select(e => new { Date = e.Date, Value = float.Parse(e.ValueString, NumberStyles.Float, CultureInfo.InvariantCulture) })
            .OrderBy(e => e.Date)
            .ToList();
        if (entries.Count < 2) return;

        int imgW = maxWidth;
        int imgH = 190;
        float minVal = entries.Min(v => v.Value);
        float maxVal = entries.Max(v => v.Value);
        // A flat series gets a range of 1, so every point sits on the bottom grid line in place of
        // dividing by zero.
        float range = maxVal - minVal;
        if (range <= 0) range = 1;

        using var bmp = new Bitmap(imgW, imgH);
        using var g = Graphics.FromImage(bmp);
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        g.Clear(Color.White);

        float leftM = 50, rightM = 30, topM = 22, botM = 26;
        float areaL = leftM, areaT = topM;
        float areaW = imgW - leftM - rightM;
        float areaH = imgH - topM - botM;

        // ── Title ──
        using (var titleFont = new Font("Arial", 11))
        using (var titleBrush = new SolidBrush(ClrMuted))
        using (var gridPen = new Pen(ClrGrid, 0.5f))
        {
            // The title is drawn at the image's top-left corner; the unit, when set, is added in
            // parentheses.
            string title = "History";
            if (!string.IsNullOrEmpty(measurementUnit))
                title += " (" + measurementUnit + ")";
            g.DrawString(title, titleFont, titleBrush, 0, 2);

            int ySteps = 2;
            for (int i = 0; i <= ySteps; i++)
            {
                float y = areaT + (areaH / ySteps) * i;
                g.DrawLine(gridPen, areaL, y, areaL + areaW, y);
            }

            if (entries.Count > 0)
            {
                // Only the first and last dates are labelled, as abbreviated month and two-digit
                // year in the current culture; a null date leaves that label empty.
                string firstLabel = entries[0].Date?.ToString("MMM yy") ?? "";
                string lastLabel = entries[^1].Date?.ToString("MMM yy") ?? "";
                g.DrawString(firstLabel, titleFont, titleBrush, areaL, areaT + areaH + 3);
                SizeF lastSize = g.MeasureString(lastLabel, titleFont);
                g.DrawString(lastLabel, titleFont, titleBrush, areaL + areaW - lastSize.Width, areaT + areaH + 3);
            }

            // The maximum and minimum values label the top and bottom of the plot at the left
            // edge.
            g.DrawString($"{maxVal:N1}", titleFont, titleBrush, 0, areaT - 2);
            g.DrawString($"{minVal:N1}", titleFont, titleBrush, 0, areaT + areaH - titleFont.Height + 2);

            var points = new List<PointF>();
            for (int i = 0; i < entries.Count; i++)
            {
                // Points are spread evenly by index, not by date gap, across the plot width minus
                // 4. Example: with 3 points, the middle one lands halfway whatever its date.
                float px = areaL + (areaW - 4) * i / (entries.Count - 1);
                float py = areaT + areaH - ((entries[i].Value - minVal) / range) * areaH;
                points.Add(new PointF(px, py));
            }

            // The area under the line is filled with the first palette colour at alpha 40. The
            // polygon is closed by dropping to the plot bottom under the first and last points.
            using (var gradBrush = new SolidBrush(Color.FromArgb(40,
                ChartPalette[0].R, ChartPalette[0].G, ChartPalette[0].B)))
            {
                var gradPts = new List<PointF> { new PointF(points[0].X, areaT + areaH) };
                gradPts.AddRange(points);
                gradPts.Add(new PointF(points[^1].X, areaT + areaH));
                if (gradPts.Count > 2)
                    g.FillPolygon(gradBrush, gradPts.ToArray());
            }

            // Consecutive points are joined with straight 1.5-pixel segments.
            using var linePen = new Pen(ChartPalette[0], 1.5f);
            for (int i = 0; i < points.Count - 1; i++)
                g.DrawLine(linePen, points[i], points[i + 1]);
        }

        using var ms = new MemoryStream();
        bmp.Save(ms, ImageFormat.Png);
        ms.Position = 0;

        var source = DocumentImageSource.FromStream(ms);
        var img = doc.Images.Insert(doc.Range.End, source);
        ShrinkToMaxWidth(img, maxWidth);
        doc.InsertText(img.Range.End, "\n");
    }

    /// <summary>
    /// Shrinks the image, keeping its proportions, when its reported size in document units is
    /// larger than maxWidth; a smaller image is left as it is.
    /// </summary>
    private static void ShrinkToMaxWidth(DocumentImage img, int maxWidth)
    {
        // Example: a reported width of 3000 with maxWidth 2000 gives a scale of 0.667 on both
        // axes; the division is done in float because Size.Width is a float.
        if (img.Size.Width > 0 && img.Size.Width > maxWidth)
        {
            float scale = maxWidth / img.Size.Width;
            img.ScaleX = scale;
            img.ScaleY = scale;
        }
    }

    // ─────────────────────────────────────────────────────────────────────
    //  Embedded logo (header image on first page)
    // ─────────────────────────────────────────────────────────────────────

    private static void InsertEmbeddedSvg(Document doc, string resourceName, int maxWidth)
    {
        // A missing resource leaves the cover without a logo and raises no error.
        using var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
        if (stream == null) return;

        var svgDoc = Svg.SvgDocument.Open<Svg.SvgDocument>(stream);
        // The SVG is rasterised at 200 pixels wide, with the height taken from the viewBox ratio.
        // Example: a 400x100 viewBox gives a 200x50 bitmap.
        float aspectRatio = svgDoc.ViewBox.Width / svgDoc.ViewBox.Height;
        int renderW = 200;
        int renderH = (int)(renderW / aspectRatio);
        using var bmp = svgDoc.Draw(renderW, renderH);

        using var ms = new MemoryStream();
        bmp.Save(ms, ImageFormat.Png);
        ms.Position = 0;

        var source = DocumentImageSource.FromStream(ms);
        var img = doc.Images.Insert(doc.Range.End, source);
        // Unlike ShrinkToMaxWidth, this scales the logo to exactly maxWidth, enlarging it as well
        // as shrinking it.
        if (img.Size.Width > 0)
        {
            float scale = maxWidth / img.Size.Width;
            img.ScaleX = scale;
            img.ScaleY = scale;
        }
        // The paragraph holding the image is centred, then a newline ends it so the title starts
        // on a new line.
        var para = ((IEnumerable<Paragraph>)doc.Paragraphs.Get(img.Range))
                   .FirstOrDefault();
        if (para != null)
        {
            var pp = doc.BeginUpdateParagraphs(para.Range);
            pp.Alignment = ParagraphAlignment.Center;
            doc.EndUpdateParagraphs(pp);
        }
        doc.InsertText(img.Range.End, "\n");
    }

    // ─────────────────────────────────────────────────────────────────────
    //  Helpers
    // ─────────────────────────────────────────────────────────────────────

    private static bool HasHistory(MeasureDto m) =>
        m.GetMeasureHistory != null &&
        m.GetMeasureHistory.Any(e => !string.IsNullOrEmpty(e.ValueString) && float.TryParse(e.ValueString, NumberStyles.Float, CultureInfo.InvariantCulture, out _));

    #endregion
}
