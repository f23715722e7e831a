/*
 * A single untyped-row table backs the language pickers. The Languages column holds the Language
 * object and the Language column holds its name. Rows are plain DataRows, because there is no
 * row-type override.
 */
using System;
using System.Collections;
using System.Data;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The language pickers' list: the language itself (Languages) and its name (Language).
    /// </summary>
    public class LanguagesDataSet : DataSet
    {
        public class LanguagesDataTable : DataTable, IEnumerable
        {
            public LanguagesDataTable()
                : base("Languages")
            {
                Columns.Add("Languages", typeof(Language));
                Columns.Add("Language", typeof(string));
            }

            public void AddLanguagesRow(Language language)
            {
                // Values go in by position, so the object lands in Languages and the name in
                // Language. A null language throws here, because its Name is read.
                Rows.Add(language, language.Name);
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }
        }
    }
}
