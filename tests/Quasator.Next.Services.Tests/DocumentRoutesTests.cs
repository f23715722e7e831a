/*
 * Exercises document routes of the hosted service through a client logged in with
 * SessionRoutesTests.LoginAsync. The routes are the connection listings, filtered to what the user
 * may see, the engine refresh, and boolean properties with history. The tests share GrantedHost
 * through the collection, so data one writes is visible to the others; each logs in with its own
 * device name.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace Quasator.Next.Services.Tests;

[Collection(GrantedHostCollection.Name)]
public class DocumentRoutesTests
{
    private readonly GrantedHost _host;

    public DocumentRoutesTests(GrantedHost host) => _host = host;

    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        // The status is asserted first, so a failing route reports its status instead of a JSON
        // parse error.
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    [Fact]
    public async Task Connections_show_only_the_modules_the_user_may_see()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-c");

        var all = await JsonAsync(await client.GetAsync("/connection"));
        var project = Assert.Single(all.EnumerateArray());
        Assert.Equal("Project", project.GetProperty("name").GetString());
        Assert.Equal("Requirements", Assert.Single(project.GetProperty("moduleDtos").EnumerateArray()).GetProperty("name").GetString());

        // Connection 1 shows only the module the user may see; connection 2 answers 404 for this
        // user, the same as an id that does not exist.
        var one = await JsonAsync(await client.GetAsync("/connection/1"));
        Assert.Equal(TestDatabase.ModuleId, Assert.Single(one.GetProperty("modulesIds").EnumerateArray()).GetInt32());
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/connection/2")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/connection/99")).StatusCode);

        // The lookup by module answers both connection ids, including the one the user cannot
        // open.
        var byModule = await JsonAsync(await client.GetAsync($"/connection/by-module/{TestDatabase.OtherModuleId}"));
        Assert.Equal(new[] { 1, 2 }, byModule.EnumerateArray().Select(e => e.GetInt32()));

        // Duplicate ids give a single entry, and its module list is empty, as none of its modules
        // is visible; an empty id list is a bad request.
        var byIds = await JsonAsync(await client.PostAsJsonAsync("/connection/by-ids", new[] { 2, 2 }));
        Assert.Empty(Assert.Single(byIds.EnumerateArray()).GetProperty("moduleDtos").EnumerateArray());
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync("/connection/by-ids", Array.Empty<int>())).StatusCode);
    }

    [Fact]
    public async Task Engine_is_refreshed()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-e");

        Assert.True((await JsonAsync(await client.PostAsync("/engine/refresh", null))).GetBoolean());
        // A fresh client that has not logged in gets 401.
        Assert.Equal(HttpStatusCode.Unauthorized, (await _host.CreateClient().PostAsync("/engine/refresh", null)).StatusCode);
    }

    [Fact]
    public async Task Boolean_property_is_set_with_its_history_and_read()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "bob", "device-r");

        var set = await JsonAsync(await client.PostAsync("/property/setBooleanProperty?artifactId=101&propertyName=Reviewed&propertyValue=true&saveHistoryChanges=true&rationale=checked", null));
        Assert.Equal("True", set.GetProperty("value").GetString());
        // The history text puts the user, the change and the rationale on separate lines.
        Assert.Contains("User: bob\nProperty: Reviewed -> True\nRationale: checked", set.GetProperty("history").GetString());

        var read = await JsonAsync(await client.GetAsync("/property/getProperty?artifactId=101&propertyName=Reviewed"));
        Assert.Equal("True", read.GetProperty("value").GetString());
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/property/getProperty?artifactId=101&propertyName=Approved")).StatusCode);
        // An unknown property and an artifactId of 0 both answer 404 rather than an empty value.
        Assert.Equal(HttpStatusCode.NotFound, (await client.PostAsync("/property/setBooleanProperty?artifactId=0&propertyName=Reviewed&propertyValue=true", null)).StatusCode);
    }
}
