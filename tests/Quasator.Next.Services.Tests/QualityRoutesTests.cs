/*
 * Checks the /quality routes against quality tables created from Sql/quality.mariadb.sql in the
 * test output folder and seeded in the constructor. One test reads modules, metrics and saved
 * requisite quality. Another captures the session engine during login, adds terms and a pattern to
 * it, initializes a module and scores texts. The last test reads a workproduct's saved quality.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Cake.Engine;
using Cake.DomainReuser.BLL;
using Cake.IConnectionFactory;
using Cake.Services.Core.DataModel;

namespace Quasator.Next.Services.Tests;

/// <summary>
/// /quality over the quality database's tables in the test database: the tool's database, its project, the blocks of
/// modules 7 (REQ) and 8 (DES) taking the metrics of a template block (a word count rated high up to 5 words, medium
/// up to 10, low above), and REQ-1's saved quality.
/// </summary>
[Collection(GrantedHostCollection.Name)]
public class QualityRoutesTests
{
    private readonly GrantedHost _host;

    /// <summary>
    /// The ranges give QualityId 3 for 0 to 5 words, 2 for 5 to 10 words and 1 for 10 to 1000
    /// words, so six words rate 2 and fourteen words rate 1. Blocks REQ and DES take their metrics
    /// from template block 2, which IrqaBlockMetric links to the word count.
    /// </summary>
    public QualityRoutesTests(GrantedHost host)
    {
        _host = host;
        // Whole-line "--" comments are dropped before the script is split on ';', so comment text
        // cannot join a statement or pass the CREATE filter.
        var schema = string.Join("\n", File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Sql", "quality.mariadb.sql")).Where(l => !l.TrimStart().StartsWith("--")));
        // Only fragments containing CREATE run, and because the constructor runs before each test
        // they run again every time.
        MeasureRoutesTests.Sql(schema.Split(';').Select(s => s.Trim()).Where(s => s.Contains("CREATE")).ToArray());
        // Foreign key checks are switched off and back on within this one Sql call, since the
        // setting holds only on its connection; this lets the tables be emptied in any order.
        MeasureRoutesTests.Sql("SET FOREIGN_KEY_CHECKS = 0", "DELETE FROM IrqaRequisite", "DELETE FROM IrqaBlockMetric", "DELETE FROM QuarinorMetricRange",
            "DELETE FROM QuarinorMetric", "DELETE FROM IrqaBlock", "DELETE FROM IrqaProject", "DELETE FROM IrqaDataBase", "SET FOREIGN_KEY_CHECKS = 1",
            "INSERT INTO IrqaDataBase (id, Name, Type, Server) VALUES (1, 'Requirements tool', 0, '127.0.0.1')",
            "INSERT INTO IrqaProject (id, IrqaDataBase, Name, Code, Path) VALUES (1, 1, 'Project', 'PRJ', 'Projects/PRJ')",
            "INSERT INTO IrqaBlock (id, IrqaProject, Code, Name, MetricsBlock, DefaultForMetrics) VALUES (2, NULL, NULL, 'Template', NULL, 1), "
            + "(1, 1, 'REQ', 'Requirements', 2, 0), (3, 1, 'DES', 'Design', 2, 0)",
            "INSERT INTO QuarinorMetric (id, Name, Kind, Description) VALUES (1, 'Word count', 'WordCount', 'Counts the words')",
            "INSERT INTO QuarinorMetricRange (QuarinorMetric, LowValue, HighValue, QualityId) VALUES (1, 0, 5, 3), (1, 5, 10, 2), (1, 10, 1000, 1)",
            "INSERT INTO IrqaBlockMetric VALUES (2, 1)",
            "INSERT INTO IrqaRequisite (IrqaBlock, internalCode, header, text, xml, QualityDate, QualityId, QualityValue) VALUES (1, 'R1', 'Logging', 'The system shall log.', "
            + "'<Quality qualityId=\"1\" value=\"1\"><Metric id=\"1\" name=\"Word count\" value=\"12\" qualityId=\"1\" /></Quality>', '2026-01-02', 1, 1)");
    }

    /// <summary>
    /// The body is read first so that a wrong status fails with the server's message shown.
    /// </summary>
    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response, HttpStatusCode expected)
    {
        var body = await response.Content.ReadAsStringAsync();
        Assert.True(expected == response.StatusCode, body);
        return JsonDocument.Parse(body).RootElement;
    }

    [Fact]
    public async Task Modules_with_metrics_as_the_user_may_see_them()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-quality-modules");

        var modules = await JsonAsync(await client.GetAsync("/quality/modulesWithMetrics"), HttpStatusCode.OK);
        // Only module ModuleId is listed, though blocks REQ and DES both take the template's
        // metrics.
        var module = Assert.Single(modules.EnumerateArray());
        Assert.Equal(TestDatabase.ModuleId, module.GetProperty("moduleId").GetInt32());
        Assert.Equal("Word count", Assert.Single(module.GetProperty("metrics").EnumerateArray()).GetProperty("name").GetString());
        Assert.Equal(TestDatabase.ModuleId, Assert.Single((await JsonAsync(await client.GetAsync("/quality/modulesWithIdsMetrics"), HttpStatusCode.OK)).EnumerateArray()).GetInt32());
        // The module's project is the seeded IrqaProject with code PRJ.
        Assert.Equal("PRJ", (await JsonAsync(await client.GetAsync($"/quality/moduleWithMetrics/{TestDatabase.ModuleId}"), HttpStatusCode.OK)).GetProperty("project").GetProperty("code").GetString());
        // Asked for directly, OtherModuleId gets 404, matching its absence from the list above.
        await JsonAsync(await client.GetAsync($"/quality/moduleWithMetrics/{TestDatabase.OtherModuleId}"), HttpStatusCode.NotFound);

        var requisites = await JsonAsync(await client.GetAsync($"/quality/requisitesQuality/{TestDatabase.ModuleId}"), HttpStatusCode.OK);
        // R1 is the one seeded requisite of block 1.
        Assert.Equal("R1", Assert.Single(requisites.EnumerateArray()).GetProperty("internalCode").GetString());
    }

    [Fact]
    public async Task Text_scored_against_the_module_metrics_once_the_module_is_initialized()
    {
        // A pattern defined in the user's engine (its terms are read once per session, at the first text).
        var recorder = new EngineRecorder(ServiceSession.EngineConnector);
        ServiceSession.EngineConnector = recorder;
        HttpClient client;
        try
        {
            client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-quality-text");
        }
        finally
        {
            ServiceSession.EngineConnector = recorder.Inner;
        }
        // The login must have connected an engine through the recorder, or this value is null.
        var engine = recorder.Engine!;
        Term_Tag system = engine.AddTerm_Tag("System", engine.NounType, 100);
        engine.AddTerm("controller", system);
        engine.AddTerm("display", engine.VerbType);
        engine.AddTerm("alarm", engine.NounType);
        engine.AddTerm("the", engine.StopWordType);
        engine.AddTerm("shall", engine.StopWordType);
        var pattern = engine.AddPattern("The [System] shall [Verb] the [Noun]");
        // The six slots follow the pattern text in order: "the", a System term, "shall", a verb,
        // "the" and a noun.
        foreach (var slot in new[] { new Pattern_SLOT { NameRestriction = "the" }, new Pattern_SLOT { TermTagRestriction = system }, new Pattern_SLOT { NameRestriction = "shall" },
            new Pattern_SLOT { TermTagRestriction = engine.VerbType }, new Pattern_SLOT { NameRestriction = "the" }, new Pattern_SLOT { TermTagRestriction = engine.NounType } })
            pattern.AddSLOT(slot);

        // Scoring before initialization is refused with 400.
        var refused = await JsonAsync(await client.PostAsJsonAsync("/quality/calculate", new { text = "The system shall log." }), HttpStatusCode.BadRequest);
        Assert.StartsWith("Quality module is not initialized", refused.GetProperty("message").GetString());
        // Initializing with the unknown module 99 fails with METRIC_RETRIEVAL_FAILED.
        var unknown = await JsonAsync(await client.PostAsync($"/quality/init?moduleCodeInSas=99", null), HttpStatusCode.BadRequest);
        Assert.Equal("METRIC_RETRIEVAL_FAILED", unknown.GetProperty("message").GetString());

        Assert.True((await JsonAsync(await client.PostAsync($"/quality/init?moduleCodeInSas={TestDatabase.ModuleId}", null), HttpStatusCode.OK)).GetProperty("result").GetBoolean());
        var metrics = await JsonAsync(await client.GetAsync($"/quality/metricsByDocument/{TestDatabase.ModuleId}"), HttpStatusCode.OK);
        Assert.Equal("Word count", Assert.Single(metrics.EnumerateArray()).GetProperty("name").GetString());

        // Fourteen words fall in the 10 to 1000 range, so the global quality is 1.
        var wordy = await JsonAsync(await client.PostAsJsonAsync("/quality/calculate", new { text = "The system shall write each of the events it meets to the log file." }), HttpStatusCode.OK);
        Assert.Equal(1, wordy.GetProperty("Quality").GetProperty("GlobalQualityId").GetInt32());

        // The short text follows the pattern to its end and rates medium.
        var result = await JsonAsync(await client.PostAsJsonAsync("/quality/calculate", new { text = "The controller shall display the alarm" }), HttpStatusCode.OK);
        // Six words fall in the 5 to 10 range, which gives 2.
        Assert.Equal(2, result.GetProperty("Quality").GetProperty("GlobalQualityId").GetInt32());
        Assert.Equal((int)Quarinor.Face.Authoring.MatchingState.Matched, result.GetProperty("Authoring").GetProperty("MatchingState").GetInt32());
        // The single matched pattern is the one defined above, found by its InternalCode.
        Assert.Equal(pattern.InternalCode, Assert.Single(result.GetProperty("Authoring").GetProperty("MatchedPatterns").EnumerateArray()).GetProperty("PatternCode").GetInt32());

        // An HTML text is scored as its text.
        var html = await JsonAsync(await client.PostAsJsonAsync("/quality/calculate", new { text = "<p>The controller shall <b>display</b> the alarm</p>" }), HttpStatusCode.OK);
        // With its tags gone the text is the same six words, so the rating and the match stay the
        // same.
        Assert.Equal(2, html.GetProperty("Quality").GetProperty("GlobalQualityId").GetInt32());
        Assert.Equal((int)Quarinor.Face.Authoring.MatchingState.Matched, html.GetProperty("Authoring").GetProperty("MatchingState").GetInt32());

        // The pattern group picked in the request, one of the engine's, is the one authoring runs against.
        var group = new Pattern_Group(engine, 70, "Requirements");
        // The group is registered in the engine's Pattern_Groups under its InternalCode; the
        // request names it by 70, and the match reports group code 70.
        group.AddPattern(pattern, 1);
        engine.Pattern_Groups.Add(group.InternalCode, group);
        var picked = await JsonAsync(await client.PostAsJsonAsync("/quality/calculate",
            new { patternGroupId = 70, isOnlyAuthoring = true, text = "The controller shall display the alarm" }), HttpStatusCode.OK);
        Assert.Equal(70, Assert.Single(picked.GetProperty("Authoring").GetProperty("MatchedPatterns").EnumerateArray()).GetProperty("PatternGroupCode").GetInt32());
    }

    [Fact]
    public async Task Workproduct_quality_read_by_its_code_in_source_after_initializing_on_demand()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-quality-element");

        // No init call comes before this read, and Req1's saved quality has no metric with issues.
        var quality = await JsonAsync(await client.GetAsync($"/quality/element/{WorkproductData.Req1}?moduleId={TestDatabase.ModuleId}"), HttpStatusCode.OK);
        Assert.Equal(0, quality.GetProperty("NumberOfMetricsWithIssues").GetInt32());
        // Reading Des1 with module ModuleId is refused with 400.
        await JsonAsync(await client.GetAsync($"/quality/element/{WorkproductData.Des1}?moduleId={TestDatabase.ModuleId}"), HttpStatusCode.BadRequest);
    }

    /// <summary>
    /// Hands the engines on from the connector it wraps, keeping the last one (the session's engine).
    /// </summary>
    private sealed class EngineRecorder(IEngineConnector inner) : IEngineConnector
    {
        /// <summary>
        /// Kept so the test can put the original connector back.
        /// </summary>
        public IEngineConnector Inner { get; } = inner;

        public SessionEngine? Engine { get; private set; }

        /// <summary>
        /// Each call goes straight to the inner connector and overwrites Engine with the result.
        /// </summary>
        public SessionEngine Connect(ServiceSession session, ICakeConnections connections, object featureManager)
            => Engine = Inner.Connect(session, connections, featureManager);
    }
}
