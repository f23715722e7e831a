/*
 * Checks the /measures routes: listing by module, connection, folder and perimeter, the
 * perimeter's types and hierarchy, general statistics, and the CSV and PDF exports. The
 * constructor runs before each test and rewrites the fixed-id rows it needs, emptying the measures
 * table so that counts are exact. Sql is shared with QualityRoutesTests for the same kind of
 * seeding.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using MySqlConnector;

namespace Quasator.Next.Services.Tests;

[Collection(GrantedHostCollection.Name)]
public class MeasureRoutesTests
{
    /// <summary>
    /// Id 260 is used for the template, the project and the perimeter alike.
    /// </summary>
    private const int Perimeter = 260;
    /// <summary>
    /// Connection node 2602, under folder 2601, holds both modules.
    /// </summary>
    private const int Connection = 2602;
    private readonly GrantedHost _host;

    /// <summary>
    /// Two measures of module 7 (a percentage with its history, labelled values with theirs) and one of module 8,
    /// in a project whose folder holds a connection of both modules and whose perimeter takes module 7 alone.
    /// </summary>
    public MeasureRoutesTests(GrantedHost host)
    {
        _host = host;
        // Each history line holds tab-separated fields. The first Coverage line gives milestone M1
        // with its "80|20" field, from which the test reads thresholdMax 80, and the value 30. The
        // second line gives the value 42.5, and the labelled measure's "High=4;Low=2" becomes a
        // dictionary. The doubled braces in the interpolated string produce the literal JSON
        // braces of value_dictionary.
        Sql("DELETE FROM measures", "DELETE FROM measure_templates WHERE id = 260", "INSERT INTO measure_templates (id, name) VALUES (260, 'Coverage')", "DELETE FROM engineering_projects WHERE id = 260", "DELETE FROM engineering_project_nodes WHERE project_id = 260",
            "DELETE FROM engineering_connection_modules WHERE connection_id = 2602", "DELETE FROM engineering_perimeters WHERE id = 260", "DELETE FROM engineering_perimeter_modules WHERE perimeter_id = 260",
            "INSERT INTO engineering_projects (id, name) VALUES (260, 'Rover')",
            "INSERT INTO engineering_project_nodes (id, project_id, parent_id, node_type, name) VALUES (2601, 260, NULL, 'Folder', 'Specs'), (2602, 260, 2601, 'Connection', 'Requirements')",
            $"INSERT INTO engineering_connection_modules VALUES (2602, {TestDatabase.ModuleId}), (2602, {TestDatabase.OtherModuleId})",
            "INSERT INTO engineering_perimeters (id, project_id, name) VALUES (260, 260, 'Release 1')",
            $"INSERT INTO engineering_perimeter_modules VALUES (260, {TestDatabase.ModuleId})",
            "INSERT INTO measures (module_id, template_id, name, description, value_type, value_string, measurement_unit, threshold_max, show_as_percentage, show_threshold, engineer, last_calculation_date, history) VALUES "
            + $"({TestDatabase.ModuleId}, 260, 'Coverage', 'Requirements traced to tests', 0, '42.5', '%', 100, 1, 1, 'alice', '2026-03-01', "
            + "'2026-01-31T00:00:00\tM1|80|20\talice\t30\n2026-02-28T00:00:00\tM2\talice\t42.5')",
            "INSERT INTO measures (module_id, name, value_type, value_dictionary, history) VALUES "
            + $"({TestDatabase.ModuleId}, 'Defects by severity', 1, '{{\"High\":\"5\",\"Low\":\"3\"}}', '2026-02-28T00:00:00\tM2\t\tHigh=4;Low=2')",
            $"INSERT INTO measures (module_id, name, value_type, value_string) VALUES ({TestDatabase.OtherModuleId}, 'Design size', 0, '12')");
    }

    /// <summary>
    /// Statements run in order on one connection, so a session setting such as SET
    /// FOREIGN_KEY_CHECKS applies to the statements after it; a failing statement throws and skips
    /// the rest.
    /// </summary>
    internal static void Sql(params string[] statements)
    {
        // Server may carry a port after a colon: "db:3307" gives Server=db;Port=3307, and a bare
        // host gets port 3306.
        var hostPort = TestDatabase.Server.Split(':');
        using var connection = new MySqlConnection($"Server={hostPort[0]};Port={(hostPort.Length > 1 ? hostPort[1] : "3306")};Database={TestDatabase.Name};User={TestDatabase.User};Password={TestDatabase.Password}");
        connection.Open();
        foreach (var statement in statements)
        {
            using var command = new MySqlCommand(statement, connection);
            command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Taking the expected status lets error answers, such as a 400 carrying a code, be parsed as
    /// well.
    /// </summary>
    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response, HttpStatusCode expected)
    {
        Assert.Equal(expected, response.StatusCode);
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    [Fact]
    public async Task Measures_of_a_module_with_their_history()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-m");

        var measures = await JsonAsync(await client.GetAsync($"/measures/module/{TestDatabase.ModuleId}"), HttpStatusCode.OK);
        Assert.Equal(2, measures.GetArrayLength());
        // The first measure in the answer is taken to be Coverage, whose two history lines come
        // back in stored order.
        var history = measures[0].GetProperty("getMeasureHistory").EnumerateArray().ToList();
        Assert.Equal(new[] { "30", "42.5" }, history.Select(h => h.GetProperty("valueString").GetString()));
        Assert.Equal("M1", history[0].GetProperty("milestoneName").GetString());
        Assert.Equal("80", history[0].GetProperty("thresholdMax").GetString());
        // The labelled measure has one history entry, and its "High=4;Low=2" is read back with
        // High as "4".
        var labelled = Assert.Single(measures[1].GetProperty("getMeasureHistory").EnumerateArray());
        Assert.Equal("4", labelled.GetProperty("valueDictionary").GetProperty("High").GetString());

        // Module 8 is not among alice's modules; the connection counts only the perimeter's module.
        Assert.Empty((await JsonAsync(await client.GetAsync($"/measures/module/{TestDatabase.OtherModuleId}"), HttpStatusCode.OK)).EnumerateArray());
        Assert.Equal(2, (await JsonAsync(await client.GetAsync($"/measures/connection/{Connection}?perimeterId={Perimeter}"), HttpStatusCode.OK)).GetArrayLength());
        // Folder 2601 contains connection 2602, so the folder answer matches the connection's.
        Assert.Equal(2, (await JsonAsync(await client.GetAsync($"/measures/folder/2601?perimeterId={Perimeter}"), HttpStatusCode.OK)).GetArrayLength());
        // Only the Coverage measure carries template 260, and the perimeter lists a single type
        // named Coverage.
        Assert.Equal("Coverage", Assert.Single((await JsonAsync(await client.GetAsync($"/measures/perimeter/{Perimeter}/types"), HttpStatusCode.OK)).EnumerateArray()).GetProperty("name").GetString());
        // The hierarchy answer for 260 has one entry, whose path runs from folder Specs down to
        // connection Requirements.
        var placed = Assert.Single((await JsonAsync(await client.GetAsync($"/measures/perimeter/{Perimeter}/hierarchy/260"), HttpStatusCode.OK)).EnumerateArray());
        Assert.Equal(new[] { "Specs", "Requirements" }, placed.GetProperty("path").EnumerateArray().Select(p => p.GetString()));
        // Although three measures are stored, the general statistics count two.
        Assert.Equal(2, (await JsonAsync(await client.GetAsync("/measures/stats/general"), HttpStatusCode.OK)).GetProperty("numberOfMeasures").GetInt32());
        // Module id 0 is refused with 400, and an unknown perimeter gives 400 with code NotFound.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync("/measures/module/0")).StatusCode);
        Assert.Equal("NotFound", (await JsonAsync(await client.GetAsync("/measures/perimeter/999"), HttpStatusCode.BadRequest)).GetProperty("code").GetString());
    }

    [Fact]
    public async Task Csv_export_reads_back_with_a_column_per_label()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-m");

        var response = await client.GetAsync($"/measures/export/csv?ids={TestDatabase.ModuleId}&perimeterId={Perimeter}");
        Assert.Equal("text/csv", response.Content.Headers.ContentType!.MediaType);
        // Splitting on the platform newline and dropping empty entries leaves the header, the
        // Coverage row and the defects row.
        var lines = Encoding.UTF8.GetString(await response.Content.ReadAsByteArrayAsync()).Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(3, lines.Length);
        // The label columns High and Low, taken from the labelled measure, close the header.
        Assert.EndsWith("\"Tolerance Value\",\"High\",\"Low\"", lines[0]);
        // Text fields come quoted, while the value type, Simple for value_type 0, does not.
        Assert.StartsWith("\"Coverage\",\"Requirements traced to tests\",Simple,", lines[1]);
        // The labelled measure's current values 5 and 3, not the 4 and 2 from its history, fill
        // those columns.
        Assert.EndsWith(",\"5\",\"3\"", lines[2]);

        // Module 8 lies outside the perimeter: nothing to export.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync($"/measures/export/csv?ids={TestDatabase.OtherModuleId}&perimeterId={Perimeter}")).StatusCode);
    }

    [Fact]
    public async Task Csv_export_keeps_a_unit_with_a_comma_in_its_own_column()
    {
        // This runs after the constructor's seeding, so only this test sees the unit that contains
        // a comma.
        Sql("UPDATE measures SET measurement_unit = 'tests, per requirement' WHERE name = 'Coverage'");
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-m");

        var response = await client.GetAsync($"/measures/export/csv?ids={TestDatabase.ModuleId}&perimeterId={Perimeter}");
        var lines = Encoding.UTF8.GetString(await response.Content.ReadAsByteArrayAsync()).Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        var header = CsvFields(lines[0]);
        var coverage = CsvFields(lines[1]);
        // Equal field counts show that the quoted comma did not split the unit into two columns.
        Assert.Equal(header.Count, coverage.Count);
        Assert.Equal("tests, per requirement", coverage[header.IndexOf("Measurement Unit")]);
    }

    /// <summary>
    /// Splits one CSV line, keeping commas inside quotes and reading a doubled quote inside quotes
    /// as one quote: "a,""b""",c gives a,"b" and c. The last field is added after the loop, so an
    /// empty line gives one empty field.
    /// </summary>
    private static List<string> CsvFields(string line)
    {
        var fields = new List<string>();
        var field = new StringBuilder();
        var quoted = false;
        for (var i = 0; i < line.Length; i++)
        {
            if (quoted && line[i] == '"' && i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
            else if (line[i] == '"') quoted = !quoted;
            else if (line[i] == ',' && !quoted) { fields.Add(field.ToString()); field.Clear(); }
            else field.Append(line[i]);
        }
        fields.Add(field.ToString());
        return fields;
    }

    [Fact]
    public async Task Pdf_report_is_produced()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-m");

        var response = await client.GetAsync($"/measures/export/pdf?ids={TestDatabase.ModuleId}&perimeterId={Perimeter}");
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        var pdf = await response.Content.ReadAsByteArrayAsync();
        // Every PDF file starts with the %PDF header.
        Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
        // Counts page objects: \b keeps out "/Type /Pages" tree nodes, since "s" follows "Page"
        // there. Latin-1 maps each byte to one character, so binary streams do not break the
        // search.
        var pages = System.Text.RegularExpressions.Regex.Matches(Encoding.Latin1.GetString(pdf), @"/Type\s*/Page\b").Count;
        Assert.True(pages >= 3, "cover, contents and the module's pages");
        // If QNEXT_PDF_OUT names a path, the report is also written there for inspection.
        var export = Environment.GetEnvironmentVariable("QNEXT_PDF_OUT");
        if (!string.IsNullOrEmpty(export)) await File.WriteAllBytesAsync(export, pdf);
    }
}
