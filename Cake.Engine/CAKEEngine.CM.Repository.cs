using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Cake.ConnectionFactory.Enums;
using Cake.Engine.Enums;
using Cake.IConnectionFactory;

namespace Cake.Engine
{
    /// <summary>
    /// The ontology baselines in the engine's repository (table cake_baselines): each with the knowledge it froze, kept
    /// as a repository of its own in a SQLite file.
    /// </summary>
    public partial class CAKEEngine
    {
        /// <summary>
        /// Writes the baselines made in this engine that its repository lacks to the repository, when it has the schema.
        /// </summary>
        private void SaveBaselines()
        {
            if (Connection == null || RepositorySchema.ReadVersion(Connection, 0) == null)
            {
                return;
            }
            using (IDbConnection connection = Connection.CreateConnection())
            {
                connection.Open();
                using (IDbTransaction transaction = connection.BeginTransaction())
                {
                    SaveBaselines(connection, transaction);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Writes the baselines made in this engine that its repository lacks to the repository's cake_baselines table.
        /// </summary>
        private void SaveBaselines(IDbConnection connection, IDbTransaction transaction)
        {
            HashSet<int> stored = new HashSet<int>();
            using (IDbCommand command = RepositorySchema.Command(connection, 0, "SELECT internal_code FROM cake_baselines"))
            {
                command.Transaction = transaction;
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        stored.Add(Convert.ToInt32(reader.GetValue(0)));
                    }
                }
            }
            foreach (KeyValuePair<int, CAKEEngine> contents in baselineContents.Where(c => !stored.Contains(c.Key) && Baselines.ContainsKey(c.Key)))
            {
                Ontology_Baseline baseline = Baselines[contents.Key];
                RepositorySchema.Execute(connection, transaction, "INSERT INTO cake_baselines (internal_code, identifier, created_on, created_by, cluster, baseline_type, content) "
                    + "VALUES (@code, @identifier, @createdOn, @createdBy, @cluster, @type, @content)", "@code", baseline.InternalCode, "@identifier", baseline.Identifier,
                    "@createdOn", baseline.CreatedOn, "@createdBy", baseline.CreatedBy, "@cluster", baseline.Cluster, "@type", (int)baseline.BaselineType,
                    "@content", BaselineFile(contents.Value));
            }
        }

        /// <summary>
        /// The baselines the repository holds (without the knowledge they froze, read when a baseline is prepared), added
        /// to the engine's.
        /// </summary>
        private void LoadBaselines(IDbConnection connection)
        {
            using (IDbCommand command = RepositorySchema.Command(connection, 0,
                "SELECT internal_code, identifier, created_on, created_by, cluster, baseline_type FROM cake_baselines ORDER BY internal_code"))
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    int code = Convert.ToInt32(reader.GetValue(0));
                    if (!Baselines.ContainsKey(code))
                    {
                        Baselines.Add(code, new Ontology_Baseline(this, code, reader.GetValue(1) as string, reader.IsDBNull(2) ? DateTime.MinValue : Convert.ToDateTime(reader.GetValue(2)),
                            reader.GetValue(3) as string, reader.GetValue(4) as string, (BaselineType)Convert.ToInt32(reader.GetValue(5))) { State = CAKEElementState.Loaded });
                    }
                    nextCode = Math.Max(nextCode, code + 1);
                }
            }
        }

        /// <summary>
        /// The knowledge a baseline froze: the one made in this engine, else the one its repository stores; null when
        /// there is no such baseline.
        /// </summary>
        private CAKEEngine BaselineContents(int BaselineId)
        {
            CAKEEngine contents;
            if (baselineContents.TryGetValue(BaselineId, out contents) || !Baselines.ContainsKey(BaselineId) || Connection == null)
            {
                return contents;
            }
            byte[] content;
            using (IDbConnection connection = Connection.CreateConnection())
            {
                connection.Open();
                using (IDbCommand command = RepositorySchema.Command(connection, 0, "SELECT content FROM cake_baselines WHERE internal_code = @code", "@code", BaselineId))
                {
                    content = command.ExecuteScalar() as byte[];
                }
            }
            if (content == null)
            {
                return null;
            }
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(file, content);
                contents = new CAKEEngine { Connection = SQLiteFile(file) };
                contents.LoadFromRepository();
                contents.Connection = null;
            }
            finally
            {
                File.Delete(file);
            }
            baselineContents[BaselineId] = contents;
            return contents;
        }

        /// <summary>
        /// The knowledge of an engine as a repository of its own in a SQLite file (the file's bytes).
        /// </summary>
        private static byte[] BaselineFile(CAKEEngine Contents)
        {
            string file = Path.GetTempFileName();
            try
            {
                Contents.Connection = SQLiteFile(file);
                Contents.Save(false);
                return File.ReadAllBytes(file);
            }
            finally
            {
                Contents.Connection = null;
                File.Delete(file);
            }
        }

        private static ICakeConnections SQLiteFile(string FileName)
        {
            string error = null;
            ICakeConnections connections = Cake.ConnectionFactory.Factory.Factory.CreateFactory(CAKEDBConnectionType.SQLite, null, FileName, null, null, false, null, ref error, true);
            if (connections == null)
            {
                throw new CakeEngineException(error);
            }
            return connections;
        }
    }
}
