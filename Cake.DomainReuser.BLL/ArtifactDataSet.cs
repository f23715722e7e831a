/*
 * Holds one table, Artifacts, keyed by artifact Id, whose rows are filled from Artifact objects.
 * The row type exposes typed Id and Name for grid code that reads the rows back.
 */
using System.Data;
using Cake.Engine;
using Quarinor.Dal;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The artifacts the artifact grid lists: one row per artifact, its code, name, type, physical name and language.
    /// </summary>
    public class ArtifactDataSet : DataSet
    {
        public ArtifactDataSet()
        {
            DataSetName = "ArtifactDataSet";
            // The Artifacts property depends on this table being added here under the name
            // "Artifacts".
            Tables.Add(new ArtifactsDataTable());
        }

        public ArtifactsDataTable Artifacts
        {
            get { return (ArtifactsDataTable)Tables["Artifacts"]; }
        }

        public class ArtifactsDataTable : TypedTable<ArtifactsRow>
        {
            public ArtifactsDataTable()
                : base("Artifacts", builder => new ArtifactsRow(builder))
            {
                Columns.Add("Id", typeof(int));
                Columns.Add("Name", typeof(string));
                Columns.Add("ArtifactType", typeof(string));
                Columns.Add("PhysicalName", typeof(string));
                Columns.Add("Language", typeof(string));
                // With Id as primary key, adding an artifact whose InternalCode is already present
                // throws a ConstraintException. A null Id is refused as well.
                PrimaryKey = new[] { Columns["Id"] };
            }

            public ArtifactsRow AddArtifactsRow(Artifact artifact)
            {
                // Values go to the columns in their declared order: Id, Name, ArtifactType,
                // PhysicalName, Language. A missing type or language stores null.
                return AddRow(artifact.InternalCode, artifact.Name, artifact.ArtifactType?.NameFormat, artifact.Physical_Name, artifact.Language?.Name);
            }
        }

        public class ArtifactsRow : DataRow
        {
            internal ArtifactsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int Id
            {
                // The direct cast is safe because the primary key never leaves Id null.
                get { return (int)this["Id"]; }
            }

            public string Name
            {
                // The as-cast turns a null Name into null instead of throwing.
                get { return this["Name"] as string; }
            }
        }
    }
}
