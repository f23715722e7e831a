/*
 * The data set's constructor adds a single IndexingPrerequisiteDataTable. That table builds on
 * TypedTable with a factory lambda for its rows. The row properties read and write cells by column
 * name. Name and Description use as string, so a DBNull cell reads as null, while State and Id
 * cast directly and throw on DBNull.
 */
using System.Data;
using Quarinor.Dal;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The indexing prerequisites the main window's data table viewer lists: one row per prerequisite, its name,
    /// description, state and id.
    /// </summary>
    public class IndexingPrerequisiteDataSet : DataSet
    {
        public IndexingPrerequisiteDataSet()
        {
            DataSetName = "IndexingPrerequisiteDataSet";
            Tables.Add(new IndexingPrerequisiteDataTable());
        }

        public class IndexingPrerequisiteDataTable : TypedTable<IndexingPrerequisiteRow>
        {
            public IndexingPrerequisiteDataTable()
                : base("IndexingPrerequisite", builder => new IndexingPrerequisiteRow(builder))
            {
                // The order of these columns must match the positional values passed to AddRow
                // below.
                Columns.Add("Name", typeof(string));
                Columns.Add("Description", typeof(string));
                Columns.Add("State", typeof(bool));
                Columns.Add("Id", typeof(int));
            }

            public IndexingPrerequisiteRow AddIndexingPrerequisiteRow(string name, string description, bool state, int id)
            {
                // The values go in by position, as Name, Description, State, Id, which matches the
                // parameter order as well as the column order.
                return AddRow(name, description, state, id);
            }
        }

        public class IndexingPrerequisiteRow : DataRow
        {
            internal IndexingPrerequisiteRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string Name
            {
                // A DBNull cell comes back as null here.
                get { return this["Name"] as string; }
                set { this["Name"] = value; }
            }

            public bool State
            {
                // Throws InvalidCastException if the cell is DBNull.
                get { return (bool)this["State"]; }
                set { this["State"] = value; }
            }

            public int Id
            {
                get { return (int)this["Id"]; }
                set { this["Id"] = value; }
            }

            public string Description
            {
                get { return this["Description"] as string; }
                set { this["Description"] = value; }
            }
        }
    }
}
