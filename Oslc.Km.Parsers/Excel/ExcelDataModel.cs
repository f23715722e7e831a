/*
 * Defines a DataSet schema of four named tables and gives each a typed accessor that looks the
 * table up by name and casts it. Nodes, Property and General derive from TypedDataTable, which
 * creates string columns from the names passed to its constructor and makes the table build and
 * enumerate its own row class. Each row class reads and writes its cells by column name. Relation
 * is a plain DataTable with a name and no columns. The constructor adds all four tables; an
 * accessor whose table name is missing returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Oslc.Km.Parsers.Excel
{
    /// <summary>
    /// The Excel-to-SRL schema (a typed data set): the worksheet columns read as components (Nodes: column, SRL type,
    /// order), their relations, their properties (Property: the column holding the artifact, the property key, the
    /// key type, the operator, the column giving the value) and the general choices (General: the parent artifact
    /// column and its type, whether equal artifacts merge, the hierarchical view's name, the sheet).
    /// </summary>
    public partial class ExcelDataModel : DataSet
    {
        public ExcelDataModel()
        {
            // Each accessor below looks its table up by the name that table's own constructor
            // sets, so the two names must match.
            DataSetName = "ExcelDataModel";
            Tables.Add(new NodesDataTable());
            Tables.Add(new RelationDataTable());
            Tables.Add(new PropertyDataTable());
            Tables.Add(new GeneralDataTable());
        }

        public NodesDataTable Nodes
        {
            get { return (NodesDataTable)Tables["Nodes"]; }
        }

        public RelationDataTable Relation
        {
            get { return (RelationDataTable)Tables["Relation"]; }
        }

        /// <summary>
        /// _Property reads the table named Property, which is a different name from the accessor's.
        /// </summary>
        public PropertyDataTable _Property
        {
            get { return (PropertyDataTable)Tables["Property"]; }
        }

        public GeneralDataTable General
        {
            get { return (GeneralDataTable)Tables["General"]; }
        }

        /// <summary>
        /// A schema table of typed rows.
        /// </summary>
        public abstract class TypedDataTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
        {
            /// <summary>
            /// Every column named here is a string column. A subclass adds any column of another
            /// type after this runs, so that column goes to the end of the list.
            /// </summary>
            protected TypedDataTable(string tableName, params string[] columnNames)
            {
                TableName = tableName;
                foreach (string columnName in columnNames)
                {
                    Columns.Add(columnName, typeof(string));
                }
            }

            /// <summary>
            /// Casts each row to TRow. This holds because each subclass's NewRowFromBuilder builds
            /// TRow rows and Rows.Add accepts only rows of this table.
            /// </summary>
            public IEnumerator<TRow> GetEnumerator()
            {
                foreach (DataRow row in Rows)
                {
                    yield return (TRow)row;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// Reports TRow as the row class, in line with the rows that NewRowFromBuilder makes.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }
        }

        public partial class NodesDataTable : TypedDataTable<NodesRow>
        {
            public NodesDataTable()
                : base("Nodes", "Column", "Type")
            {
                // Number is the only non-string column and is added after the base columns, so the
                // order is Column, Type, Number.
                Columns.Add("Number", typeof(int));
            }

            /// <summary>
            /// The row must come from this table's NewRow, because the DataRowCollection rejects a
            /// row that belongs to another table.
            /// </summary>
            public void AddNodesRow(NodesRow row)
            {
                Rows.Add(row);
            }

            /// <summary>
            /// NewRow calls this method, so every row this table makes is a NodesRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new NodesRow(builder);
            }
        }

        public partial class NodesRow : DataRow
        {
            internal NodesRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// The direct cast throws InvalidCastException when the cell holds DBNull, so an unset
            /// Column or Type cannot be read through these properties.
            /// </summary>
            public string Column
            {
                get { return (string)this["Column"]; }
                set { this["Column"] = value; }
            }

            public string Type
            {
                get { return (string)this["Type"]; }
                set { this["Type"] = value; }
            }

            /// <summary>
            /// The int cast also throws on DBNull, so Number must be set before it is read.
            /// </summary>
            public int Number
            {
                get { return (int)this["Number"]; }
                set { this["Number"] = value; }
            }
        }

        public partial class RelationDataTable : DataTable
        {
            /// <summary>
            /// Has no columns and no typed rows; only its name makes it reachable through the
            /// Relation accessor.
            /// </summary>
            public RelationDataTable()
            {
                TableName = "Relation";
            }
        }

        public partial class PropertyDataTable : TypedDataTable<PropertyRow>
        {
            /// <summary>
            /// Five string columns, in the order given.
            /// </summary>
            public PropertyDataTable()
                : base("Property", "Column", "Key", "TypeKey", "Operator", "Value")
            {
            }

            public void AddPropertyRow(PropertyRow row)
            {
                Rows.Add(row);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PropertyRow(builder);
            }
        }

        public partial class PropertyRow : DataRow
        {
            internal PropertyRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string Column
            {
                get { return (string)this["Column"]; }
                set { this["Column"] = value; }
            }

            public string Key
            {
                get { return (string)this["Key"]; }
                set { this["Key"] = value; }
            }

            public string TypeKey
            {
                get { return (string)this["TypeKey"]; }
                set { this["TypeKey"] = value; }
            }

            /// <summary>
            /// _Operator reads and writes the column named Operator.
            /// </summary>
            public string _Operator
            {
                get { return (string)this["Operator"]; }
                set { this["Operator"] = value; }
            }

            public string Value
            {
                get { return (string)this["Value"]; }
                set { this["Value"] = value; }
            }
        }

        public partial class GeneralDataTable : TypedDataTable<GeneralRow>
        {
            /// <summary>
            /// Five string columns. MergeEqualArtifacts is also stored as text, so turning it into
            /// a flag is left to whoever reads it.
            /// </summary>
            public GeneralDataTable()
                : base("General", "ParentColumnArtifact", "ParentColumnArtifactType", "MergeEqualArtifacts", "HierarchicalViewName", "SheetName")
            {
            }

            public void AddGeneralRow(GeneralRow row)
            {
                Rows.Add(row);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new GeneralRow(builder);
            }
        }

        public partial class GeneralRow : DataRow
        {
            internal GeneralRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// The as cast turns a DBNull cell into null, so the three getters for
            /// ParentColumnArtifact, ParentColumnArtifactType and MergeEqualArtifacts never throw
            /// on an unset cell.
            /// </summary>
            public string ParentColumnArtifact
            {
                get { return this["ParentColumnArtifact"] as string; }
                set { this["ParentColumnArtifact"] = value; }
            }

            public string ParentColumnArtifactType
            {
                get { return this["ParentColumnArtifactType"] as string; }
                set { this["ParentColumnArtifactType"] = value; }
            }

            public string MergeEqualArtifacts
            {
                get { return this["MergeEqualArtifacts"] as string; }
                set { this["MergeEqualArtifacts"] = value; }
            }

            /// <summary>
            /// This getter and SheetName use direct casts, so read them only after
            /// IsHierarchicalViewNameNull or IsSheetNameNull returns false; otherwise they throw on
            /// DBNull.
            /// </summary>
            public string HierarchicalViewName
            {
                get { return (string)this["HierarchicalViewName"]; }
                set { this["HierarchicalViewName"] = value; }
            }

            public string SheetName
            {
                get { return (string)this["SheetName"]; }
                set { this["SheetName"] = value; }
            }

            public bool IsHierarchicalViewNameNull()
            {
                return IsNull("HierarchicalViewName");
            }

            public bool IsSheetNameNull()
            {
                return IsNull("SheetName");
            }
        }
    }
}
