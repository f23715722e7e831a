/*
 * Lists artifact types for a selector. Each row keeps the type's Name for display and the
 * ArtifactType object itself, so a selected row leads straight back to the type.
 */
using System.Data;
using Cake.Engine;
using Quarinor.Dal;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The artifact types the artifact type selector lists: one row per type, its name and the type.
    /// </summary>
    public class ArtifactTypesDataSet : DataSet
    {
        public class ARTIFACT_TYPEDataTable : TypedTable<ARTIFACT_TYPERow>
        {
            public ARTIFACT_TYPEDataTable()
                : base("ARTIFACT_TYPE", builder => new ARTIFACT_TYPERow(builder))
            {
                // The columns are kept in properties so callers can bind or look them up without
                // using names.
                NAMEColumn = Columns.Add("NAME", typeof(string));
                Artifact_TypesColumn = Columns.Add("Artifact_Types", typeof(ArtifactType));
            }

            public DataColumn NAMEColumn { get; private set; }

            public DataColumn Artifact_TypesColumn { get; private set; }

            public ARTIFACT_TYPERow AddARTIFACT_TYPERow(ArtifactType artifactType)
            {
                // Stores the name and the type object in column order.
                return AddRow(artifactType.Name, artifactType);
            }
        }

        public class ARTIFACT_TYPERow : DataRow
        {
            internal ARTIFACT_TYPERow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public ArtifactType Artifact_Types
            {
                // The cast throws on a null cell, so callers check IsArtifact_TypesNull first.
                get { return (ArtifactType)this["Artifact_Types"]; }
            }

            public bool IsArtifact_TypesNull()
            {
                return IsNull("Artifact_Types");
            }
        }
    }
}
