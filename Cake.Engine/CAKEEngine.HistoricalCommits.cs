/*
 * Records and reads back the library's commits to the central repository in the repository
 * database's cake_historical_commits table. Each method opens its own connection from Connection
 * and runs the create-if-missing statement before its real work, so either can be called first on
 * a fresh database. The insert stamps the row with the local clock and sends absent optional text
 * as DBNull. The read rebuilds the rows as a typed DataTable, newest first.
 */
using System;
using System.Data;

namespace Cake.Engine
{
    /// <summary>
    /// The commits of the knowledge library to the central repository, as the repository database records them
    /// (table cake_historical_commits, made when missing): revision, library, whether the central repository stored
    /// it, the library file, the comments, the version and the date.
    /// </summary>
    public partial class CAKEEngine
    {
        /// <summary>
        /// The revision is the primary key, so the database rejects a second insert of a revision
        /// already recorded instead of adding another row.
        /// </summary>
        private const string HistoricalCommitsTable = "CREATE TABLE IF NOT EXISTS cake_historical_commits (revision VARCHAR(64) NOT NULL PRIMARY KEY, lib_resource VARCHAR(255) NOT NULL, stored TINYINT NOT NULL, file_path VARCHAR(1024) NULL, comments TEXT NULL, version VARCHAR(64) NULL, commit_date DATETIME NOT NULL)";

        public void Imola_InsertHistoricalCommit(string revision, string libResource, bool stored, string filePath, string comments, string version)
        {
            using (IDbConnection connection = Connection.CreateConnection())
            {
                connection.Open();
                // The table is created on every call, so the insert never depends on an earlier
                // setup step.
                RepositorySchema.Execute(connection, 0, HistoricalCommitsTable);
                // Parameters follow the SQL as name/value pairs. Stored is written as 1 or 0 for
                // the TINYINT column, and null file, comments or version become DBNull.Value. The
                // date is DateTime.Now, which is local time, not UTC.
                RepositorySchema.Execute(connection, 0,
                    "INSERT INTO cake_historical_commits (revision, lib_resource, stored, file_path, comments, version, commit_date) VALUES (@revision, @lib, @stored, @file, @comments, @version, @date)",
                    "@revision", revision, "@lib", libResource, "@stored", stored ? 1 : 0, "@file", (object)filePath ?? DBNull.Value,
                    "@comments", (object)comments ?? DBNull.Value, "@version", (object)version ?? DBNull.Value, "@date", DateTime.Now);
            }
        }

        /// <summary>
        /// The recorded commits, newest first (Revision, Library, Stored, File, Comments, Version, Date).
        /// </summary>
        public DataTable Imola_GetHistoricalCommits()
        {
            // The columns must keep the SELECT's order, because Rows.Add below fills them by
            // position.
            DataTable commits = new DataTable("HistoricalCommits");
            commits.Columns.Add("Revision", typeof(string));
            commits.Columns.Add("Library", typeof(string));
            commits.Columns.Add("Stored", typeof(bool));
            commits.Columns.Add("File", typeof(string));
            commits.Columns.Add("Comments", typeof(string));
            commits.Columns.Add("Version", typeof(string));
            commits.Columns.Add("Date", typeof(DateTime));
            using (IDbConnection connection = Connection.CreateConnection())
            {
                connection.Open();
                RepositorySchema.Execute(connection, 0, HistoricalCommitsTable);
                using (IDbCommand command = RepositorySchema.Command(connection, 0,
                    "SELECT revision, lib_resource, stored, file_path, comments, version, commit_date FROM cake_historical_commits ORDER BY commit_date DESC"))
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Stored is read as a number, and any nonzero value counts as true. The
                        // three nullable columns are tested with IsDBNull so they come back as
                        // null, not as the text of a DBNull.
                        commits.Rows.Add(reader.GetValue(0)?.ToString(), reader.GetValue(1)?.ToString(), Convert.ToInt32(reader.GetValue(2)) != 0,
                            reader.IsDBNull(3) ? null : reader.GetValue(3).ToString(), reader.IsDBNull(4) ? null : reader.GetValue(4).ToString(),
                            reader.IsDBNull(5) ? null : reader.GetValue(5).ToString(), Convert.ToDateTime(reader.GetValue(6)));
                    }
                }
            }
            return commits;
        }
    }
}
