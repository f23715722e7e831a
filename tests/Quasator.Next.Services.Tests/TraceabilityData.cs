/*
 * Holds the fixed ids and raw SQL for the traceability and version tests. Insert writes its rows
 * over a connection the caller supplies. SetTraces and the public Execute open their own
 * connection from the TestDatabase settings, so tests can reset data while the host runs. All
 * statements go through the private Execute, which binds at most one parameter, @p.
 */
using MySqlConnector;

namespace Quasator.Next.Services.Tests;

/// <summary>
/// Rows of the traceability and version tests, apart from the other tests' users and modules: carol of the
/// "Tracer" profile (open connections and traceability, manage traces, impact analysis) with a role on her two
/// modules, Needs (25) and Tests (26), their workproducts (all but Test B marked CanTrace) and a traceability project.
/// </summary>
internal static class TraceabilityData
{
    /// <summary>
    /// Project has the same value, 25, as the Needs module and the security profile; these are ids
    /// in different tables.
    /// </summary>
    public const int NeedsModule = 25, TestsModule = 26, Project = 25;
    public const int NeedA = 2501, NeedB = 2502, NeedC = 2503, TestA = 2601, TestB = 2602;

    /// <summary>
    /// Inserted with the test database, before any session takes its snapshot of the roles.
    /// </summary>
    public static void Insert(MySqlConnection connection)
    {
        Execute(connection, "INSERT INTO security_profiles (id, name) VALUES (25, 'Tracer')");
        Execute(connection, "INSERT INTO security_profile_operations VALUES (25, 'OG_0700_ETO_0035_OpenConnection'), (25, 'OG_0500_ETO_0010_OpenTraceabilityProject'), "
            + "(25, 'OG_0500_ETO_0020_LoadUnloadTraceabilityModule'), (25, 'OG_0500_ETO_0025_OpenTraceabilityModule'), (25, 'OG_0500_ETO_0045_ManageTraces'), "
            + "(25, 'OG_0500_ETO_0055_ShowImpactAnalysis'), (25, 'OG_0500_ETO_0070_ShowUniversalImpactAnalysis')");
        // Copies alice's password column, so carol signs in with the same password as alice.
        Execute(connection, "INSERT INTO users (internal_code, name, password, is_admin, security_profile_id) SELECT 25, 'carol', password, 0, 25 FROM users WHERE name = 'alice'");
        // One role for each of the two modules, both at access level 2; no role is given on the
        // shared test module.
        Execute(connection, $"INSERT INTO security_roles (id, name, module_id, access_level) VALUES (25, 'Tracers', {NeedsModule}, 2), (26, 'Tracers', {TestsModule}, 2)");
        Execute(connection, "INSERT INTO security_role_users VALUES (25, 25), (26, 25)");
        // The capability JSON is bound as @p rather than written into the SQL, so its quotes need
        // no escaping. Both modules get the same value.
        Execute(connection, $"INSERT INTO modules (id, name, code_in_source, serialized_capabilities) VALUES ({NeedsModule}, 'Needs', 'NED', @p), ({TestsModule}, 'Tests', 'TST', @p)",
            "{\"$type\":\"RichTextManager.Capabilities.RichCapability, RichTextManager\",\"SupportsHtml\":true}");
        Execute(connection, $"INSERT INTO workproducts (id, root_id, name, last_modified_by) VALUES ({NeedA}, {NeedsModule}, 'Need A', 'carol'), ({NeedB}, {NeedsModule}, 'Need B', 'dave'), "
            + $"({NeedC}, {NeedsModule}, 'Need C', 'carol'), ({TestA}, {TestsModule}, 'Test A', 'erin'), ({TestB}, {TestsModule}, 'Test B', 'erin')");
        // Only Test B has CanTrace false, and the orphan tests rely on that to keep it out of
        // their results.
        Execute(connection, $"INSERT INTO workproduct_metas (id, workproduct_id, tag, value) VALUES (2501, {NeedA}, 'CanTrace', 'true'), (2502, {NeedB}, 'CanTrace', 'true'), "
            + $"(2503, {NeedC}, 'CanTrace', 'true'), (2601, {TestA}, 'CanTrace', 'true'), (2602, {TestB}, 'CanTrace', 'false')");
        Execute(connection, $"INSERT INTO traceability_projects (id, name) VALUES ({Project}, 'Verification')");
    }

    /// <summary>
    /// Replaces the project's traceability modules and traces with these (source, target, type code, type name).
    /// </summary>
    public static void SetTraces(params (int Source, int SourceModule, int Target, int TargetModule, int Code, string Type)[] traces)
    {
        // Traces are deleted before their modules, through a join on the project, so no trace is
        // left pointing at a removed module.
        Execute($"DELETE t FROM traces t JOIN traceability_modules m ON m.id = t.traceability_module_id WHERE m.project_id = {Project}");
        Execute($"DELETE FROM traceability_modules WHERE project_id = {Project}");
        foreach (var trace in traces)
        {
            // The NOT EXISTS guard inserts a module for a source and target pair only once, so
            // several traces between the same two modules share one row.
            Execute($"INSERT INTO traceability_modules (project_id, name, source_module_id, target_module_id) SELECT {Project}, 'm', {trace.SourceModule}, {trace.TargetModule} "
                + $"FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM traceability_modules WHERE project_id = {Project} AND source_module_id = {trace.SourceModule} AND target_module_id = {trace.TargetModule})");
            // The trace takes its module id from the row ensured just above. The type name is
            // bound as @p, while the type code is written into the SQL.
            Execute($"INSERT INTO traces (traceability_module_id, source_id, target_id, semantic_code, sub_type, state) SELECT id, {trace.Source}, {trace.Target}, {trace.Code}, @p, 'NoState' "
                + $"FROM traceability_modules WHERE project_id = {Project} AND source_module_id = {trace.SourceModule} AND target_module_id = {trace.TargetModule}", trace.Type);
        }
    }

    public static void Execute(string sql, string? p = null)
    {
        // TestDatabase.Server may be a host alone or host:port. Without a port, 3306 is used,
        // which is the MySQL default.
        var hostPort = TestDatabase.Server.Split(':');
        using var connection = new MySqlConnection(
            $"Server={hostPort[0]};Port={(hostPort.Length > 1 ? hostPort[1] : "3306")};Database={TestDatabase.Name};User={TestDatabase.User};Password={TestDatabase.Password}");
        connection.Open();
        Execute(connection, sql, p);
    }

    private static void Execute(MySqlConnection connection, string sql, string? p = null)
    {
        using var command = new MySqlCommand(sql, connection);
        if (p != null) command.Parameters.AddWithValue("@p", p);
        command.ExecuteNonQuery();
    }
}
