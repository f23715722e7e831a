using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace Quasator.Next.Services.Tests;

[Collection(GrantedHostCollection.Name)]
public class TechnicalManagementRoutesTests
{
    private readonly GrantedHost _host;

    public TechnicalManagementRoutesTests(GrantedHost host)
    {
        _host = host;
        MeasureRoutesTests.Sql("DELETE FROM tm_attribute_definitions WHERE type_in_source = 'PROBLEM_REPORT'",
            "INSERT INTO tm_attribute_definitions (type_in_source, name, attribute_type, is_required) VALUES "
            + "('PROBLEM_REPORT', 'Severity', 'Integer', 1), ('PROBLEM_REPORT', 'Status', 'String', 0), ('PROBLEM_REPORT', 'Cost', 'Decimal', 0)");
    }

    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response, HttpStatusCode expected)
    {
        Assert.Equal(expected, response.StatusCode);
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    private static object Item(string name, int severity, string status, int id = 0) => new
    {
        id,
        name,
        description = "Found in review",
        typeInSource = "PROBLEM_REPORT",
        attributes = new object[]
        {
            new { name = "Severity", attributeType = "Integer", integerValue = severity },
            new { name = "Status", attributeType = "String", stringValue = status },
            new { name = "Cost", attributeType = "Decimal", decimalValue = 12.5m },
        }
    };

    private static JsonElement Attribute(JsonElement workproduct, string name)
        => workproduct.GetProperty("attributes").EnumerateArray().Single(a => a.GetProperty("name").GetString() == name);

    [Fact]
    public async Task Workproduct_created_batch_updated_and_read_with_its_attributes()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-tm");

        var created = await JsonAsync(await client.PostAsJsonAsync($"/technicalmanagement/modules/{TestDatabase.ModuleId}/workproducts?user=alice", Item("Crash on save", 3, "Open")), HttpStatusCode.OK);
        var batch = await JsonAsync(await client.PostAsJsonAsync($"/technicalmanagement/modules/{TestDatabase.ModuleId}/workproducts/batch?user=alice",
            new { items = new[] { Item("Slow start", 1, "Open") } }), HttpStatusCode.OK);
        int first = created.GetProperty("id").GetInt32(), second = batch[0].GetProperty("id").GetInt32();

        var updated = await JsonAsync(await client.PutAsJsonAsync("/technicalmanagement/workproducts/batch?user=alice",
            new { items = new[] { Item("Crash on save", 3, "Closed", first), Item("Slow start", 2, "Closed", second) } }), HttpStatusCode.OK);
        Assert.All(updated.EnumerateArray(), w => Assert.Equal("Closed", Attribute(w, "Status").GetProperty("stringValue").GetString()));

        var read = await JsonAsync(await client.GetAsync($"/technicalmanagement/modules/{TestDatabase.ModuleId}/workproducts/{second}"), HttpStatusCode.OK);
        Assert.Equal(2, Attribute(read, "Severity").GetProperty("integerValue").GetInt32());
        var cost = Attribute(read, "Cost");
        Assert.Equal("Decimal", cost.GetProperty("attributeType").GetString());
        Assert.Equal(12.5m, cost.GetProperty("decimalValue").GetDecimal());

        var types = await JsonAsync(await client.GetAsync($"/technicalmanagement/modules/{TestDatabase.ModuleId}/workproducts/types"), HttpStatusCode.OK);
        var problemReport = types.GetProperty("types").EnumerateArray().Single(t => t.GetProperty("typeInSource").GetString() == "Problem Report");
        Assert.Contains(problemReport.GetProperty("attributes").EnumerateArray(), a => a.GetProperty("name").GetString() == "Severity" && a.GetProperty("isRequired").GetBoolean());
    }

    [Fact]
    public async Task Unknown_attribute_refuses_the_whole_batch_and_other_modules_do_not_see_the_item()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "bob", "device-tm");
        var created = await JsonAsync(await client.PostAsJsonAsync($"/technicalmanagement/modules/{TestDatabase.ModuleId}/workproducts?user=bob", Item("Wrong unit", 2, "Open")), HttpStatusCode.OK);
        int id = created.GetProperty("id").GetInt32();

        var wrong = new { id, name = "Wrong unit", description = "", typeInSource = "PROBLEM_REPORT", attributes = new object[] { new { name = "Colour", attributeType = "String", stringValue = "red" } } };
        var refused = await JsonAsync(await client.PutAsJsonAsync("/technicalmanagement/workproducts/batch?user=bob",
            new { items = new[] { Item("Renamed", 2, "Closed", id), wrong } }), HttpStatusCode.BadRequest);
        Assert.Equal("UnknownAttribute", refused.GetProperty("code").GetString());
        var unchanged = await JsonAsync(await client.GetAsync($"/technicalmanagement/workproducts/{id}"), HttpStatusCode.OK);
        Assert.Equal("Wrong unit", unchanged.GetProperty("name").GetString());

        var missingRequired = new { name = "No severity", description = "", typeInSource = "PROBLEM_REPORT", attributes = Array.Empty<object>() };
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync($"/technicalmanagement/modules/{TestDatabase.ModuleId}/workproducts?user=bob", missingRequired)).StatusCode);
        var notInModule = await JsonAsync(await client.GetAsync($"/technicalmanagement/modules/{TestDatabase.OtherModuleId}/workproducts/{id}"), HttpStatusCode.NotFound);
        Assert.Equal("TM_NOT_FOUND_IN_MODULE", notInModule.GetProperty("code").GetString());
        Assert.Equal(HttpStatusCode.BadRequest, (await client.DeleteAsync($"/technicalmanagement/workproducts/{id}")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.DeleteAsync($"/technicalmanagement/modules/{TestDatabase.ModuleId}/workproducts/{id}?user=bob")).StatusCode);
    }

    [Fact]
    public async Task Workproduct_of_a_module_without_access_is_not_read_by_its_id()
    {
        MeasureRoutesTests.Sql("DELETE FROM tm_workproducts WHERE id = 9001",
            $"INSERT INTO tm_workproducts (id, module_id, name, description, type_in_source) VALUES (9001, {TestDatabase.OtherModuleId}, 'Design gap', 'Found in review', 'PROBLEM_REPORT')");
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-tm-hidden");

        var hidden = await JsonAsync(await client.GetAsync("/technicalmanagement/workproducts/9001"), HttpStatusCode.NotFound);
        Assert.Equal("NotFound", hidden.GetProperty("code").GetString());
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"/technicalmanagement/modules/{TestDatabase.OtherModuleId}/workproducts/9001")).StatusCode);
    }
}
