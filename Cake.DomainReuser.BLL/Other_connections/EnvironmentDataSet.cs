/*
 * The data set's constructor adds one EnvironmentDataTable, and the Environment property fetches
 * it back by the name "Environment", so that property and the table's base name must stay the
 * same. The table is keyed on Id: with constraints enforced, adding a second row with the same Id
 * throws ConstraintException, and rows can be looked up by Id through Rows.Find. The string
 * getters use as, so a DBNull cell reads as null.
 */
using System.Data;
using Quarinor.Dal;

namespace Cake.DomainReuser.BLL.Other_connections
{
    /// <summary>
    /// The indexing environments the main window's environment list offers: one row per environment, its id and
    /// name and the crawler database it works on (host, database, user, password).
    /// </summary>
    public class EnvironmentDataSet : DataSet
    {
        public EnvironmentDataSet()
        {
            DataSetName = "EnvironmentDataSet";
            Tables.Add(new EnvironmentDataTable());
        }

        public EnvironmentDataTable Environment
        {
            // The lookup goes by table name, so it depends on the "Environment" name passed to the
            // base constructor below.
            get { return (EnvironmentDataTable)Tables["Environment"]; }
        }

        public class EnvironmentDataTable : TypedTable<EnvironmentRow>
        {
            public EnvironmentDataTable()
                : base("Environment", builder => new EnvironmentRow(builder))
            {
                Columns.Add("Id", typeof(int));
                Columns.Add("Name", typeof(string));
                Columns.Add("CrawlerDbHost", typeof(string));
                Columns.Add("CrawlerDbDatabase", typeof(string));
                Columns.Add("CrawlerDbUser", typeof(string));
                Columns.Add("CrawlerDbPassword", typeof(string));
                // Making Id the primary key also forbids DBNull in that column, which is why the
                // Id getter can cast without a null check.
                PrimaryKey = new[] { Columns["Id"] };
            }

            public EnvironmentRow AddEnvironmentRow(int id, string name, string crawlerDbHost, string crawlerDbDatabase, string crawlerDbUser, string crawlerDbPassword)
            {
                // Values go in by position, so the arguments must follow the column order: Id,
                // Name, host, database, user, password.
                return AddRow(id, name, crawlerDbHost, crawlerDbDatabase, crawlerDbUser, crawlerDbPassword);
            }
        }

        public class EnvironmentRow : DataRow
        {
            internal EnvironmentRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int Id
            {
                get { return (int)this["Id"]; }
            }

            public string Name
            {
                // A DBNull cell comes back as null, as it does for each of the crawler database
                // fields below.
                get { return this["Name"] as string; }
            }

            public string CrawlerDbHost
            {
                get { return this["CrawlerDbHost"] as string; }
            }

            public string CrawlerDbDatabase
            {
                get { return this["CrawlerDbDatabase"] as string; }
            }

            public string CrawlerDbUser
            {
                get { return this["CrawlerDbUser"] as string; }
            }

            public string CrawlerDbPassword
            {
                get { return this["CrawlerDbPassword"] as string; }
            }
        }
    }
}
