using System.Data;
using System.IO;
using System.Reflection;
using System.Transactions;
using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;

namespace Ralleno.NET.Tests
{
    /// <summary>
    /// A task database of the crawler for a test (MariaDB, user ralleno of Ralleno.NET.Processors.Example/example.sql):
    /// made anew with the example's task table LocalFile and a pending task for each address given; the example's
    /// configuration beside the program (copied with the build) is pointed at it.
    /// </summary>
    public static class TaskDatabase
    {
        public static void Create(string dataBase, Assembly program, params string[] uris)
        {
            string configuration = Path.Combine(Path.GetDirectoryName(program.Location), "RallenoConfiguration.json");
            File.WriteAllText(configuration, File.ReadAllText(configuration).Replace("ralleno_example", dataBase));
            Scalar(string.Empty, $"DROP DATABASE IF EXISTS `{dataBase}`; CREATE DATABASE `{dataBase}`");
            Scalar(dataBase, "CREATE TABLE `LocalFile` LIKE `ralleno_example`.`LocalFile`");
            foreach (string uri in uris)
            {
                Scalar(dataBase, "INSERT INTO `LocalFile` (`Uri`, `CreationDate`) VALUES (@uri, NOW())", uri);
            }
        }

        /// <summary>
        /// The first value the statement reads (an optional value as @uri), outside any ambient transaction: Mono's
        /// WCF client leaves one on the calling thread.
        /// </summary>
        public static object Scalar(string dataBase, string sql, string uri = null)
        {
            string error = string.Empty;
            using (new TransactionScope(TransactionScopeOption.Suppress))
            using (IDbConnection connection = Factory.CreateFactory(CAKEDBConnectionType.MySQL, "127.0.0.1", dataBase, "ralleno", "ralleno", false, string.Empty, ref error).CreateConnection())
            {
                connection.Open();
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    IDbDataParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@uri";
                    parameter.Value = uri;
                    command.Parameters.Add(parameter);
                    return command.ExecuteScalar();
                }
            }
        }
    }
}
