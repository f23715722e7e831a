/*
 * Drives the trace routes as carol against the Needs and Tests modules seeded by TraceabilityData.
 * Traces are added, listed in full, lite and paged forms, read, deleted, refused by their rules,
 * and searched for orphans and impact. The constructor clears the project's traces through
 * SetTraces, so each test starts with no traceability modules. LoginAsync opens the session and
 * then adds the Verifies and Refines trace types to that session's engine, because trace creation
 * looks a type up by name there. Responses go through JsonAsync, which requires 200 before
 * parsing.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Infrastructure.Utils;
using static Quasator.Next.Services.Tests.TraceabilityData;

namespace Quasator.Next.Services.Tests;

[Collection(GrantedHostCollection.Name)]
public class TraceRoutesTests
{
    private readonly GrantedHost _host;

    public TraceRoutesTests(GrantedHost host)
    {
        _host = host;
        // With no arguments SetTraces only deletes, which leaves the traceability project empty
        // for the test.
        SetTraces();
    }

    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    /// <summary>
    /// Reads the id of each element in order, so a comparison with an expected array also checks
    /// the ordering.
    /// </summary>
    private static int[] Ids(JsonElement list) => list.EnumerateArray().Select(e => e.GetProperty("id").GetInt32()).ToArray();

    /// <summary>
    /// carol signed in (her first request opens her session), her session's engine knowing the trace types Verifies and Refines (the engine built in
    /// memory holds only the root of the trace types).
    /// </summary>
    private async Task<HttpClient> LoginAsync(string device)
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "carol", device);
        // The project listing is requested first because the first request opens the session, and
        // the cache entry read next exists only after that. Only the Verification project is
        // visible to carol.
        Assert.Equal("Verification", Assert.Single((await JsonAsync(await client.GetAsync("/trace/traceProjects"))).EnumerateArray()).GetProperty("name").GetString());
        // The cache is keyed by user and normalized device id, so DeviceId.Normalize must be
        // applied to the raw device to find the entry. The null-forgiving operator relies on the
        // request above having created the entry.
        var engine = _host.Services.GetRequiredService<SesNextSessionCache>().Get("carol", DeviceId.Normalize(device))!.DataStore.Engine;
        // The filter skips types already present, so a second login on the same session does not
        // add a type twice. Each type is added under the engine's traceability type.
        foreach (var type in new[] { "Verifies", "Refines" }.Where(t => !engine.Semantics.Values.Any(s => s.Name == t)))
            engine.AddSemanticItem(type, engine.Semantics_TraceabilityType);
        return client;
    }

    /// <summary>
    /// Builds one element of the /trace/add body. The rationale is optional and is sent as null
    /// when left out.
    /// </summary>
    private static object Trace(int source, int sourceModule, int target, int targetModule, string type, string? rationale = null)
        => new { source = new { id = source, moduleId = sourceModule }, target = new { id = target, moduleId = targetModule }, subType = type, rationale };

    [Fact]
    public async Task Trace_is_added_listed_full_lite_paged_and_deleted()
    {
        var client = await LoginAsync("device-t");
        // The trace types come back in the order LoginAsync added them.
        Assert.Equal(new[] { "Verifies", "Refines" }, (await JsonAsync(await client.GetAsync("/trace/traceTypes"))).EnumerateArray().Select(t => t.GetProperty("name").GetString()));

        var added = await JsonAsync(await client.PostAsJsonAsync($"/trace/add?traceabilityProjectId={Project}",
            new[] { Trace(NeedA, NeedsModule, TestA, TestsModule, "Verifies", "covers"), Trace(NeedB, NeedsModule, TestB, TestsModule, "Verifies") }));
        Assert.Equal(2, added.GetProperty("countTracesCreated").GetInt32());
        // Two traces between the same pair of modules create a single traceability module in the
        // project.
        var module = Assert.Single((await JsonAsync(await client.GetAsync($"/trace/traceModulesByProject?projectId={Project}"))).EnumerateArray());
        var moduleId = module.GetProperty("id").GetInt32();

        // With two traces and pageSize 1, the total-pages header reads 2 and the first page holds
        // the trace from Need A to Test A with its rationale.
        var page = await client.GetAsync($"/trace/tracesByTraceModuleId?traceModuleId={moduleId}&pageSize=1");
        Assert.Equal("2", page.Headers.GetValues("X-Pagination-TotalPages").Single());
        var first = Assert.Single((await JsonAsync(page)).GetProperty("items").EnumerateArray());
        Assert.Equal("Need A", first.GetProperty("source").GetProperty("name").GetString());
        Assert.Equal("Test A", first.GetProperty("target").GetProperty("name").GetString());
        Assert.Equal("covers", first.GetProperty("rationale").GetString());

        // Page 2 of size 1 on the lite route holds the second trace, whose source is NeedB. The
        // target document id is the Tests module.
        var lite = await JsonAsync(await client.GetAsync($"/trace/traces/module/{moduleId}?pageNumber=2&pageSize=1"));
        Assert.Equal(NeedB, Assert.Single(lite.GetProperty("items").EnumerateArray()).GetProperty("sourceId").GetInt32());
        Assert.Equal(TestsModule, lite.GetProperty("targetDocumentId").GetInt32());

        var traceId = first.GetProperty("id").GetInt32();
        // The full read needs both module ids to resolve the source and target workproducts.
        var full = await JsonAsync(await client.GetAsync($"/trace/traces/{traceId}?sourceModuleId={NeedsModule}&targetModuleId={TestsModule}"));
        Assert.Equal("Need A", full.GetProperty("sourceWorkproduct").GetProperty("name").GetString());
        Assert.Equal(new[] { traceId }, Ids((await JsonAsync(await client.GetAsync($"/trace/tracesByWorkproductId?workproductId={TestA}"))).GetProperty("items")));

        // HttpClient.DeleteAsync takes no body, so the list of trace ids is sent in a hand-built
        // DELETE request.
        var delete = new HttpRequestMessage(HttpMethod.Delete, "/trace/delete") { Content = JsonContent.Create(new[] { traceId }) };
        Assert.True((await JsonAsync(await client.SendAsync(delete))).GetProperty("success").GetBoolean());
        // After one of the two traces is deleted, the module's total count drops to 1.
        Assert.Equal(1, (await JsonAsync(await client.GetAsync($"/trace/tracesByTraceModuleId?traceModuleId={moduleId}"))).GetProperty("totalCount").GetInt32());
    }

    [Fact]
    public async Task Traces_are_refused_by_their_rules()
    {
        var client = await LoginAsync("device-t2");
        var trace = new[] { Trace(NeedA, NeedsModule, TestA, TestsModule, "Verifies") };

        // Each refusal has its own status. An unknown type name gives 404 and names the type, an
        // unknown project gives 400, and a target (1001) in a module carol holds no role on gives
        // 404.
        var unknownType = await client.PostAsJsonAsync($"/trace/add?traceabilityProjectId={Project}", new[] { Trace(NeedA, NeedsModule, TestA, TestsModule, "Mentions") });
        Assert.Equal(HttpStatusCode.NotFound, unknownType.StatusCode);
        Assert.Contains("Semantic item not found for trace type: Mentions", await unknownType.Content.ReadAsStringAsync());
        var noProject = await client.PostAsJsonAsync("/trace/add?traceabilityProjectId=99", trace);
        Assert.Equal(HttpStatusCode.BadRequest, noProject.StatusCode);
        Assert.Contains("The traceability project with ID 99 was not found.", await noProject.Content.ReadAsStringAsync());
        var hidden = await client.PostAsJsonAsync($"/trace/add?traceabilityProjectId={Project}", new[] { Trace(NeedA, NeedsModule, 1001, TestDatabase.ModuleId, "Verifies") });
        Assert.Equal(HttpStatusCode.NotFound, hidden.StatusCode);

        await JsonAsync(await client.PostAsJsonAsync($"/trace/add?traceabilityProjectId={Project}", trace));
        // Adding the same trace again still answers 200, and the duplicate is reported in logInfo
        // rather than as an error.
        var again = await JsonAsync(await client.PostAsJsonAsync($"/trace/add?traceabilityProjectId={Project}", trace));
        Assert.Contains("already exists as Verifies", again.GetProperty("logInfo").GetString());

        var none = new HttpRequestMessage(HttpMethod.Delete, "/trace/delete") { Content = JsonContent.Create(new[] { 999999 }) };
        Assert.Equal(HttpStatusCode.NotFound, (await client.SendAsync(none)).StatusCode);
        // A page size of 101 is refused with 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync("/trace/tracesByWorkproductId?workproductId=1&pageSize=101")).StatusCode);
        var alice = await SessionRoutesTests.LoginAsync(_host, "alice", "device-t3");
        // alice is signed in, but this orphan query is forbidden for her rather than unauthorized.
        Assert.Equal(HttpStatusCode.Forbidden, (await alice.GetAsync($"/trace/orphansByModule?moduleId={TestDatabase.ModuleId}&canTracePropertyName=CanTrace")).StatusCode);
    }

    [Fact]
    public async Task Orphans_and_impact_of_a_module()
    {
        var client = await LoginAsync("device-t4");
        // Seeds Need B refines Need A inside Needs, and Need A verifies Test A across the two
        // modules. The type codes 901 and 902 are the values the traceTypes filter below uses.
        SetTraces((NeedB, NeedsModule, NeedA, NeedsModule, 901, "Refines"), (NeedA, NeedsModule, TestA, TestsModule, 902, "Verifies"));
        string Query(int module) => $"?moduleId={module}&canTracePropertyName=CanTrace";

        // Only Need C has no trace in either direction, because Need A and Need B each appear in a
        // trace.
        Assert.Equal(new[] { NeedC }, Ids(await JsonAsync(await client.GetAsync("/trace/orphansByModule" + Query(NeedsModule)))));
        // Need B and Need C have no incoming trace, while Need A is the target of the Refines
        // trace.
        Assert.Equal(new[] { NeedB, NeedC }, Ids(await JsonAsync(await client.GetAsync("/trace/incomingOrphansByModule" + Query(NeedsModule)))));
        // Limiting to type 902 (Verifies) ignores the Refines trace, so Need A also counts as
        // having no incoming trace.
        Assert.Equal(new[] { NeedA, NeedB, NeedC }, Ids(await JsonAsync(await client.GetAsync("/trace/incomingOrphansByModule" + Query(NeedsModule) + "&traceTypes=902"))));
        // In Tests only Test A is reported. Test B has CanTrace false, so it is not listed.
        Assert.Equal(new[] { TestA }, Ids(await JsonAsync(await client.GetAsync("/trace/outgoingOrphansByModule" + Query(TestsModule)))));
        // Only Needs has an orphan (Need C). In Tests, Test A is traced and Test B is not
        // traceable.
        var all = Assert.Single((await JsonAsync(await client.GetAsync("/trace/orphans?canTracePropertyName=CanTrace"))).EnumerateArray());
        Assert.Equal(NeedsModule, all.GetProperty("moduleId").GetInt32());
        // carol holds no role on the shared test module, so the query for it answers 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/trace/orphansByModule" + Query(TestDatabase.ModuleId))).StatusCode);

        // Impact from Need B follows its Refines trace to Need A and then Need A's Verifies trace,
        // so the tree is two levels deep and names the trace type in via.
        var impact = await JsonAsync(await client.GetAsync($"/trace/impact?workproductId={NeedB}"));
        var reached = Assert.Single(impact.GetProperty("children").EnumerateArray());
        Assert.Equal(NeedA, reached.GetProperty("id").GetInt32());
        Assert.Equal("Verifies", Assert.Single(reached.GetProperty("children").EnumerateArray()).GetProperty("via").GetString());
        // Only Need B, the start of the chain from Need B through Need A to Test A, is listed.
        Assert.Equal(new[] { NeedB }, Ids(await JsonAsync(await client.GetAsync("/trace/globalImpact"))));
    }
}
