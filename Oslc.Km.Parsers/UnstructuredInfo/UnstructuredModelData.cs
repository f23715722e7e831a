/*
 * Defines a DataSet with a single table, TypeParse. Each row carries the settings for extracting
 * text units: a type number, a regular expression and pattern strings, level and match numbers,
 * and flags. The table builds and enumerates its own row class, and each row reads and writes its
 * cells by column name. The row's null checks let a caller test a cell before reading it through a
 * getter that throws on an empty one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace OSLC.Km.Parsers.UnstructuredInfo
{
    /// <summary>
    /// The unstructured-text metamodel (a typed data set): how the text units are extracted (TypeParse: by a
    /// regular expression, Type 1, or by pattern groups, Type 2) and which of their parts are kept.
    /// </summary>
    public partial class UnstructuredModelData : DataSet
    {
        public UnstructuredModelData()
        {
            DataSetName = "UnstructuredModelData";
            // This is the only table. The TypeParse accessor finds it by the name its constructor
            // sets and returns null if no table has that name.
            Tables.Add(new TypeParseDataTable());
        }

        public TypeParseDataTable TypeParse
        {
            get { return (TypeParseDataTable)Tables["TypeParse"]; }
        }

        public partial class TypeParseDataTable : DataTable, IEnumerable<TypeParseRow>
        {
            public TypeParseDataTable()
            {
                TableName = "TypeParse";
                // Type, Level and MatchConfig are int columns and IsArtifact and ProcessStyles are
                // bool columns; all the others, ProcessTables included, are strings.
                Columns.Add("Type", typeof(int));
                Columns.Add("RegExp", typeof(string));
                Columns.Add("Pattern", typeof(string));
                Columns.Add("AntiPattern", typeof(string));
                Columns.Add("PatternIndexing", typeof(string));
                Columns.Add("Level", typeof(int));
                Columns.Add("MatchConfig", typeof(int));
                Columns.Add("TypeMatchFIlter", typeof(string));
                Columns.Add("ExtractorType", typeof(string));
                Columns.Add("IsArtifact", typeof(bool));
                Columns.Add("ProcessStyles", typeof(bool));
                Columns.Add("CharacterToRemove", typeof(string));
                Columns.Add("ProcessTables", typeof(string));
            }

            /// <summary>
            /// The row must come from this table's NewRow, because Rows.Add rejects a row that
            /// belongs to another table.
            /// </summary>
            public void AddTypeParseRow(TypeParseRow row)
            {
                Rows.Add(row);
            }

            /// <summary>
            /// Each row is cast to TypeParseRow, which holds because NewRowFromBuilder makes every
            /// new row of this table one.
            /// </summary>
            public IEnumerator<TypeParseRow> GetEnumerator()
            {
                foreach (DataRow row in Rows)
                {
                    yield return (TypeParseRow)row;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// Reports TypeParseRow as the row class, in line with the rows that NewRowFromBuilder
            /// makes.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TypeParseRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TypeParseRow(builder);
            }
        }

        public partial class TypeParseRow : DataRow
        {
            internal TypeParseRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// The direct casts on the int and bool columns throw InvalidCastException on DBNull,
            /// so Type, Level and MatchConfig must be set before they are read. For IsArtifact and
            /// ProcessStyles, call their IsNull checks first.
            /// </summary>
            public int Type
            {
                get { return (int)this["Type"]; }
                set { this["Type"] = value; }
            }

            /// <summary>
            /// RegExp uses a direct cast, so call IsRegExpNull first when a row may have no
            /// expression.
            /// </summary>
            public string RegExp
            {
                get { return (string)this["RegExp"]; }
                set { this["RegExp"] = value; }
            }

            /// <summary>
            /// The as cast returns null for DBNull, so Pattern, AntiPattern, PatternIndexing,
            /// TypeMatchFIlter, ExtractorType and ProcessTables never throw on an unset cell.
            /// </summary>
            public string Pattern
            {
                get { return this["Pattern"] as string; }
                set { this["Pattern"] = value; }
            }

            public string AntiPattern
            {
                get { return this["AntiPattern"] as string; }
                set { this["AntiPattern"] = value; }
            }

            public string PatternIndexing
            {
                get { return this["PatternIndexing"] as string; }
                set { this["PatternIndexing"] = value; }
            }

            public int Level
            {
                get { return (int)this["Level"]; }
                set { this["Level"] = value; }
            }

            public int MatchConfig
            {
                get { return (int)this["MatchConfig"]; }
                set { this["MatchConfig"] = value; }
            }

            public string TypeMatchFIlter
            {
                get { return this["TypeMatchFIlter"] as string; }
                set { this["TypeMatchFIlter"] = value; }
            }

            public string ExtractorType
            {
                get { return this["ExtractorType"] as string; }
                set { this["ExtractorType"] = value; }
            }

            public bool IsArtifact
            {
                get { return (bool)this["IsArtifact"]; }
                set { this["IsArtifact"] = value; }
            }

            public bool ProcessStyles
            {
                get { return (bool)this["ProcessStyles"]; }
                set { this["ProcessStyles"] = value; }
            }

            /// <summary>
            /// Direct cast: call IsCharacterToRemoveNull before reading this property.
            /// </summary>
            public string CharacterToRemove
            {
                get { return (string)this["CharacterToRemove"]; }
                set { this["CharacterToRemove"] = value; }
            }

            public string ProcessTables
            {
                get { return this["ProcessTables"] as string; }
                set { this["ProcessTables"] = value; }
            }

            public bool IsRegExpNull()
            {
                return IsNull("RegExp");
            }

            public bool IsIsArtifactNull()
            {
                return IsNull("IsArtifact");
            }

            public bool IsProcessStylesNull()
            {
                return IsNull("ProcessStyles");
            }

            public bool IsCharacterToRemoveNull()
            {
                return IsNull("CharacterToRemove");
            }

            /// <summary>
            /// Gives the same answer as the ProcessTables getter returning null, since that getter
            /// uses an as cast.
            /// </summary>
            public bool IsProcessTablesNull()
            {
                return IsNull("ProcessTables");
            }
        }
    }
}
