/*
 * Supplies the typed tables for the stemming editor. The three Id/Name tables share
 * IdNameDataTable, which adds the two columns with an Id type chosen per table; the substitutes
 * table holds Substitute objects. Each table hands TypedTable a factory that builds its own row
 * type, and its Add…Row method passes the values to AddRow in column order. Rows read their cells
 * back through IdNameRow<TId> or SubstitutesRow.
 */
using System;
using System.Data;
using Cake.Engine;
using Quarinor.Dal;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The stemming forms' lists: affix types, grammatical numbers and persons (Id and Name, for the combo
    /// boxes) and substitutes (the substitute itself in the Substitutes column).
    /// </summary>
    public class SubstitutesDataSet : DataSet
    {
        public class IdNameDataTable<TRow> : TypedTable<TRow> where TRow : DataRow
        {
            /// <summary>
            /// idType must match the TId of the row type the factory builds, because IdNameRow
            /// casts the Id cell to TId.
            /// </summary>
            public IdNameDataTable(string name, Type idType, Func<DataRowBuilder, TRow> newRow)
                : base(name, newRow)
            {
                IdColumn = Columns.Add("Id", idType);
                NameColumn = Columns.Add("Name", typeof(string));
            }

            public DataColumn IdColumn { get; private set; }

            public DataColumn NameColumn { get; private set; }
        }

        public class AffixTypeDataTable : IdNameDataTable<AffixTypeRow>
        {
            public AffixTypeDataTable()
                : base("AffixType", typeof(string), builder => new AffixTypeRow(builder))
            {
            }

            public AffixTypeRow AddAffixTypeRow(string id, string name)
            {
                return AddRow(id, name);
            }
        }

        public class NumberDataTable : IdNameDataTable<NumberRow>
        {
            public NumberDataTable()
                : base("Number", typeof(int), builder => new NumberRow(builder))
            {
            }

            public NumberRow AddNumberRow(int id, string name)
            {
                return AddRow(id, name);
            }
        }

        public class PersonDataTable : IdNameDataTable<PersonRow>
        {
            public PersonDataTable()
                : base("Person", typeof(int), builder => new PersonRow(builder))
            {
            }

            public PersonRow AddPersonRow(int id, string name)
            {
                return AddRow(id, name);
            }
        }

        public class SubstitutesDataTable : TypedTable<SubstitutesRow>
        {
            public SubstitutesDataTable()
                : base("Substitutes", builder => new SubstitutesRow(builder))
            {
                // This is the table's only column, and each cell is a Substitute object.
                SubstitutesColumn = Columns.Add("Substitutes", typeof(Substitute));
            }

            public DataColumn SubstitutesColumn { get; private set; }

            public SubstitutesRow AddSubstitutesRow(Substitute substitute)
            {
                return AddRow(substitute);
            }
        }

        public class IdNameRow<TId> : DataRow
        {
            internal IdNameRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public TId Id
            {
                // Throws when the Id cell is DBNull or holds a type other than TId.
                get { return (TId)this["Id"]; }
            }

            public string Name
            {
                // A missing name reads as an empty string, so callers never get null.
                get { return IsNull("Name") ? string.Empty : (string)this["Name"]; }
            }
        }

        public class AffixTypeRow : IdNameRow<string>
        {
            internal AffixTypeRow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }

        public class NumberRow : IdNameRow<int>
        {
            internal NumberRow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }

        public class PersonRow : IdNameRow<int>
        {
            internal PersonRow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }

        public class SubstitutesRow : DataRow
        {
            internal SubstitutesRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public Substitute Substitutes
            {
                // A DBNull cell reads as null.
                get { return IsNull("Substitutes") ? null : (Substitute)this["Substitutes"]; }
            }
        }
    }
}
