using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Cake.Utilities
{
    /// <summary>
    /// The SRL content configuration (a typed data set): per artifact type, whether it is read as an artifact,
    /// indexed, taken as a quality unit, and which of its parts are parsed.
    /// </summary>
    public partial class SRLConfiguration : DataSet
    {
        public partial class ArtifactTypeConfigurationDataTable : DataTable, IEnumerable<ArtifactTypeConfigurationRow>
        {
            public ArtifactTypeConfigurationDataTable()
            {
                TableName = "ArtifactTypeConfiguration";
                Columns.Add("ArtifactType", typeof(string));
                foreach (string name in new[] { "AsArtifact", "Indexable", "QualityUnit", "ParseMetaProperties", "IsTextual", "ParseRshps", "IncludeSubContentAsFlat" })
                {
                    Columns.Add(name, typeof(bool));
                }
            }

            public ArtifactTypeConfigurationRow NewArtifactTypeConfigurationRow()
            {
                return (ArtifactTypeConfigurationRow)NewRow();
            }

            public void AddArtifactTypeConfigurationRow(ArtifactTypeConfigurationRow row)
            {
                Rows.Add(row);
            }

            public IEnumerator<ArtifactTypeConfigurationRow> GetEnumerator()
            {
                foreach (DataRow row in Rows)
                {
                    yield return (ArtifactTypeConfigurationRow)row;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(ArtifactTypeConfigurationRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ArtifactTypeConfigurationRow(builder);
            }
        }

        public partial class ArtifactTypeConfigurationRow : DataRow
        {
            internal ArtifactTypeConfigurationRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string ArtifactType
            {
                get { return (string)this["ArtifactType"]; }
                set { this["ArtifactType"] = value; }
            }

            public bool AsArtifact
            {
                get { return (bool)this["AsArtifact"]; }
                set { this["AsArtifact"] = value; }
            }

            public bool Indexable
            {
                get { return (bool)this["Indexable"]; }
                set { this["Indexable"] = value; }
            }

            public bool QualityUnit
            {
                get { return (bool)this["QualityUnit"]; }
                set { this["QualityUnit"] = value; }
            }

            public bool ParseMetaProperties
            {
                get { return (bool)this["ParseMetaProperties"]; }
                set { this["ParseMetaProperties"] = value; }
            }

            public bool IsTextual
            {
                get { return (bool)this["IsTextual"]; }
                set { this["IsTextual"] = value; }
            }

            public bool ParseRshps
            {
                get { return (bool)this["ParseRshps"]; }
                set { this["ParseRshps"] = value; }
            }

            public bool IncludeSubContentAsFlat
            {
                get { return (bool)this["IncludeSubContentAsFlat"]; }
                set { this["IncludeSubContentAsFlat"] = value; }
            }

            public bool IsIndexableNull()
            {
                return IsNull("Indexable");
            }

            public bool IsQualityUnitNull()
            {
                return IsNull("QualityUnit");
            }

            public bool IsParseMetaPropertiesNull()
            {
                return IsNull("ParseMetaProperties");
            }

            public bool IsIsTextualNull()
            {
                return IsNull("IsTextual");
            }

            public bool IsParseRshpsNull()
            {
                return IsNull("ParseRshps");
            }

            public bool IsIncludeSubContentAsFlatNull()
            {
                return IsNull("IncludeSubContentAsFlat");
            }
        }
    }
}
