using System.Collections.Concurrent;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR;
using Microsoft.AspNetCore.SignalR.Client;

namespace Quasator.Next.Services.Tests;

[Collection(GrantedHostCollection.Name)]
public class WorkproductRoutesTests
{
    private readonly GrantedHost _host;

    public WorkproductRoutesTests(GrantedHost host) => _host = host;

    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    private static string[] Names(JsonElement array, string property = "name")
        => array.EnumerateArray().Select(e => e.GetProperty(property).GetString()!).ToArray();

    [Fact]
    public async Task Modules_are_listed_and_read_with_their_groups_definitions_and_snapshot()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-m");

        Assert.Equal(new[] { "Requirements" }, Names(await JsonAsync(await client.GetAsync("/document/getAllModules"))));
        Assert.Equal(new[] { "Requirements" }, Names(await JsonAsync(await client.GetAsync($"/document/getModulesByIds?ids={TestDatabase.ModuleId}&ids={TestDatabase.OtherModuleId}"))));
        Assert.Empty((await JsonAsync(await client.GetAsync("/document/getModulesByName?name=Des"))).EnumerateArray());
        Assert.Equal(new[] { "REQ-1" }, Names(await JsonAsync(await client.GetAsync($"/document/getWorkproductsByCodes?codes={WorkproductData.Req1}&codes={WorkproductData.Des1}"))));

        var groups = await JsonAsync(await client.GetAsync($"/document/{TestDatabase.ModuleId}/groupedProperties"));
        Assert.Equal(new[] { "Connector Properties", "Properties From Glossary" }, Names(groups, "groupName"));
        Assert.Equal(new[] { "Status", "Diagram" }, groups[1].GetProperty("properties").EnumerateArray().Select(p => p.GetString()));
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"/document/{TestDatabase.OtherModuleId}/groupedProperties")).StatusCode);

        var glossary = await JsonAsync(await client.GetAsync($"/document/{TestDatabase.ModuleId}/glossaryAttributes"));
        Assert.Equal("Approved", glossary[0].GetProperty("enumValuesProcessed").GetProperty("1").GetString());
        Assert.Equal("Priority", Assert.Single((await JsonAsync(await client.GetAsync($"/document/{TestDatabase.ModuleId}/connectorDefinitionAttributes"))).EnumerateArray()).GetProperty("attributeName").GetString());

        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"/document/snapshotById?wpId={WorkproductData.Req2}")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.PutAsync($"/workproducts/{WorkproductData.Req2}/snapshot", new ByteArrayContent(WorkproductData.Png))).StatusCode);
        var snapshot = await client.GetAsync($"/document/snapshotById?wpId={WorkproductData.Req2}");
        Assert.Equal("image/png", snapshot.Content.Headers.ContentType!.MediaType);
        Assert.Equal(WorkproductData.Png, await snapshot.Content.ReadAsByteArrayAsync());
        Assert.Equal(WorkproductData.Png, await client.GetByteArrayAsync($"/workproducts/{WorkproductData.Req2}/snapshot"));
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PutAsync($"/workproducts/{WorkproductData.Req2}/snapshot", new ByteArrayContent(Array.Empty<byte>()))).StatusCode);
    }

    [Fact]
    public async Task Workproducts_are_read_with_source_values_parsed_and_images_kept_apart()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-w");

        Assert.Equal(new[] { "REQ-1", "REQ-2" }, Names(await JsonAsync(await client.GetAsync($"/workproducts/module/{TestDatabase.ModuleId}"))));
        var filtered = await JsonAsync(await client.PostAsJsonAsync($"/workproducts/module/{TestDatabase.ModuleId}", new { properties = new[] { " priority", "Priority", "" } }));
        var priority = Assert.Single(filtered[0].GetProperty("metas").EnumerateArray());
        Assert.Equal("High\r\nUrgent", priority.GetProperty("value").GetString());
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync("/workproducts/module/0", new { })).StatusCode);

        var byIds = await JsonAsync(await client.PostAsJsonAsync("/workproducts/ids", new[] { WorkproductData.Req1, WorkproductData.Des1 }));
        var diagram = Assert.Single(byIds.EnumerateArray()).GetProperty("metas").EnumerateArray().Single(m => m.GetProperty("tag").GetString() == "Diagram");
        Assert.Equal("", diagram.GetProperty("value").GetString());

        var full = await JsonAsync(await client.GetAsync($"/workproducts/{WorkproductData.Req1}"));
        Assert.Equal("<p>The system shall <b>log</b>.</p>", full.GetProperty("workproduct").GetProperty("descriptionHtml").GetString());
        Assert.Equal(new[] { "Priority", "Status", "Diagram" }, full.GetProperty("groupedProperties")[0].GetProperty("properties").EnumerateArray().Select(p => p.GetString()));
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"/workproducts/{WorkproductData.Des1}")).StatusCode);

        var image = await client.GetAsync($"/workproducts/{WorkproductData.Req1}/property-image?propertyTag=Diagram");
        Assert.Equal("image/png", image.Content.Headers.ContentType!.MediaType);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"/workproducts/{WorkproductData.Req1}/property-image?propertyTag=Status")).StatusCode);

        var descriptions = await JsonAsync(await client.GetAsync($"/workproducts/descriptions?moduleId={TestDatabase.ModuleId}&ids={WorkproductData.Req2}&ids={WorkproductData.Req2}&ids=0"));
        Assert.Equal("<p>Logs are kept.</p>", descriptions.GetProperty(WorkproductData.Req2.ToString()).GetString());
        var tooMany = string.Join("&", Enumerable.Repeat($"ids={WorkproductData.Req1}", 101));
        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync($"/workproducts/descriptions?moduleId={TestDatabase.ModuleId}&{tooMany}")).StatusCode);
    }

    [Fact]
    public async Task Workproduct_created_patched_and_deleted_is_pushed_to_the_module_view()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-h");
        var events = new BlockingCollection<JsonElement>();
        HubConnection Hub(HttpClient from) => new HubConnectionBuilder()
            .WithUrl("http://localhost/hubs/notifications", options =>
            {
                options.Transports = HttpTransportType.LongPolling;
                options.HttpMessageHandlerFactory = _ => _host.CreateHandler();
                foreach (var header in from.DefaultRequestHeaders)
                    options.Headers[header.Key] = string.Join("; ", header.Value);
            })
            .Build();
        await using var anonymous = Hub(_host.CreateClient());
        await Assert.ThrowsAsync<HttpRequestException>(() => anonymous.StartAsync());
        await using var hub = Hub(client);
        hub.On<JsonElement>("OnDataChanged", e => events.Add(e));
        await hub.StartAsync();
        await hub.InvokeAsync("JoinView", $"DocumentsView_{TestDatabase.ModuleId}");

        var created = await JsonAsync(await client.PostAsJsonAsync("/workproducts", new
        {
            name = "REQ-3",
            description = "<p>Alarms &amp; alerts</p>",
            rootArtifactId = TestDatabase.ModuleId,
            parentId = WorkproductData.Req1,
            artifactType = "Requirement",
            properties = new[] { new { tag = "Status", value = "Draft", valueType = "String", isMetaproperty = true } }
        }));
        var id = created.GetProperty("id").GetInt32();
        Assert.Equal("Alarms & alerts", created.GetProperty("description").GetString());

        var patched = await JsonAsync(await client.PatchAsJsonAsync($"/workproducts/{id}", new
        {
            propertyOperations = new[] { new { op = "UpdateTagOrCreate", tag = "Status", value = "Approved", valueType = "String", isMetaproperty = true } }
        }));
        Assert.Equal("Approved", Assert.Single(patched.GetProperty("metas").EnumerateArray()).GetProperty("value").GetString());
        var described = await JsonAsync(await client.PutAsJsonAsync($"/workproducts/{id}/description", new { description = "<p>Alarms</p>" }));
        Assert.Equal("Alarms", described.GetProperty("description").GetString());
        Assert.Equal("REQ-3", (await JsonAsync(await client.DeleteAsync($"/workproducts/{id}"))).GetProperty("name").GetString());
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"/workproducts/{id}")).StatusCode);

        var received = new List<JsonElement>();
        for (var i = 0; i < 4; i++)
        {
            Assert.True(events.TryTake(out var e, TimeSpan.FromSeconds(10)));
            received.Add(e);
        }
        Assert.Equal(new[] { "Created", "Updated", "Updated", "Deleted" }, received.Select(e => e.GetProperty("action").GetString()));
        Assert.All(received, e => Assert.Equal(id, e.GetProperty("workproductId").GetInt32()));
        Assert.Equal("Property", received[1].GetProperty("changedField").GetString());
        Assert.Equal("Status", received[1].GetProperty("propertyTag").GetString());
        Assert.Equal("alice", received[1].GetProperty("changedBy").GetString());
        Assert.Equal("Description", received[2].GetProperty("changedField").GetString());
    }

    [Fact]
    public async Task Module_view_is_joined_only_with_access_to_the_module()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-v");
        await using var hub = new HubConnectionBuilder()
            .WithUrl("http://localhost/hubs/notifications", options =>
            {
                options.Transports = HttpTransportType.LongPolling;
                options.HttpMessageHandlerFactory = _ => _host.CreateHandler();
                foreach (var header in client.DefaultRequestHeaders)
                    options.Headers[header.Key] = string.Join("; ", header.Value);
            })
            .Build();
        await hub.StartAsync();

        var refused = await Assert.ThrowsAsync<HubException>(() => hub.InvokeAsync("JoinView", $"DocumentsView_{TestDatabase.OtherModuleId}"));
        Assert.Contains($"Module {TestDatabase.OtherModuleId}", refused.Message);
        await hub.InvokeAsync("JoinView", $"DocumentsView_{TestDatabase.ModuleId}");
    }

    [Fact]
    public async Task Writes_are_refused_for_missing_workproducts_and_modules_without_write_access()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "bob", "device-x");

        var missing = await client.PatchAsJsonAsync("/workproducts/99999", new { name = "x" });
        Assert.Equal(HttpStatusCode.BadRequest, missing.StatusCode);
        Assert.Equal("NotFound", (await JsonAsync(new HttpResponseMessage(HttpStatusCode.OK) { Content = missing.Content })).GetProperty("code").GetString());

        var denied = await client.PostAsJsonAsync("/workproducts", new { name = "DES-2", description = "", rootArtifactId = TestDatabase.OtherModuleId });
        Assert.Equal(HttpStatusCode.BadRequest, denied.StatusCode);
        Assert.Contains("AccessDenied", await denied.Content.ReadAsStringAsync());
        Assert.Equal(HttpStatusCode.NotFound, (await client.DeleteAsync($"/workproducts/{WorkproductData.Des1}")).StatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync("/workproducts", new { name = "REQ-4", description = "", rootArtifactId = TestDatabase.ModuleId, parentId = WorkproductData.Des1 })).StatusCode);
    }

    [Fact]
    public async Task Traceability_grammaticals_are_listed()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "bob", "device-g");

        Assert.Equal(new[] { "refines", "satisfies" }, Names(await JsonAsync(await client.GetAsync("/grammatical/get/traceability"))));
        Assert.Equal(HttpStatusCode.Unauthorized, (await _host.CreateClient().GetAsync("/grammatical/get/traceability")).StatusCode);
    }
}
