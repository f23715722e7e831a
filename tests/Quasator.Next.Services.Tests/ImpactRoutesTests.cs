/*
 * Exercises the impact routes over HTTP against two traces set up in the constructor, logging in
 * through SessionRoutesTests.LoginAsync for each user. Each assertion reads one JSON field of a
 * route's answer through JsonAsync.
 */
using System.Net;
using System.Text.Json;
using static Quasator.Next.Services.Tests.TraceabilityData;

namespace Quasator.Next.Services.Tests;

[Collection(GrantedHostCollection.Name)]
public class ImpactRoutesTests
{
    private readonly GrantedHost _host;

    /// <summary>
    /// xUnit builds a new instance for each test, so the traces are set again before every test.
    /// </summary>
    public ImpactRoutesTests(GrantedHost host)
    {
        _host = host;
        // Need B refines Need A, which Test A verifies: a change of Need B reaches Need A, then Test A.
        SetTraces((NeedB, NeedsModule, NeedA, NeedsModule, 901, "Refines"), (NeedA, NeedsModule, TestA, TestsModule, 902, "Verifies"));
    }

    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response)
    {
        // Checking the status first makes an error response fail here rather than as a JSON parse
        // error.
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    [Fact]
    public async Task Impact_of_changing_an_element_reaches_what_its_traces_reach()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "carol", "device-i");

        var element = await JsonAsync(await client.GetAsync($"/impact/element/{NeedA}"));
        Assert.Equal(1, element.GetProperty("incomingTraces").GetInt32());
        Assert.Equal(1, element.GetProperty("outgoingTraces").GetInt32());
        // NeedB is reached through the incoming Refines trace and TestA through the outgoing
        // Verifies trace, listed in that order.
        Assert.Equal(new[] { NeedB, TestA }, element.GetProperty("connectedWorkproductIds").EnumerateArray().Select(e => e.GetInt32()));
        Assert.Equal(new[] { "carol", "dave", "erin" }, element.GetProperty("users").EnumerateArray().Select(e => e.GetString()));

        var document = await JsonAsync(await client.GetAsync($"/impact/document/{NeedsModule}"));
        // From the needs module only the tests module is reached, while the project answer lists
        // both modules.
        Assert.Equal(new[] { TestsModule }, document.GetProperty("connectedDocumentIds").EnumerateArray().Select(e => e.GetInt32()));
        var project = await JsonAsync(await client.GetAsync($"/impact/project/{Project}"));
        Assert.Equal(new[] { NeedsModule, TestsModule }, project.GetProperty("connectedDocumentIds").EnumerateArray().Select(e => e.GetInt32()));
    }

    [Fact]
    public async Task Impact_is_refused_for_what_the_user_may_not_see_or_do()
    {
        var carol = await SessionRoutesTests.LoginAsync(_host, "carol", "device-i2");
        var missing = await carol.GetAsync("/impact/element/99999");
        // An unknown element is answered with status 500 and a "was not found" message, not with
        // 404.
        Assert.Equal(HttpStatusCode.InternalServerError, missing.StatusCode);
        Assert.Contains("was not found", await missing.Content.ReadAsStringAsync());
        Assert.Equal(HttpStatusCode.InternalServerError, (await carol.GetAsync($"/impact/document/{TestDatabase.ModuleId}")).StatusCode);

        var alice = await SessionRoutesTests.LoginAsync(_host, "alice", "device-i3");
        // Alice is refused with 403 for the same element carol could read.
        Assert.Equal(HttpStatusCode.Forbidden, (await alice.GetAsync($"/impact/element/{NeedA}")).StatusCode);
    }
}
