/*
 * Covers the session routes (login, validation, logout and discovery of the authentication method)
 * and the tool list against the shared GrantedHost. LoginAsync is the login helper the other route
 * test classes reuse. It posts the credentials and copies the auth cookie onto the client, so
 * later calls on that client run as that user and device.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace Quasator.Next.Services.Tests;

[Collection(GrantedHostCollection.Name)]
public class SessionRoutesTests
{
    private readonly GrantedHost _host;

    public SessionRoutesTests(GrantedHost host) => _host = host;

    /// <summary>
    /// Each call makes a fresh client, so sessions of different users or devices never share a
    /// cookie.
    /// </summary>
    internal static async Task<HttpClient> LoginAsync(GrantedHost host, string user, string device)
    {
        var client = host.CreateClient();
        var response = await client.PostAsJsonAsync("/session/login", new { username = user, password = TestDatabase.UserPassword, deviceId = device });
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        // Exactly one Set-Cookie header must start with auth=, or Single throws. Only the
        // name=value part before the first semicolon is sent back, without the cookie's
        // attributes.
        var cookie = response.Headers.GetValues("Set-Cookie").Single(c => c.StartsWith("auth="));
        client.DefaultRequestHeaders.Add("Cookie", cookie.Split(';')[0]);
        return client;
    }

    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response)
        => JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;

    [Fact]
    public async Task Login_validate_and_logout()
    {
        var client = await LoginAsync(_host, "alice", "device-a");

        var valid = await JsonAsync(await client.GetAsync("/session/validate"));
        Assert.True(valid.GetProperty("valid").GetBoolean());
        Assert.Equal("alice", valid.GetProperty("username").GetString());

        var logout = await client.PostAsync("/session/logout", null);
        Assert.Equal(HttpStatusCode.OK, logout.StatusCode);
        // Logout clears the session by sending the auth cookie with an empty value.
        Assert.Contains(logout.Headers.GetValues("Set-Cookie"), c => c.StartsWith("auth=;"));
    }

    [Fact]
    public async Task Login_with_a_wrong_password_is_refused()
    {
        var response = await _host.CreateClient().PostAsJsonAsync("/session/login", new { username = "bob", password = "wrong" });

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        Assert.Equal("Invalid user or Password", (await JsonAsync(response)).GetProperty("msg").GetString());
    }

    [Fact]
    public async Task Validate_without_a_token_is_not_valid()
    {
        // The response status is not checked here; only the valid flag in the body is asserted.
        var valid = await JsonAsync(await _host.CreateClient().GetAsync("/session/validate"));

        Assert.False(valid.GetProperty("valid").GetBoolean());
    }

    [Fact]
    public async Task Anonymous_caller_is_offered_password_login_and_refused_windows_login()
    {
        var client = _host.CreateClient();

        var method = await JsonAsync(await client.GetAsync("/session/auth-method"));
        Assert.Equal("jwt", method.GetProperty("currentMethod").GetString());
        Assert.Equal("Login required", method.GetProperty("msg").GetString());

        var windows = await client.GetAsync("/session/windowsAuthentication");
        Assert.Equal(HttpStatusCode.Unauthorized, windows.StatusCode);
        // The 401 challenge must list Negotiate before NTLM, because the assertion compares the
        // schemes in order.
        Assert.Equal(new[] { "Negotiate", "NTLM" }, windows.Headers.WwwAuthenticate.Select(h => h.Scheme));

        // For an anonymous caller the debug route answers 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/session/auth-debug")).StatusCode);
        Assert.Equal("ok", await client.GetStringAsync("/session/test"));
    }

    [Fact]
    public async Task Tools_lists_the_tools_switched_on()
    {
        var tools = await _host.CreateClient().GetFromJsonAsync<string[]>("/tools/getTools");

        // Order() sorts the names, so the assertion does not depend on the order in which the
        // service lists the tools.
        Assert.Equal(new[] { "Quality", "Search" }, tools!.Order());
    }
}
