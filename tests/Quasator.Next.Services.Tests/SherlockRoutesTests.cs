/*
 * Drives the assistant routes under /sherlock end to end: chats, asking, notebooks and their
 * sharing, function runs saved as actions, and plug-in functions reached through messages such as
 * CreateRequirement, GetTraces or CalculateQuality. Most tests first reset llm_configurations
 * directly in the MySQL test database to one active configuration, then log in with a device id of
 * their own so that each gets a separate session. Execute covers database state the routes do not
 * expose. Traces are seeded through TraceabilityData.SetTraces and cleared again by the test that
 * sets them.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using MySqlConnector;

namespace Quasator.Next.Services.Tests;

/// <summary>
/// The assistant's chats, notebooks and actions over the LLM stand-in, with an active configuration that
/// offers the functions "Summarize" (which needs the model) and "GetWorkproduct" (the document plug-in's).
/// </summary>
[Collection(GrantedHostCollection.Name)]
public class SherlockRoutesTests
{
    private readonly GrantedHost _host;

    public SherlockRoutesTests(GrantedHost host) => _host = host;

    /// <summary>
    /// The body is read before the status check, so a mismatch also reports the body text. An empty
    /// body, as from a 204, yields a default JsonElement instead of a parse error.
    /// </summary>
    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response, HttpStatusCode status = HttpStatusCode.OK)
    {
        var text = await response.Content.ReadAsStringAsync();
        Assert.True(status == response.StatusCode, $"{response.StatusCode}: {text}");
        return text.Length == 0 ? default : JsonDocument.Parse(text).RootElement;
    }

    private static void Execute(string sql)
    {
        // Each statement opens its own connection from the TestDatabase settings and disposes it
        // at once.
        using var connection = new MySqlConnection($"Server={TestDatabase.Server};Database={TestDatabase.Name};User={TestDatabase.User};Password={TestDatabase.Password}");
        connection.Open();
        using var command = new MySqlCommand(sql, connection);
        command.ExecuteNonQuery();
    }

    private async Task<HttpClient> LoginWithActiveConfigurationAsync(string user, string device)
    {
        // Deleting first leaves exactly one active configuration, whatever earlier tests inserted.
        Execute("DELETE FROM llm_configurations");
        // SerializedSESFunctions holds the offered functions as a JSON object keyed by function
        // name.
        Execute("INSERT INTO llm_configurations (Name, IsActive, MainModelName, SerializedSESFunctions) VALUES ('Main', 1, 'large', '{\"Summarize\": {\"Name\": \"Summarize\"}, \"GetWorkproduct\": {\"Name\": \"GetWorkproduct\"}}')");
        return await SessionRoutesTests.LoginAsync(_host, user, device);
    }

    [Fact]
    public async Task A_chat_is_started_answered_renamed_and_closed()
    {
        // A distinct device id keeps this test's session and current chat apart from other tests
        // run as the same user.
        var client = await LoginWithActiveConfigurationAsync("alice", "device-chat");
        var chat = (await JsonAsync(await client.PostAsync("/sherlock/chat/current/new", null))).GetProperty("newChat");

        // The plain-text reply starts by quoting the question.
        var answer = await client.GetStringAsync("/sherlock/ask?message=" + Uri.EscapeDataString("Which requirements cover braking?"));
        Assert.StartsWith("Answer to \"Which requirements cover braking?\"", answer);

        var current = await JsonAsync(await client.GetAsync("/sherlock/chat/current"));
        Assert.Equal(chat.GetProperty("codeInSource").GetString(), current.GetProperty("currentChat").GetProperty("codeInSource").GetString());
        // One ask stores two messages, the user's and then the assistant's.
        Assert.Equal(new[] { "alice", "Sherlock" }, current.GetProperty("conversation").EnumerateArray().Select(m => m.GetProperty("userName").GetString()));

        // The title is built from the user input; llmOutput is passed as none.
        var title = await JsonAsync(await client.PostAsync("/sherlock/chat/current/update-title?userInput=" + Uri.EscapeDataString("Which requirements cover braking at high speed?") + "&llmOutput=none", null));
        Assert.Equal("Which requirements cover braking at high", title.GetProperty("chatTitle").GetString());

        var id = chat.GetProperty("id").GetInt32();
        Assert.Contains((await JsonAsync(await client.GetAsync("/sherlock/chat/all"))).EnumerateArray(), c => c.GetProperty("id").GetInt32() == id);
        // Delete answers 204 and removes the chat from the list; a second delete of the same id
        // answers 404.
        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"/sherlock/chat/{id}")).StatusCode);
        Assert.DoesNotContain((await JsonAsync(await client.GetAsync("/sherlock/chat/all"))).EnumerateArray(), c => c.GetProperty("id").GetInt32() == id);
        Assert.Equal(HttpStatusCode.NotFound, (await client.DeleteAsync($"/sherlock/chat/{id}")).StatusCode);
    }

    [Fact]
    public async Task A_chat_on_a_module_context_creates_a_requirement_through_the_document_plugin()
    {
        var client = await LoginWithActiveConfigurationAsync("alice", "device-plugin");
        await JsonAsync(await client.PostAsync("/sherlock/chat/current/new", null));
        // Connecting the test module adds a single connected document named module:<id> to the
        // current chat.
        Assert.True((await JsonAsync(await client.GetAsync($"/sherlock/refreshConnectionContext?moduleIds={TestDatabase.ModuleId}"))).GetProperty("success").GetBoolean());
        Assert.Equal($"module:{TestDatabase.ModuleId}", Assert.Single((await JsonAsync(await client.GetAsync("/sherlock/chat/current"))).GetProperty("connectedDocuments").EnumerateArray()).GetString());

        async Task<string> AskAsync(string message, int moduleId = TestDatabase.ModuleId)
            => await client.GetStringAsync($"/sherlock/ask?moduleId={moduleId}&message=" + Uri.EscapeDataString(message));
        // With a module connected, the answer names its context as Connection 1.
        Assert.StartsWith("Answer to \"Which requirements are there?\" (context: Connection 1)", await AskAsync("Which requirements are there?"));

        // A message made of a function name followed by a JSON argument object runs that plug-in
        // function directly; the reply ends with the new workproduct's id.
        var created = await AskAsync("CreateRequirement {\"name\": \"Emergency brake\", \"requirement\": \"<p>The train shall brake at once.</p>\", \"metadata\": {\"Priority\": \"High\"}}");
        Assert.StartsWith("Requirement 'Emergency brake' created successfully with ID: ", created);
        // Trimming and taking the last space-separated word gives the id, so a reply ending in
        // "ID: 42" yields 42.
        var id = int.Parse(created.Trim().Split(' ').Last());

        var read = JsonDocument.Parse(await AskAsync($"GetWorkproduct {{\"workproductId\": {id}}}")).RootElement;
        Assert.Equal("Emergency brake", read.GetProperty("name").GetString());
        // Besides the Priority given in metadata, the new requirement carries an Origin meta,
        // which is listed first.
        Assert.Equal(new[] { "Origin", "Priority" }, read.GetProperty("metas").EnumerateArray().Select(m => m.GetProperty("tag").GetString()));

        // Module 8 has no connector identifier (it is not native): the plug-in does not write there.
        Assert.StartsWith("Failed to retrieve document type: NotFound", await AskAsync("CreateRequirement {\"name\": \"Door\", \"requirement\": \"<p>x</p>\"}", TestDatabase.OtherModuleId));
    }

    [Fact]
    public async Task The_traceability_plugin_reads_the_traces_the_user_may_see()
    {
        // alice sees module 7 alone: of the traces of REQ-1, only the one to REQ-2 is hers.
        TraceabilityData.SetTraces((WorkproductData.Req1, TestDatabase.ModuleId, WorkproductData.Req2, TestDatabase.ModuleId, 1, "refines"),
            (WorkproductData.Req1, TestDatabase.ModuleId, WorkproductData.Des1, TestDatabase.OtherModuleId, 1, "satisfies"),
            (TraceabilityData.NeedA, TraceabilityData.NeedsModule, TraceabilityData.TestA, TraceabilityData.TestsModule, 1, "verifies"));
        var client = await LoginWithActiveConfigurationAsync("alice", "device-traces");
        async Task<JsonElement> AskAsync(string message)
            => JsonDocument.Parse(await client.GetStringAsync("/sherlock/ask?message=" + Uri.EscapeDataString(message))).RootElement;

        var traces = await AskAsync($"GetTraces {{\"workproductId\": {WorkproductData.Req1}}}");
        Assert.Equal(WorkproductData.Req2, Assert.Single(traces.GetProperty("outgoingLinks").EnumerateArray()).GetProperty("targetId").GetInt32());
        // A workproduct in modules the user cannot see reports zero traces rather than an error.
        Assert.Equal(0, (await AskAsync($"GetTraces {{\"workproductId\": {TraceabilityData.NeedA}}}")).GetProperty("totalTraces").GetInt32());
        // Zero is rejected as an id before any lookup, and the message comes back in a JSON error
        // property.
        Assert.Equal("Invalid workproduct ID. Must be a positive integer.", (await AskAsync("GetImpactAnalysis {\"workproductId\": 0}")).GetProperty("error").GetString());
        // With no tuples, SetTraces clears the seeded traces so that later tests start without
        // them.
        TraceabilityData.SetTraces();
    }

    [Fact]
    public async Task The_quality_plugin_needs_a_text_and_a_module()
    {
        var client = await LoginWithActiveConfigurationAsync("bob", "device-quality");
        async Task<string> AskAsync(string message, string module = "")
            => await client.GetStringAsync("/sherlock/ask?message=" + Uri.EscapeDataString(message) + module);

        // A whitespace-only text fails the text check even when a module is given; Trim drops the
        // whitespace around the plain reply.
        Assert.Equal("Text is required to calculate quality metrics.", (await AskAsync("CalculateQuality {\"requirementText\": \" \"}", $"&moduleId={TestDatabase.ModuleId}")).Trim());
        // A real text with no module fails on the missing context instead.
        Assert.Equal("Quality calculation failed: missing module context.", (await AskAsync("CalculateQuality {\"requirementText\": \"The train shall stop.\"}")).Trim());
        Assert.Equal("Missing module context.", JsonDocument.Parse(await AskAsync("ListQualityMetrics")).RootElement.GetProperty("error").GetString());
    }

    [Fact]
    public async Task A_notebook_is_saved_asked_and_read_back()
    {
        var alice = await LoginWithActiveConfigurationAsync("alice", "device-notebook");
        var created = await JsonAsync(await alice.PostAsJsonAsync("/sherlock/notebook", new { name = "Braking", moduleIds = new[] { TestDatabase.ModuleId }, description = "Braking study" }));
        // The create response wraps the new notebook under notebook; its id drives every later
        // route in this test.
        var id = created.GetProperty("notebook").GetProperty("id").GetInt32();

        // Loading the notebook's modules closes the chat whose context the engine held (alice's own chat).
        await JsonAsync(await alice.GetAsync($"/sherlock/refreshConnectionContext?moduleIds={TestDatabase.ModuleId}"));
        Assert.True((await JsonAsync(await alice.GetAsync($"/sherlock/notebook/{id}/context?moduleIds={TestDatabase.ModuleId}"))).GetProperty("success").GetBoolean());
        // Without moduleIds, the notebook context route answers 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await alice.GetAsync($"/sherlock/notebook/{id}/context")).StatusCode);

        var answer = await (await alice.PostAsJsonAsync($"/sherlock/notebook/{id}/ask", new { question = "Summarise the braking requirements" })).Content.ReadAsStringAsync();
        Assert.StartsWith("Answer to \"Summarise the braking requirements\"", answer);

        var read = await JsonAsync(await alice.GetAsync($"/sherlock/notebook/{id}"));
        Assert.Equal("Braking study", read.GetProperty("notebook").GetProperty("notebook").GetProperty("description").GetString());
        Assert.Equal(new[] { TestDatabase.ModuleId }, read.GetProperty("notebook").GetProperty("moduleIds").EnumerateArray().Select(m => m.GetInt32()));
        // The single notebook ask was saved as two messages.
        Assert.Equal(2, read.GetProperty("messages").GetArrayLength());

        // The notebook's chat is not one of alice's own chats.
        Assert.DoesNotContain((await JsonAsync(await alice.GetAsync("/sherlock/chat/all"))).EnumerateArray(),
            c => c.GetProperty("codeInSource").GetString() == read.GetProperty("notebook").GetProperty("chat").GetProperty("codeInSource").GetString());

        // A function run in the notebook, of the plug-ins the last chat turn loaded, is saved as its newest action.
        await alice.GetStringAsync("/sherlock/ask?message=Hello");
        // additionalInfo 0 is passed as the workproduct id, so the function returns its invalid-id
        // message, and that text is still saved as the action's result.
        var run = await JsonAsync(await alice.PostAsJsonAsync($"/sherlock/notebook/{id}/executeSkFunction", new { functionName = "GetWorkproduct", additionalInfo = "0" }));
        Assert.Equal("Invalid workproduct ID. Must be a positive integer.", run.GetProperty("action").GetProperty("resultData").GetString());
        Assert.Equal("GetWorkproduct", (await JsonAsync(await alice.GetAsync($"/sherlock/notebook/{id}/actions/last"))).GetProperty("actionType").GetString());

        // Clearing the notebook's chat empties its messages while the notebook itself stays
        // readable.
        Assert.Equal(HttpStatusCode.OK, (await alice.DeleteAsync($"/sherlock/notebook/{id}/chat/clear")).StatusCode);
        Assert.Equal(0, (await JsonAsync(await alice.GetAsync($"/sherlock/notebook/{id}"))).GetProperty("messages").GetArrayLength());
    }

    [Fact]
    public async Task A_notebook_whose_chat_is_not_made_yet_takes_its_modules_as_context()
    {
        var alice = await LoginWithActiveConfigurationAsync("alice", "device-notebook-nochat");
        var id = (await JsonAsync(await alice.PostAsJsonAsync("/sherlock/notebook", new { name = "Signals", moduleIds = new[] { TestDatabase.ModuleId } }))).GetProperty("notebook").GetProperty("id").GetInt32();
        // Setting ChatId to NULL directly gives a notebook that has no chat, the case this test
        // covers.
        Execute($"UPDATE llm_notebooks SET ChatId = NULL WHERE Id = {id}");

        // The session holds the context of alice's own chat when the notebook's modules are loaded.
        await JsonAsync(await alice.GetAsync($"/sherlock/refreshConnectionContext?moduleIds={TestDatabase.ModuleId}"));
        Assert.True((await JsonAsync(await alice.GetAsync($"/sherlock/notebook/{id}/context?moduleIds={TestDatabase.ModuleId}"))).GetProperty("success").GetBoolean());
    }

    [Fact]
    public async Task Only_the_owner_shares_a_notebook_and_others_then_see_it()
    {
        var alice = await LoginWithActiveConfigurationAsync("alice", "device-share-a");
        // The second user logs in without touching llm_configurations, relying on the row the
        // first login just wrote.
        var bob = await SessionRoutesTests.LoginAsync(_host, "bob", "device-share-b");
        var id = (await JsonAsync(await alice.PostAsJsonAsync("/sherlock/notebook", new { name = "Doors", moduleIds = new[] { TestDatabase.ModuleId } }))).GetProperty("notebook").GetProperty("id").GetInt32();
        bool BobSees(JsonElement all) => all.EnumerateArray().Any(n => n.GetProperty("notebook").GetProperty("id").GetInt32() == id);
        // Before it is shared, the notebook is missing from the other user's list.
        Assert.False(BobSees(await JsonAsync(await bob.GetAsync("/sherlock/notebook"))));

        var share = new { shared = true };
        // A PATCH from a non-owner is refused with 400 and a message naming owners.
        var refused = await bob.PatchAsJsonAsync($"/sherlock/notebook/{id}", share);
        Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
        Assert.Contains("Only notebook owners", await refused.Content.ReadAsStringAsync());
        // An empty patch body is also refused with 400, even from the owner.
        Assert.Equal(HttpStatusCode.BadRequest, (await alice.PatchAsJsonAsync($"/sherlock/notebook/{id}", new { })).StatusCode);

        Assert.True((await JsonAsync(await alice.PatchAsJsonAsync($"/sherlock/notebook/{id}", share))).GetProperty("notebook").GetProperty("shared").GetBoolean());
        Assert.True(BobSees(await JsonAsync(await bob.GetAsync("/sherlock/notebook"))));

        Assert.Equal(HttpStatusCode.OK, (await alice.DeleteAsync($"/sherlock/notebook/{id}")).StatusCode);
        // After deletion, reading the notebook answers 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await alice.GetAsync($"/sherlock/notebook/{id}")).StatusCode);
    }

    [Fact]
    public async Task A_function_run_for_a_module_is_saved_as_an_action()
    {
        var client = await LoginWithActiveConfigurationAsync("alice", "device-action");
        // documentId ties the saved action to the module, and additionalInfo carries the
        // workproduct id as text.
        var run = await JsonAsync(await client.PostAsJsonAsync("/sherlock/executeSkFunction", new { functionName = "GetWorkproduct", additionalInfo = $"{WorkproductData.Req1}", documentId = TestDatabase.ModuleId }));
        Assert.Equal("Function executed and action saved successfully.", run.GetProperty("message").GetString());

        var actions = await JsonAsync(await client.GetAsync($"/sherlock/actions/module/{TestDatabase.ModuleId}?actionName=GetWorkproduct"));
        var action = Assert.Single(actions.EnumerateArray());
        Assert.Equal("alice", action.GetProperty("user").GetString());
        var actionId = action.GetProperty("id").GetInt32();
        // resultData holds the function's JSON result as a string, which starts with the
        // workproduct's id.
        Assert.StartsWith($"{{\"id\":{WorkproductData.Req1},", (await JsonAsync(await client.GetAsync($"/sherlock/actions/{actionId}"))).GetProperty("resultData").GetString());

        // A run on an element's context is saved for no document.
        await JsonAsync(await client.PostAsJsonAsync("/sherlock/executeSkFunction", new { functionName = "GetWorkproduct", additionalInfo = $"{WorkproductData.Req1}", contextElementId = WorkproductData.Req1 }));
        // The second run had no documentId, so the module still lists only the first action.
        Assert.Single((await JsonAsync(await client.GetAsync($"/sherlock/actions/module/{TestDatabase.ModuleId}?actionName=GetWorkproduct"))).EnumerateArray());

        Assert.Equal(HttpStatusCode.OK, (await client.DeleteAsync($"/sherlock/actions/{actionId}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"/sherlock/actions/{actionId}")).StatusCode);
        // Once the action is deleted, both reading and deleting it answer 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.DeleteAsync($"/sherlock/actions/{actionId}")).StatusCode);
    }

    [Fact]
    public async Task Function_requests_are_checked_and_unknown_functions_fail()
    {
        var client = await LoginWithActiveConfigurationAsync("bob", "device-checks");
        // The function's sections are validated before it runs: a quality block with no module, a
        // chunkSize of 0 and a target document id of 0 each give 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync("/sherlock/executeSkFunction", new { functionName = "Summarize", quality = new { userPrompt = "x" } })).StatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync("/sherlock/executeSkFunction", new { functionName = "Summarize", contextModuleId = 7, quality = new { chunkSize = 0 } })).StatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync("/sherlock/executeSkFunction", new { functionName = "Summarize", traceability = new { projectId = 1, sourceDocumentId = 7, targetDocumentId = 0 } })).StatusCode);
        // Refreshing the connection context without moduleIds answers 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync("/sherlock/refreshConnectionContext")).StatusCode);

        var unknown = await client.PostAsJsonAsync("/sherlock/executeSkFunction", new { functionName = "Translate" });
        // An unknown function name comes back as 500 with FunctionNotFound in the body.
        Assert.Equal(HttpStatusCode.InternalServerError, unknown.StatusCode);
        Assert.Contains("FunctionNotFound", await unknown.Content.ReadAsStringAsync());
        // A configured function that no plug-in holds needs the model, which the LLM service stand-in does not run.
        var needsModel = await client.PostAsJsonAsync("/sherlock/executeSkFunction", new { functionName = "Summarize" });
        Assert.Equal(HttpStatusCode.InternalServerError, needsModel.StatusCode);
        Assert.Contains("No LLM service is available to run Summarize", await needsModel.Content.ReadAsStringAsync());

        // Switching to a chat id that does not exist answers 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.PostAsync("/sherlock/chat/current/999999", null)).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await _host.CreateClient().GetAsync("/sherlock/chat/all")).StatusCode);
    }

    [Fact]
    public async Task Without_an_active_configuration_the_assistant_does_not_start()
    {
        // With every configuration removed before login, the failure shows only when the chat is
        // first requested, as a 500 naming the search.
        Execute("DELETE FROM llm_configurations");
        var client = await SessionRoutesTests.LoginAsync(_host, "bob", "device-noconfig");
        var response = await client.GetAsync("/sherlock/chat/current");
        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        Assert.Contains("LLM configuration not found. Searched for: Active LLM", await response.Content.ReadAsStringAsync());
    }
}
