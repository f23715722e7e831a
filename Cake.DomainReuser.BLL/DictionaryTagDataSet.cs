/*
 * A typed table and row list the dictionary files to import. AddDictionaryTagRow fills a new row
 * by position, in the same order as the constructor adds the columns. It derives IdTag from the
 * term tag's InternalCode and stores missing objects as DBNull. The GetRowType and
 * NewRowFromBuilder overrides make NewRow produce DictionaryTagRow objects, so the cast in
 * AddDictionaryTagRow holds. The row getters cast their cells directly and throw on DBNull, so
 * callers should test the matching Is...Null method first. Count and the IEnumerable
 * implementation let callers size and foreach the table without going through Rows.
 */
using System;
using System.Collections;
using System.Data;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The dictionary files the add-dictionary screen lists before it imports them: each file with the term tag,
    /// semantic and language its terms get, whether the semantic is forced on terms that exist and whether the
    /// terms keep the case they are written in.
    /// </summary>
    public class DictionaryTagDataSet : DataSet
    {
        public class DictionaryTagDataTable : DataTable, IEnumerable
        {
            /// <summary>
            /// The order of these columns fixes the positional ItemArray built in
            /// AddDictionaryTagRow.
            /// </summary>
            public DictionaryTagDataTable()
                : base("DictionaryTag")
            {
                IdTagColumn = Columns.Add("IdTag", typeof(int));
                PathDirectoryColumn = Columns.Add("PathDirectory", typeof(string));
                TermTagColumn = Columns.Add("TermTag", typeof(Term_Tag));
                SemanticColumn = Columns.Add("Semantic", typeof(SemanticItem));
                LanguageColumn = Columns.Add("Language", typeof(Language));
                ForcedClusterColumn = Columns.Add("ForcedCluster", typeof(bool));
                KeepFormatColumn = Columns.Add("KeepFormat", typeof(bool));
            }

            public DataColumn IdTagColumn { get; private set; }

            public DataColumn PathDirectoryColumn { get; private set; }

            public DataColumn TermTagColumn { get; private set; }

            public DataColumn SemanticColumn { get; private set; }

            public DataColumn LanguageColumn { get; private set; }

            public DataColumn ForcedClusterColumn { get; private set; }

            public DataColumn KeepFormatColumn { get; private set; }

            public int Count
            {
                get { return Rows.Count; }
            }

            public DictionaryTagRow AddDictionaryTagRow(string pathDirectory, Term_Tag termTag, SemanticItem semantic, Language language, bool forcedCluster, bool keepFormat)
            {
                DictionaryTagRow row = (DictionaryTagRow)NewRow();
                // Example: a null termTag stores 0 as IdTag and DBNull as TermTag, so
                // IsTermTagNull is true while IdTag still reads 0. The two flags are non-nullable
                // bools, so this method never leaves those cells DBNull.
                row.ItemArray = new object[]
                {
                    termTag == null ? 0 : termTag.InternalCode, pathDirectory, (object)termTag ?? DBNull.Value, (object)semantic ?? DBNull.Value,
                    (object)language ?? DBNull.Value, forcedCluster, keepFormat
                };
                Rows.Add(row);
                return row;
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(DictionaryTagRow);
            }

            /// <summary>
            /// Without this override, NewRow would build a plain DataRow, and the cast in
            /// AddDictionaryTagRow would fail.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DictionaryTagRow(builder);
            }
        }

        public class DictionaryTagRow : DataRow
        {
            private readonly DictionaryTagDataTable table;

            internal DictionaryTagRow(DataRowBuilder builder)
                : base(builder)
            {
                // This cast throws unless the row is created by a DictionaryTagDataTable.
                table = (DictionaryTagDataTable)Table;
            }

            public int IdTag
            {
                get { return (int)this[table.IdTagColumn]; }
            }

            public string PathDirectory
            {
                // PathDirectory is the only reference-type cell that AddDictionaryTagRow fills
                // without a DBNull substitute.
                get { return (string)this[table.PathDirectoryColumn]; }
            }

            /// <summary>
            /// Throws InvalidCastException when the row was added with a null term tag; check
            /// IsTermTagNull first.
            /// </summary>
            public Term_Tag TermTag
            {
                get { return (Term_Tag)this[table.TermTagColumn]; }
            }

            public SemanticItem Semantic
            {
                get { return (SemanticItem)this[table.SemanticColumn]; }
            }

            public Language Language
            {
                get { return (Language)this[table.LanguageColumn]; }
            }

            public bool ForcedCluster
            {
                get { return (bool)this[table.ForcedClusterColumn]; }
            }

            public bool KeepFormat
            {
                get { return (bool)this[table.KeepFormatColumn]; }
            }

            public bool IsPathDirectoryNull()
            {
                return IsNull(table.PathDirectoryColumn);
            }

            public bool IsTermTagNull()
            {
                return IsNull(table.TermTagColumn);
            }

            public bool IsSemanticNull()
            {
                return IsNull(table.SemanticColumn);
            }

            public bool IsLanguageNull()
            {
                return IsNull(table.LanguageColumn);
            }

            /// <summary>
            /// True only for rows whose flag was cleared after they were added, since
            /// AddDictionaryTagRow always stores a bool.
            /// </summary>
            public bool IsForcedClusterNull()
            {
                return IsNull(table.ForcedClusterColumn);
            }

            public bool IsKeepFormatNull()
            {
                return IsNull(table.KeepFormatColumn);
            }
        }
    }
}
