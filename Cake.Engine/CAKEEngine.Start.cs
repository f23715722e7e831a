using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Cake.ConnectionFactory.Enums;
using Cake.IConnectionFactory;

namespace Cake.Engine
{
    /// <summary>
    /// What the knowledge manager's start needs of the engine: the repository's version and connection, the known
    /// languages, affixes and users an empty repository is given, and the engine's languages, affixes and users saved
    /// to and loaded from its repository (RepositorySchema).
    /// </summary>
    public partial class CAKEEngine
    {
        public const int PortugueseLanguageJC = 8;

        private CakeIntegerDictionary<User> users;

        /// <summary>
        /// Whether the retrieval hashes are loaded with the engine (off for Torvario).
        /// </summary>
        public bool MustLoadHashesForRetrieval { get; set; } = true;

        /// <summary>
        /// Whether deleting a term checks the metrics that use it (off for Torvario).
        /// </summary>
        public bool MustCheckMetricsWhenDeletingTerms { get; set; } = true;

        /// <summary>
        /// The users of the repository, by code.
        /// </summary>
        public CakeIntegerDictionary<User> Users
        {
            get { return users ?? (users = new CakeIntegerDictionary<User>()); }
        }

        public Language PortugueseLanguage
        {
            get { return Languages.Values.FirstOrDefault(l => l.JC == PortugueseLanguageJC); }
        }

        /// <summary>
        /// Makes every language the engine knows (the ones it starts with and Portuguese).
        /// </summary>
        public void CreateAllKnownCakeLanguages()
        {
            if (PortugueseLanguage == null)
            {
                AddLanguage(PortugueseLanguageJC, "Português");
            }
        }

        /// <summary>
        /// Makes the inflection suffixes the engine knows for a language (none for the languages it knows none of).
        /// With replace, the language's affixes made before are dropped first.
        /// </summary>
        public void CreateAllKnownAffixes(Language language, bool replace)
        {
            if (language == null)
            {
                return;
            }
            if (replace)
            {
                foreach (Affix old in Affixes.Values.Where(a => a.Language == language).ToList())
                {
                    Affixes.Remove(old.InternalCode);
                }
            }

            string[] suffixes;
            if (language.JC == EnglishLanguage.JC)
            {
                suffixes = new[] { "s", "es", "ed", "ing" };
            }
            else if (language.JC == EspanyolLanguage.JC || language.JC == PortugueseLanguageJC)
            {
                suffixes = new[] { "s", "es" };
            }
            else
            {
                suffixes = new string[0];
            }

            foreach (string suffix in suffixes)
            {
                if (!Affixes.Values.Any(a => a.Language == language && a.Item == suffix))
                {
                    AddAffix(suffix, "S").Language = language;
                }
            }
        }

        /// <summary>
        /// Makes the users every repository has: the administrator, with the password given (as it is to be stored),
        /// and the account running the program. newAdminUser gets the administrator's login.
        /// </summary>
        public void CreateAllKnownUsers(ref string newAdminUser, ref string newAdminPassword)
        {
            newAdminUser = "Administrator";
            AddRepositoryUser(new User(this, newAdminUser, newAdminUser, "Administrator", string.Empty, true, false, false, string.Empty, string.Empty, 0, (int)Permission.None), newAdminPassword);
            string account = Environment.UserName;
            if (!string.IsNullOrWhiteSpace(account) && !string.Equals(account, newAdminUser, StringComparison.OrdinalIgnoreCase))
            {
                AddRepositoryUser(new User(this, account, account, account, Environment.UserDomainName, false, true, false, string.Empty, string.Empty, 0, (int)Permission.None), string.Empty);
            }
        }

        /// <summary>
        /// Adds a user to the engine with its password (as it is to be stored); saving it writes it to the repository.
        /// </summary>
        private void AddRepositoryUser(User user, string password)
        {
            if (Users.Values.Any(u => string.Equals(u.Login, user.Login, StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }
            user.Password = password ?? string.Empty;
            user.Save(true, null);
            Users[user.InternalCode] = user;
        }

        /// <summary>
        /// Writes a saved user to the users table of the engine's repository (when it has one with the schema): its
        /// login, password as stored, name, permission and whether it administers the repository.
        /// </summary>
        internal void SaveRepositoryUser(User user)
        {
            if (Connection == null || string.IsNullOrWhiteSpace(user.Login) || RepositorySchema.ReadVersion(Connection, 0) == null)
            {
                return;
            }
            using (IDbConnection connection = Connection.CreateConnection())
            {
                connection.Open();
                int updated;
                using (IDbCommand command = RepositorySchema.Command(connection, 0, "UPDATE users SET password = COALESCE(@password, password), is_admin = @admin, full_name = @fullName, "
                    + "permission = @permission WHERE name = @name", "@password", user.Password, "@admin", user.IsAdministrator ? 1 : 0, "@fullName", user.Name,
                    "@permission", user.PermissionLevel, "@name", user.Login))
                {
                    updated = command.ExecuteNonQuery();
                }
                if (updated == 0)
                {
                    RepositorySchema.Execute(connection, 0, "INSERT INTO users (name, password, is_admin, full_name, permission) VALUES (@name, @password, @admin, @fullName, @permission)",
                        "@name", user.Login, "@password", user.Password ?? string.Empty, "@admin", user.IsAdministrator ? 1 : 0, "@fullName", user.Name, "@permission", user.PermissionLevel);
                }
            }
        }

        /// <summary>
        /// Takes a user out of the users table of the engine's repository.
        /// </summary>
        internal void DeleteRepositoryUser(User user)
        {
            if (Connection == null || string.IsNullOrWhiteSpace(user.Login) || RepositorySchema.ReadVersion(Connection, 0) == null)
            {
                return;
            }
            using (IDbConnection connection = Connection.CreateConnection())
            {
                connection.Open();
                RepositorySchema.Execute(connection, 0, "DELETE FROM users WHERE name = @name", "@name", user.Login);
            }
        }

        /// <summary>
        /// The version stored in the repository of a connection; sqliteNotFound tells a SQLite file that is not there.
        /// </summary>
        public static DbVersionResult GetVersion(Quarinor.Licensing.Server.RqsConnectionsDataSet.RqsConnectionsRow connectionRow, ref bool sqliteNotFound, ref int timeout)
        {
            IDbConnection connection = null;
            ICakeConnections connections = CreateConnFactFromConnectionParams(connectionRow, ref connection, ref sqliteNotFound);
            if (connections == null)
            {
                return null;
            }
            try
            {
                return new DbVersionResult(RepositorySchema.ReadVersion(connections, timeout));
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// The connections of a stored connection, with one of them opened in connection; null when a SQLite file is
        /// not there (sqliteNotFound) or the database can't be reached.
        /// </summary>
        public static ICakeConnections CreateConnFactFromConnectionParams(Quarinor.Licensing.Server.RqsConnectionsDataSet.RqsConnectionsRow connectionRow, ref IDbConnection connection, ref bool sqliteNotFound)
        {
            CAKEDBConnectionType type = connectionRow.DbType;
            sqliteNotFound = (type == CAKEDBConnectionType.SQLite || type == CAKEDBConnectionType.SQLITE || type == CAKEDBConnectionType.Cake_Lib) && !File.Exists(connectionRow.DbName);
            if (sqliteNotFound)
            {
                return null;
            }
            string error = null;
            ICakeConnections connections = Cake.ConnectionFactory.Factory.Factory.CreateFactory(type, connectionRow.DbServer, connectionRow.DbName, connectionRow.DbUser,
                connectionRow.PlainPassword, connectionRow.UseWindowsAuthentication, connectionRow.SecurityInformation, ref error, true);
            if (connections != null)
            {
                connection = connections.CreateConnection();
                connection.Open();
            }
            return connections;
        }

        /// <summary>
        /// Writes the engine's languages, affixes, elements and the baselines the repository lacks to its repository, in
        /// one transaction (the users are written when they are saved).
        /// </summary>
        public void SaveToRepository()
        {
            using (IDbConnection connection = Connection.CreateConnection())
            {
                connection.Open();
                using (IDbTransaction transaction = connection.BeginTransaction())
                {
                    SaveToRepository(connection, transaction);
                    transaction.Commit();
                }
            }
        }

        private void SaveToRepository(IDbConnection connection, IDbTransaction transaction)
        {
            foreach (Language language in Languages.Values)
            {
                RepositorySchema.Execute(connection, transaction, "DELETE FROM cake_languages WHERE jc = @jc", "@jc", language.JC);
                RepositorySchema.Execute(connection, transaction, "INSERT INTO cake_languages (jc, name) VALUES (@jc, @name)", "@jc", language.JC, "@name", language.Name);
            }
            RepositorySchema.Execute(connection, transaction, "DELETE FROM cake_affixes");
            foreach (Affix affix in Affixes.Values)
            {
                RepositorySchema.Execute(connection, transaction, "INSERT INTO cake_affixes (internal_code, language_jc, item, type) VALUES (@code, @jc, @item, @type)",
                    "@code", affix.InternalCode, "@jc", affix.Language == null ? 0 : affix.Language.JC, "@item", affix.Item, "@type", affix.Type);
            }
            SaveElements(connection, transaction);
            SaveBaselines(connection, transaction);
        }

        private bool readFromRepository;

        /// <summary>
        /// True when the engine has read its repository and holds no change since: reading it again gives nothing new.
        /// </summary>
        public bool HoldsWhatItsRepositoryHolds
        {
            get
            {
                HashSet<string> modifiedFacets = null;
                return readFromRepository && !HasEngineChangedSinceLastReset(ref modifiedFacets);
            }
        }

        /// <summary>
        /// Reads the repository's languages (the ones the engine lacks are added), affixes, elements, baselines and users
        /// into the engine, which then holds no changes (HasEngineChangedSinceLastReset).
        /// </summary>
        public void LoadFromRepository()
        {
            using (IDbConnection connection = Connection.CreateConnection())
            {
                connection.Open();
                using (IDbCommand command = RepositorySchema.Command(connection, 0, "SELECT jc, name FROM cake_languages ORDER BY jc"))
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int jc = Convert.ToInt32(reader.GetValue(0));
                        if (LanguageFromJC(jc) == null)
                        {
                            AddLanguage(jc, reader.GetString(1));
                        }
                    }
                }
                using (IDbCommand command = RepositorySchema.Command(connection, 0, "SELECT language_jc, item, type FROM cake_affixes ORDER BY internal_code"))
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int jc = Convert.ToInt32(reader.GetValue(0));
                        Language language = LanguageFromJC(jc);
                        string item = reader.GetString(1);
                        if (language == null)
                        {
                            // An affix of a language the repository lacks: resolved by dropping it from the repository.
                            AppendSemError(string.Format("The affix '{0}' is of a language the repository lacks (JC {1}).", item, jc), () => DeleteStoredAffix(jc, item));
                        }
                        else if (!Affixes.Values.Any(a => a.Language == language && a.Item == item))
                        {
                            AddAffix(item, reader.GetString(2)).Language = language;
                        }
                    }
                }
                LoadElements(connection);
                LoadBaselines(connection);
                foreach (Dictionary<string, object> row in ReadRows(connection, "users", "internal_code"))
                {
                    string login = (string)row["name"];
                    if (!Users.Values.Any(u => string.Equals(u.Login, login, StringComparison.OrdinalIgnoreCase)))
                    {
                        User user = new User(this, login, row["full_name"] as string ?? login, login, string.Empty, Code(row, "is_admin") != 0, false, false, string.Empty,
                            string.Empty, 0, Code(row, "permission"));
                        user.Password = (string)row["password"];
                        user.Save(true, null);
                        Users[user.InternalCode] = user;
                    }
                }
            }
            savedFacetStates = FacetStates();
            readFromRepository = true;
        }
    }

    public partial class CAKEEngine
    {
        private bool DeleteStoredAffix(int languageJC, string item)
        {
            using (IDbConnection connection = Connection.CreateConnection())
            {
                connection.Open();
                RepositorySchema.Execute(connection, 0, "DELETE FROM cake_affixes WHERE language_jc = @jc AND item = @item", "@jc", languageJC, "@item", item);
            }
            return true;
        }
    }

    /// <summary>
    /// The version a repository database holds (null for an empty one).
    /// </summary>
    public class DbVersionResult
    {
        public DbVersionResult(string dbVersion)
        {
            DbVersion = dbVersion;
        }

        public string DbVersion { get; private set; }
    }

    public partial class Affix
    {
        /// <summary>
        /// The language the affix inflects.
        /// </summary>
        public Language Language { get; set; }
    }

    public partial class Language
    {
        public bool IsAnyKindOfEnglish
        {
            get { return Engine != null && JC == Engine.EnglishLanguage.JC; }
        }

        public bool IsAnyKindOfSpanish
        {
            get { return Engine != null && JC == Engine.EspanyolLanguage.JC; }
        }

        public bool IsAnyKindOfPortuguese
        {
            get { return JC == CAKEEngine.PortugueseLanguageJC; }
        }
    }
}
