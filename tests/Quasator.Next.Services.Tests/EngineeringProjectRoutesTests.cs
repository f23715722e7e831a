/*
 * Builds an engineering project through its routes and reads it back as a hierarchy. Folders are
 * the nodes, connections are their children, and perimeters form a separate list of module sets.
 * Deleting a folder removes what is under it, and deleting the project makes its hierarchy answer
 * 404. The second test covers validation: a perimeter may use only modules already in the project,
 * and a folder or a connection needs an existing parent (0 being the root) and an existing module.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace Quasator.Next.Services.Tests;

[Collection(GrantedHostCollection.Name)]
public class EngineeringProjectRoutesTests
{
    private readonly GrantedHost _host;

    public EngineeringProjectRoutesTests(GrantedHost host) => _host = host;

    /// <summary>
    /// The expected status is a parameter because the creation routes answer 201, not 200.
    /// </summary>
    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response, HttpStatusCode expected)
    {
        Assert.Equal(expected, response.StatusCode);
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    [Fact]
    public async Task Project_with_folder_connection_and_perimeter_reads_back_as_hierarchy()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-p");

        var project = await JsonAsync(await client.PostAsJsonAsync("/engineeringProject", new { name = "Rover", description = "Flight software" }), HttpStatusCode.Created);
        var projectId = project.GetProperty("id").GetInt32();
        var folder = await JsonAsync(await client.PostAsJsonAsync($"/engineeringProject/{projectId}/folder", new { parentId = 0, name = "Specifications", color = "#00f" }), HttpStatusCode.Created);
        var folderId = folder.GetProperty("id").GetInt32();
        // A connection refers to a real module and takes that module's name, which the hierarchy
        // shows as Requirements.
        var connection = await JsonAsync(await client.PostAsJsonAsync($"/engineeringProject/{projectId}/connection", new { parentId = folderId, realModuleId = TestDatabase.ModuleId }), HttpStatusCode.Created);
        // The perimeter is accepted because the connection just made brings ModuleId into the
        // project; the second test shows that a module with no connection is refused.
        var perimeter = await JsonAsync(await client.PostAsJsonAsync($"/engineeringProject/{projectId}/perimeter", new { name = "Release 1", moduleIds = new[] { TestDatabase.ModuleId } }), HttpStatusCode.Created);

        var hierarchy = await JsonAsync(await client.GetAsync($"/engineeringProject/{projectId}/hierarchy"), HttpStatusCode.OK);
        var root = Assert.Single(hierarchy.GetProperty("nodes").EnumerateArray());
        Assert.Equal("Specifications", root.GetProperty("name").GetString());
        var child = Assert.Single(root.GetProperty("children").EnumerateArray());
        Assert.Equal(connection.GetProperty("id").GetInt32(), child.GetProperty("id").GetInt32());
        Assert.Equal("Requirements", child.GetProperty("name").GetString());
        Assert.Equal(TestDatabase.ModuleId, Assert.Single(child.GetProperty("moduleIds").EnumerateArray()).GetInt32());
        var readPerimeter = Assert.Single(hierarchy.GetProperty("perimeters").EnumerateArray());
        Assert.Equal(perimeter.GetProperty("id").GetInt32(), readPerimeter.GetProperty("id").GetInt32());
        Assert.Equal(TestDatabase.ModuleId, Assert.Single(readPerimeter.GetProperty("moduleIds").EnumerateArray()).GetInt32());

        Assert.Contains((await JsonAsync(await client.GetAsync("/engineeringProject"), HttpStatusCode.OK)).EnumerateArray(), p => p.GetProperty("id").GetInt32() == projectId);
        // Deleting the folder answers 204 and removes its connection too, so the hierarchy
        // afterwards has no nodes.
        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"/engineeringProject/folder/{folderId}")).StatusCode);
        Assert.Empty((await JsonAsync(await client.GetAsync($"/engineeringProject/{projectId}/hierarchy"), HttpStatusCode.OK)).GetProperty("nodes").EnumerateArray());
        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"/engineeringProject/{projectId}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"/engineeringProject/{projectId}/hierarchy")).StatusCode);
    }

    [Fact]
    public async Task Perimeter_takes_only_modules_of_the_project_and_folders_only_parents_of_it()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "bob", "device-p");
        var projectId = (await JsonAsync(await client.PostAsJsonAsync("/engineeringProject", new { name = "Lander", description = "" }), HttpStatusCode.Created)).GetProperty("id").GetInt32();

        // The new project has no connections, so OtherModuleId is not part of it and the refusal
        // carries the code ModuleNotInProject.
        var refused = await JsonAsync(await client.PostAsJsonAsync($"/engineeringProject/{projectId}/perimeter", new { name = "All", moduleIds = new[] { TestDatabase.OtherModuleId } }), HttpStatusCode.BadRequest);
        Assert.Equal("ModuleNotInProject", refused.GetProperty("code").GetString());
        // Parent 999 is no folder of the project; the connection under the root still fails
        // because module 999 does not exist.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync($"/engineeringProject/{projectId}/folder", new { parentId = 999, name = "Lost", color = "" })).StatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync($"/engineeringProject/{projectId}/connection", new { parentId = 0, realModuleId = 999 })).StatusCode);
        // Listing projects needs a login, like the other routes.
        Assert.Equal(HttpStatusCode.Unauthorized, (await _host.CreateClient().GetAsync("/engineeringProject")).StatusCode);
    }
}
