// Stand-in for the preservation-formats service. Start with
// "PreservationFormatsStandIn --urls http://127.0.0.1:5081 [--UserName watch --Password watch] [--formats formats.json]".
// POST /login {"username","password"} answers {"access_token"}; POST /formats with that bearer token answers
// the metadata categories of formats.json ({"formats": [[name, full name, version], ...], "compression": ...}).
using System.Text.Json;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();

var userName = app.Configuration["UserName"] ?? "watch";
var password = app.Configuration["Password"] ?? "watch";
var formatsPath = app.Configuration["formats"] ?? Path.Combine(AppContext.BaseDirectory, "formats.json");
var token = Guid.NewGuid().ToString("N");

app.MapPost("/login", (JsonElement credentials) =>
    credentials.TryGetProperty("username", out var user) && user.GetString() == userName &&
    credentials.TryGetProperty("password", out var secret) && secret.GetString() == password
        ? Results.Ok(new Dictionary<string, string> { ["access_token"] = token, ["token_type"] = "bearer" })
        : Results.Unauthorized());

app.MapPost("/formats", (HttpRequest request) =>
    request.Headers.Authorization.ToString() == $"Bearer {token}"
        ? Results.Text(File.ReadAllText(formatsPath), "application/json")
        : Results.Unauthorized());

app.Run();
