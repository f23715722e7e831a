/*
 * Checks that the permission probe routes answer according to the user's security profile. It also
 * checks that the module edit lock, taken and released through the accesslevel routes, is held by
 * only one user at a time.
 */
using System.Net;
using System.Text.Json;

namespace Quasator.Next.Services.Tests;

[Collection(GrantedHostCollection.Name)]
public class SecurityRoutesTests
{
    private readonly GrantedHost _host;

    public SecurityRoutesTests(GrantedHost host) => _host = host;

    [Fact]
    public async Task Permission_probes_follow_the_security_profile()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-s");

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/security/createWorkproduct")).StatusCode);
        var denied = await client.GetAsync("/security/manageTraces");
        Assert.Equal(HttpStatusCode.Forbidden, denied.StatusCode);
        Assert.Contains("perform the \\u0022OG_0500_ETO_0045_ManageTraces\\u0022 operation", await denied.Content.ReadAsStringAsync());
        // A client without the auth cookie is refused with 401 before any permission check.
        Assert.Equal(HttpStatusCode.Unauthorized, (await _host.CreateClient().GetAsync("/security/createWorkproduct")).StatusCode);
    }

    [Fact]
    public async Task Module_edit_lock_is_held_by_one_user_at_a_time()
    {
        var alice = await SessionRoutesTests.LoginAsync(_host, "alice", "device-l");
        var bob = await SessionRoutesTests.LoginAsync(_host, "bob", "device-l");
        var module = $"?moduleId={TestDatabase.ModuleId}";

        // The first user takes the lock; the second is then refused with 404 and a body naming the
        // holder.
        Assert.Equal(HttpStatusCode.OK, (await alice.GetAsync("/accesslevel/tryGetExclusiveMode" + module)).StatusCode);
        var refused = await bob.GetAsync("/accesslevel/tryGetExclusiveMode" + module);
        Assert.Equal(HttpStatusCode.NotFound, refused.StatusCode);
        Assert.Contains("alice", await refused.Content.ReadAsStringAsync());

        var current = JsonDocument.Parse(await alice.GetStringAsync("/accesslevel/current")).RootElement;
        Assert.Equal("Write", current.GetProperty("accessLevels").GetProperty(TestDatabase.ModuleId.ToString()).GetString());

        // The refresh route reports that access levels were reloaded and how many modules they
        // cover.
        var refreshed = JsonDocument.Parse(await (await alice.PostAsync("/accesslevel/refresh", null)).Content.ReadAsStringAsync()).RootElement;
        Assert.True(refreshed.GetProperty("reloaded").GetBoolean());
        Assert.Equal(1, refreshed.GetProperty("moduleCount").GetInt32());

        // The holder must release before the other user can take the lock, and the final release
        // leaves the module free for later tests on the shared host.
        Assert.Equal(HttpStatusCode.OK, (await alice.GetAsync("/accesslevel/tryReleaseExclusiveMode" + module)).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await bob.GetAsync("/accesslevel/tryGetExclusiveMode" + module)).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await bob.GetAsync("/accesslevel/tryReleaseExclusiveMode" + module)).StatusCode);
    }
}
