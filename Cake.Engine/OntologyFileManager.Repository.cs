using System;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// The files of one kind (ConfigurationType) stored with the ontology in the engine's repository database
    /// (table cake_ontology_files, made when missing): the ACC metadata snapshots the metadata commits compare against.
    /// </summary>
    public partial class OntologyFileManager
    {
        private const string OntologyFilesTable = "CREATE TABLE IF NOT EXISTS cake_ontology_files (id INT NOT NULL PRIMARY KEY, config_type INT NOT NULL, name VARCHAR(255) NOT NULL, comments TEXT NULL, creation_date DATETIME NOT NULL, content LONGBLOB NOT NULL)";

        private readonly ConfigurationType type;

        private readonly CAKEEngine engine;

        public OntologyFileManager(ConfigurationType type, CAKEEngine engine)
        {
            this.type = type;
            this.engine = engine;
        }

        /// <summary>
        /// The stored files of the kind (read from the repository each time).
        /// </summary>
        public ObservableCollection<OntologyFile> Files
        {
            get
            {
                ObservableCollection<OntologyFile> files = new ObservableCollection<OntologyFile>();
                using (IDbConnection connection = engine.Connection.CreateConnection())
                {
                    connection.Open();
                    RepositorySchema.Execute(connection, 0, OntologyFilesTable);
                    using (IDbCommand command = RepositorySchema.Command(connection, 0,
                        "SELECT id, name, comments, creation_date FROM cake_ontology_files WHERE config_type = @type ORDER BY id", "@type", (int)type))
                    using (IDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            files.Add(new OntologyFile(engine, Convert.ToInt32(reader.GetValue(0)), reader.GetValue(1).ToString(),
                                reader.IsDBNull(2) ? null : reader.GetValue(2).ToString(), Convert.ToDateTime(reader.GetValue(3))));
                        }
                    }
                }
                return files;
            }
        }

        /// <summary>
        /// Stores the file's content under the name, with its comments; nextId gets the id it is stored with.
        /// </summary>
        public OntologyFile CreateFile(string filePath, string name, string comments, out string nextId)
        {
            byte[] content = File.ReadAllBytes(filePath);
            DateTime now = DateTime.Now;
            int id;
            using (IDbConnection connection = engine.Connection.CreateConnection())
            {
                connection.Open();
                RepositorySchema.Execute(connection, 0, OntologyFilesTable);
                using (IDbCommand command = RepositorySchema.Command(connection, 0, "SELECT COALESCE(MAX(id), 0) FROM cake_ontology_files"))
                {
                    id = Convert.ToInt32(command.ExecuteScalar()) + 1;
                }
                RepositorySchema.Execute(connection, 0,
                    "INSERT INTO cake_ontology_files (id, config_type, name, comments, creation_date, content) VALUES (@id, @type, @name, @comments, @date, @content)",
                    "@id", id, "@type", (int)type, "@name", name ?? string.Empty, "@comments", (object)comments ?? DBNull.Value, "@date", now, "@content", content);
            }
            nextId = id.ToString();
            return new OntologyFile(engine, id, name ?? string.Empty, comments, now);
        }
    }

    /// <summary>
    /// A file stored with the ontology; Load brings its content to a local file (Path).
    /// </summary>
    public partial class OntologyFile
    {
        private readonly CAKEEngine engine;

        internal OntologyFile(CAKEEngine engine, int id, string name, string comments, DateTime? creationDate)
        {
            this.engine = engine;
            Id = id;
            Name = name;
            Comments = comments;
            CreationDate = creationDate;
        }

        public int Id { get; private set; }

        public string Name { get; private set; }

        public string Comments { get; private set; }

        public DateTime? CreationDate { get; private set; }

        /// <summary>
        /// The local copy of the file (null until Load).
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Writes the stored content to a new file of the temporary folder (Path). False, with the reason in message,
        /// when it cannot.
        /// </summary>
        public bool Load(out string message)
        {
            message = null;
            try
            {
                using (IDbConnection connection = engine.Connection.CreateConnection())
                {
                    connection.Open();
                    using (IDbCommand command = RepositorySchema.Command(connection, 0, "SELECT content FROM cake_ontology_files WHERE id = @id", "@id", Id))
                    {
                        byte[] content = command.ExecuteScalar() as byte[];
                        if (content == null)
                        {
                            message = "The file is not stored any more.";
                            return false;
                        }
                        string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + "_" + System.IO.Path.GetFileName(Name));
                        File.WriteAllBytes(path, content);
                        Path = path;
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
        }
    }
}
