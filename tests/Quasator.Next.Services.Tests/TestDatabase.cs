using MySqlConnector;
using Trc.Crypto;

namespace Quasator.Next.Services.Tests;

/// <summary>
/// The MariaDB test database: the shipped schema, two users of the "Engineer" profile (which may
/// open connections, add requirements, manage engineering projects and row properties, search and see its search history, update technical management, assess quality and manage metrics baselines, use and manage the assistant's chats, notebooks and actions, not manage traces) a role giving them module 7
/// (not 8), the two modules and two connections: 1 holds both modules, 2 holds module 8 alone.
/// </summary>
internal static class TestDatabase
{
    public static readonly string Name = Environment.GetEnvironmentVariable("QNEXT_DB_NAME") ?? "quasator_next_tests";
    public static readonly string Server = Environment.GetEnvironmentVariable("QNEXT_DB_SERVER") ?? "127.0.0.1";
    public const string User = "quasator";
    public const string Password = "quasator";
    public const string UserPassword = "s3cret";
    public const int ModuleId = 7;
    public const int OtherModuleId = 8;

    public static void Reset()
    {
        var hostPort = Server.Split(':');
        using var connection = new MySqlConnection(
            $"Server={hostPort[0]};Port={(hostPort.Length > 1 ? hostPort[1] : "3306")};Database={Name};User={User};Password={Password};AllowUserVariables=true");
        connection.Open();
        var tables = new List<string>();
        using (var list = new MySqlCommand("SHOW TABLES", connection))
        using (var reader = list.ExecuteReader())
            while (reader.Read()) tables.Add(reader.GetString(0));
        // The quality database's tables (loaded by the quality tests) refer to one another.
        Execute(connection, "SET FOREIGN_KEY_CHECKS = 0");
        foreach (var table in tables)
            Execute(connection, $"DROP TABLE `{table}`");
        Execute(connection, "SET FOREIGN_KEY_CHECKS = 1");
        var schema = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql"));
        foreach (var statement in schema.Split(';').Select(s => s.Trim()).Where(s => s.Contains("CREATE")))
            Execute(connection, statement);

        var encrypted = HybridService.GetInstance().EncryptText(UserPassword, KeyDataValues26.token1, KeyDataValues26.token2, KeyDataValues26.token3);
        Execute(connection, "INSERT INTO security_profiles (id, name) VALUES (1, 'Engineer')");
        Execute(connection, "INSERT INTO security_profile_operations VALUES (1, 'OG_0700_ETO_0035_OpenConnection'), (1, 'OG_0700_ETO_0050_CanAddRequirementEngineering'), "
            + "(1, 'OG_0200_ETO_0020_OpenProject'), (1, 'OG_1400_ETO_0010_ManageProjects'), (1, 'OG_1400_ETO_0020_ManageProjectDefinition'), (1, 'OG_0700_ETO_0040_ManageConnection'), (1, 'OG_1400_ETO_0030_ManagePerimeters'), (1, 'OG_0600_ETO_0055_ManageRowProperties'), "
            + "(1, 'OG_1600_ETO_0000_Search'), (1, 'OG_1600_ETO_0010_ViewHistorySearch'), "
            + "(1, 'OG_0950_ETO_0040_ViewChat'), (1, 'OG_0950_ETO_0050_ManageChat'), (1, 'OG_0950_ETO_0010_ExecuteAIActions'), (1, 'OG_0950_ETO_0020_ViewNotebooks'), (1, 'OG_0950_ETO_0030_ManageNotebooks'), (1, 'OG_0900_ETO_0001_ShowSVAChat'), (1, 'OG_0900_ETO_0002_CanSendMessage'), "
            + "(1, 'OG_0200_ETO_0140_UpdateTechnicalManagementInProject'), (1, 'OG_0100_ETO_0015_AssessQuality'), (1, 'OG_0100_ETO_0105_ManageMetricsSetBaselines')");
        Execute(connection, "INSERT INTO users (internal_code, name, password, is_admin, security_profile_id) VALUES (1, 'alice', @p0, 0, 1), (2, 'bob', @p0, 0, 1)", encrypted);
        Execute(connection, "INSERT INTO security_roles (id, name, module_id, access_level) VALUES (1, 'Editors', @p0, 2)", ModuleId);
        Execute(connection, "INSERT INTO security_role_users VALUES (1, 1), (1, 2)");
        Execute(connection, "INSERT INTO modules (id, name, code_in_source) VALUES (@p0, 'Requirements', 'REQ'), (@p1, 'Design', 'DES')", ModuleId, OtherModuleId);
        Execute(connection, "INSERT INTO connection_configurations (id, name, serialized_modules, connection_type) VALUES (1, 'Project', @p0, 3), (2, 'Design only', @p1, 3)",
            $"{ModuleId};{OtherModuleId}", OtherModuleId.ToString());
        WorkproductData.Insert(connection);
        TraceabilityData.Insert(connection);
    }

    private static void Execute(MySqlConnection connection, string sql, params object[] values)
    {
        using var command = new MySqlCommand(sql, connection);
        for (var i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
        command.ExecuteNonQuery();
    }
}
