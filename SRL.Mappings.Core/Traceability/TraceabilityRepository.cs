/*
 * Writes a project's traceability architecture over one connection: CreateTraceabilityArchitecture
 * checks the project exists, then in one transaction finds or inserts each traceability module and
 * inserts its traces not yet stored, collecting what it wrote by module. Scalar, Execute and
 * Command run every statement with positional @p0, @p1, … parameters. Init must run first so User
 * is set, or created_by is written as NULL.
 */
using System.Data;
using System.Text;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.IConnectionFactory;
using SRL.Mappings.Core.CM;
using SRL.Mappings.SESContent;

namespace SRL.Mappings.Core.Traceability;

/// <summary>
/// Writes the traceability architecture of a project (its traceability modules and their traces) to the
/// repository's traceability_modules and traces tables.
/// </summary>
public class TraceabilityRepository
{
    private readonly ICakeConnections _connections;

    public TraceabilityRepository(ICakeConnections connections)
    {
        _connections = connections;
    }

    public CAKEEngine? Engine { get; private set; }

    public DataStore? DataStore { get; private set; }

    /// <summary>
    /// The user the traces are created by.
    /// </summary>
    public string? User { get; private set; }

    public void Init(CAKEEngine engine, DataStore dataStore, string user)
    {
        Engine = engine;
        DataStore = dataStore;
        User = user;
    }

    /// <summary>
    /// Adds each module's traces to the project's traceability module between the same source and target modules,
    /// creating it (with the module's name and first semantic) when the project has none. A trace that already
    /// exists (same ends and type in that module) is skipped and its reason kept. False when the project does not
    /// exist (with the reason) or the write fails (all of it is undone). The created elements are given back by
    /// module.
    /// </summary>
    public bool CreateTraceabilityArchitecture(HashSet<BasicTraceModule> traceabilityArchitectures,
        MappeableElementConfigurationManagement? configurationManagement, Cake.Indexer.Indexer? indexer,
        bool lastTransaction, ref StringBuilder skipReasons, ref Dictionary<TraceabilityModule, HashSet<Trace>> createdArchitecture,
        int traceabilityProjectId)
    {
        // Replaced before any check, so on every false return the caller holds an empty
        // dictionary.
        createdArchitecture = new Dictionary<TraceabilityModule, HashSet<Trace>>();
        using IDbConnection connection = _connections.CreateConnection();
        connection.Open();
        // Checked before the transaction starts, so a missing project leaves a reason and writes
        // nothing.
        if (Scalar(connection, null, "SELECT COUNT(*) FROM traceability_projects WHERE id = @p0", traceabilityProjectId) == 0)
        {
            skipReasons.AppendLine($"The traceability project with ID {traceabilityProjectId} was not found.");
            return false;
        }

        using IDbTransaction transaction = connection.BeginTransaction();
        try
        {
            foreach (var architecture in traceabilityArchitectures)
            {
                // Only the first semantic is used, and only when the module is created; an empty
                // collection stores a NULL semantic_code.
                var semantic = architecture.Semantics.FirstOrDefault();
                var moduleId = Scalar(connection, transaction,
                    "SELECT id FROM traceability_modules WHERE project_id = @p0 AND source_module_id = @p1 AND target_module_id = @p2",
                    traceabilityProjectId, architecture.Source.Id, architecture.Target.Id);
                // Scalar turns "no row" into 0, so 0 means no module between these two modules
                // yet; an existing one is reused with its stored name and semantic untouched.
                if (moduleId == 0)
                {
                    Execute(connection, transaction,
                        "INSERT INTO traceability_modules (project_id, name, source_module_id, target_module_id, semantic_code) VALUES (@p0, @p1, @p2, @p3, @p4)",
                        traceabilityProjectId, architecture.Name, architecture.Source.Id, architecture.Target.Id, semantic?.InternalCode);
                    // LAST_INSERT_ID() gives the id generated by the last insert on this
                    // connection, so it must directly follow the INSERT.
                    moduleId = Scalar(connection, transaction, "SELECT LAST_INSERT_ID()");
                }

                // Built from the architecture, so it carries the architecture's name even when a
                // stored module with another name was reused.
                var module = new TraceabilityModule
                {
                    Id = moduleId, Name = architecture.Name, ProjectId = traceabilityProjectId,
                    Source = architecture.Source, Target = architecture.Target
                };
                var traces = new HashSet<Trace>();
                foreach (var basicTrace in architecture.BasicTraces)
                {
                    // A duplicate shares module, both ends and semantic code; the same ends with
                    // another semantic code are inserted as a new trace.
                    if (Scalar(connection, transaction,
                            "SELECT COUNT(*) FROM traces WHERE traceability_module_id = @p0 AND source_id = @p1 AND target_id = @p2 AND semantic_code = @p3",
                            moduleId, basicTrace.Source.Id, basicTrace.Target.Id, basicTrace.Semantic.InternalCode) > 0)
                    {
                        skipReasons.AppendLine(
                            $"Skipping trace between {basicTrace.Source.Id} and {basicTrace.Target.Id}: it already exists as {basicTrace.Semantic.Name}.");
                        continue;
                    }

                    // sub_type takes the semantic's name, state the enum's text and created_by the
                    // user from Init.
                    Execute(connection, transaction,
                        "INSERT INTO traces (traceability_module_id, source_id, target_id, semantic_code, sub_type, state, rationale, created_by) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                        moduleId, basicTrace.Source.Id, basicTrace.Target.Id, basicTrace.Semantic.InternalCode,
                        basicTrace.Semantic.Name, basicTrace.State.ToString(), basicTrace.Rationale, User);
                    // Each trace's id is read right after its own insert, for the same reason as
                    // the module id.
                    traces.Add(new Trace
                    {
                        Id = Scalar(connection, transaction, "SELECT LAST_INSERT_ID()"),
                        Source = basicTrace.Source, Target = basicTrace.Target, Semantic = basicTrace.Semantic,
                        State = basicTrace.State, Rationale = basicTrace.Rationale
                    });
                }

                createdArchitecture[module] = traces;
            }

            transaction.Commit();
            return true;
        }
        catch (Exception)
        {
            // Undoes every module and trace written in this call and empties the result; reasons
            // appended for skipped traces stay in skipReasons.
            transaction.Rollback();
            createdArchitecture.Clear();
            return false;
        }
    }

    private static int Scalar(IDbConnection connection, IDbTransaction? transaction, string sql, params object?[] parameters)
    {
        using var command = Command(connection, transaction, sql, parameters);
        var value = command.ExecuteScalar();
        // Null (no row) and DBNull both become 0; any other numeric result is converted, and a
        // value beyond int.MaxValue throws, which inside the transaction leads to the rollback.
        return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
    }

    private static void Execute(IDbConnection connection, IDbTransaction? transaction, string sql, params object?[] parameters)
    {
        using var command = Command(connection, transaction, sql, parameters);
        command.ExecuteNonQuery();
    }

    private static IDbCommand Command(IDbConnection connection, IDbTransaction? transaction, string sql, object?[] parameters)
    {
        var command = connection.CreateCommand();
        command.CommandText = sql;
        command.Transaction = transaction;
        for (var i = 0; i < parameters.Length; i++)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = $"@p{i}";
            // The i-th argument binds as @pi (e.g. 7 as @p0), and null is sent as DBNull.Value;
            // the caller disposes the returned command.
            parameter.Value = parameters[i] ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
        return command;
    }
}
