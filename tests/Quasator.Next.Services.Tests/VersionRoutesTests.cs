/*
 * Checks the version routes for one workproduct as carol: saving two named versions, listing and
 * reading them, diffing them, and reverting to the first. It also checks the status codes of
 * malformed or out-of-scope requests. Changes between versions are written straight to the
 * database with TraceabilityData.Execute, so each version captures whatever the row holds at that
 * moment.
 */
using System.Net;
using System.Text.Json;
using static Quasator.Next.Services.Tests.TraceabilityData;

namespace Quasator.Next.Services.Tests;

[Collection(GrantedHostCollection.Name)]
public class VersionRoutesTests
{
    private readonly GrantedHost _host;

    public VersionRoutesTests(GrantedHost host)
    {
        _host = host;
    }

    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    [Fact]
    public async Task Element_versioned_twice_is_diffed_and_reverted()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "carol", "device-v");
        // Removing earlier versions and resetting the name restarts numbering at 1. The /1, diff
        // and revert calls below depend on that numbering.
        Execute($"DELETE FROM workproduct_versions WHERE workproduct_id = {NeedC}");
        Execute($"UPDATE workproducts SET name = 'Need C' WHERE id = {NeedC}");

        // The create route answers with a bare JSON true.
        Assert.True((await JsonAsync(await client.PostAsync($"/versions/{NeedC}?versionName=first", null))).GetBoolean());
        Execute($"UPDATE workproducts SET name = 'Need C, changed' WHERE id = {NeedC}");
        Assert.True((await JsonAsync(await client.PostAsync($"/versions/{NeedC}?versionName=second", null))).GetBoolean());

        var versions = await JsonAsync(await client.GetAsync($"/versions/{NeedC}"));
        Assert.Equal(new[] { "first", "second" }, versions.EnumerateArray().Select(v => v.GetProperty("name").GetString()));
        var first = await JsonAsync(await client.GetAsync($"/versions/{NeedC}/1"));
        Assert.Equal("Need C", first.GetProperty("workproduct").GetProperty("name").GetString());

        // Only the name changed, so a single scalar property is reported. Each inserted character
        // of ", changed" is wrapped in its own highlight span after the unchanged prefix Need C.
        var diff = await JsonAsync(await client.GetAsync($"/versions/{NeedC}/diff?versionA=1&versionB=2"));
        var updated = Assert.Single(diff.GetProperty("updatedScalarProperties").EnumerateArray());
        Assert.Equal("Name", updated.GetProperty("propertyName").GetString());
        Assert.Equal("Need C<span style=\"background-color:#c8e6c9;\">,</span><span style=\"background-color:#c8e6c9;\"> </span>"
            + "<span style=\"background-color:#c8e6c9;\">c</span><span style=\"background-color:#c8e6c9;\">h</span>"
            + "<span style=\"background-color:#c8e6c9;\">a</span><span style=\"background-color:#c8e6c9;\">n</span>"
            + "<span style=\"background-color:#c8e6c9;\">g</span><span style=\"background-color:#c8e6c9;\">e</span>"
            + "<span style=\"background-color:#c8e6c9;\">d</span>", updated.GetProperty("valueDiff").GetString());

        // Three versions are listed after the revert, which shows that the revert records a
        // version of its own.
        Assert.Equal(HttpStatusCode.OK, (await client.PutAsync($"/versions/{NeedC}/revert/1", null)).StatusCode);
        // Leaving out versionB diffs version 1 against the live workproduct.
        var current = await JsonAsync(await client.GetAsync($"/versions/{NeedC}/diff?versionA=1"));
        // Right after the revert the live workproduct, read with its properties and HTML description, is version 1.
        Assert.All(current.EnumerateObject(), list => Assert.Empty(list.Value.EnumerateArray()));
        Assert.Equal(3, (await JsonAsync(await client.GetAsync($"/versions/{NeedC}"))).GetArrayLength());

        // A missing version comes back as 500, with a message that names the version and the
        // workproduct.
        var missing = await client.GetAsync($"/versions/{NeedC}/diff?versionA=99&versionB=1");
        Assert.Equal(HttpStatusCode.InternalServerError, missing.StatusCode);
        Assert.Contains("The version 99 of the workproduct 2503 was not found.", await missing.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Version_requests_follow_their_rules()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "carol", "device-v2");

        // Test B has no versions, so the list answers 204 rather than an empty 200.
        Assert.Equal(HttpStatusCode.NoContent, (await client.GetAsync($"/versions/{TestB}")).StatusCode);
        // Id 0, two equal versions, and a diff with no versionA are each rejected with 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync("/versions/0")).StatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync($"/versions/{NeedA}/diff?versionA=2&versionB=2")).StatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync($"/versions/{NeedA}/diff")).StatusCode);
        // The module of another user's workproduct is not carol's: she can neither version nor list it.
        Assert.Equal(HttpStatusCode.InternalServerError, (await client.PostAsync("/versions/1001?versionName=x", null)).StatusCode);
        Assert.Equal(HttpStatusCode.InternalServerError, (await client.GetAsync("/versions/1001")).StatusCode);
    }
}
