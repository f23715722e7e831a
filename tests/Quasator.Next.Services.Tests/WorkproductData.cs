using System.IO.Compression;
using System.Text;
using MySqlConnector;

namespace Quasator.Next.Services.Tests;

/// <summary>
/// The workproducts of the test database: module 7 (whose source keeps HTML, with a connector attribute "Priority"
/// loaded into the workproducts and a glossary of "Status" with its enum values and the image attribute "Diagram")
/// holds REQ-1 and its child REQ-2 and is native (its ConnectionIdentifier); module 8 holds DES-1. Also the grammaticals (two of traceability). The Engineer
/// profile may also edit and remove requirements and create snapshots.
/// </summary>
internal static class WorkproductData
{
    public const int Req1 = 1001;
    public const int Req2 = 1002;
    public const int Des1 = 1003;

    /// <summary>
    /// A 1x1 PNG's first bytes: what the image routes recognise.
    /// </summary>
    public static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 0x0D };

    public static void Insert(MySqlConnection connection)
    {
        Execute(connection, "INSERT INTO security_profile_operations VALUES (1, 'OG_0700_ETO_0055_CanEditRequirementEngineering'), (1, 'OG_0700_ETO_0060_CanRemoveRequirementEngineering'), (1, 'OG_0100_ETO_0030_CreateSnapshot')");
        Execute(connection, "UPDATE modules SET serialized_capabilities = @p0, other_attribute_definitions = @p1 WHERE id = @m",
            "{\"$type\":\"RichTextManager.Capabilities.RichCapability, RichTextManager\",\"SupportsHtml\":true}",
            "{\"Priority\":{\"AttributeName\":\"Priority\",\"AttributeType\":\"Enum\",\"LoadedInWorkproducts\":true,\"IsWritable\":true,\"AttributePropertyType\":\"System.String\"},"
            + "\"Internal\":{\"AttributeName\":\"Internal\",\"LoadedInWorkproducts\":false}}");
        Execute(connection, "INSERT INTO workproducts (id, root_id, parent_id, name, header, description, description_html, code_in_source, artifact_type_jc) VALUES "
            + "(@r1, @m, 0, 'REQ-1', 'Logging', 'The system shall log.', '<p>The system shall <b>log</b>.</p>', 'R1', 15015), "
            + "(@r2, @m, @r1, 'REQ-2', 'Retention', 'Logs are kept.', '<p>Logs are kept.</p>', 'R2', 15015), "
            + "(@d1, @o, 0, 'DES-1', 'Design', 'A logger.', '<p>A logger.</p>', 'D1', 6000)");
        Execute(connection, "INSERT INTO workproduct_metas (workproduct_id, tag, value, value_type, is_metaproperty) VALUES "
            + "(@r1, 'Priority', @p0, 5, 0), (@r1, 'Status', 'Draft', 0, 1), (@r1, 'Diagram', @p1, 0, 0), (@r2, 'Status', 'Approved', 0, 1), (@d1, 'Status', 'Draft', 0, 1)",
            Gzip("{MEDATA}High{/MEDATA}{MEDATA}Urgent{/MEDATA}"), Convert.ToBase64String(Png));
        Execute(connection, "INSERT INTO data_elements (module_id, name, element_type, default_column_name, attribute_property_type, enum_type_definition_name, enum_values) VALUES "
            + "(@m, 'Status', 0, 'Status', 'System.String', 'StatusValues', NULL), "
            + "(@m, 'StatusValues', 1, NULL, NULL, NULL, @p0), "
            + "(@m, 'Diagram', 0, 'Diagram', 'System.Drawing.Image', NULL, NULL)",
            Gzip("{MEDATA}Draft{/MEDATA}{MEDATA}Approved{/MEDATA}"));
        Execute(connection, "INSERT INTO module_metas (module_id, tag, value) VALUES (@m, 'ConnectionIdentifier', 'NativeConnector')");
        Execute(connection, "INSERT INTO grammaticals (name, is_traceability) VALUES ('satisfies', 1), ('refines', 1), ('mentions', 0)");
    }

    private static string Gzip(string text)
    {
        using var output = new MemoryStream();
        using (var gzip = new GZipStream(output, CompressionLevel.Optimal))
            gzip.Write(Encoding.UTF8.GetBytes(text));
        return Convert.ToBase64String(output.ToArray());
    }

    /// <summary>
    /// Runs the statement with the modules' and workproducts' ids as @m, @o, @r1, @r2, @d1 and the values as @p0, @p1...
    /// </summary>
    private static void Execute(MySqlConnection connection, string sql, params string[] values)
    {
        using var command = new MySqlCommand(sql, connection);
        command.Parameters.AddWithValue("@m", TestDatabase.ModuleId);
        command.Parameters.AddWithValue("@o", TestDatabase.OtherModuleId);
        command.Parameters.AddWithValue("@r1", Req1);
        command.Parameters.AddWithValue("@r2", Req2);
        command.Parameters.AddWithValue("@d1", Des1);
        for (var i = 0; i < values.Length; i++) command.Parameters.AddWithValue($"@p{i}", values[i]);
        command.ExecuteNonQuery();
    }
}
