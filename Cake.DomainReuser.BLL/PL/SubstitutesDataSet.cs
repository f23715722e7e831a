using System;
using System.Collections;
using System.Data;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The stemming forms' lists: affix types, grammatical numbers and persons (Id and Name, for the combo
    /// boxes) and substitutes (the substitute itself in the Substitutes column).
    /// </summary>
    public class SubstitutesDataSet : DataSet
    {
        public class IdNameDataTable : DataTable, IEnumerable
        {
            public IdNameDataTable(string name, Type idType)
                : base(name)
            {
                IdColumn = Columns.Add("Id", idType);
                NameColumn = Columns.Add("Name", typeof(string));
            }

            public DataColumn IdColumn { get; private set; }

            public DataColumn NameColumn { get; private set; }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }
        }

        public class AffixTypeDataTable : IdNameDataTable
        {
            public AffixTypeDataTable()
                : base("AffixType", typeof(string))
            {
            }

            public AffixTypeRow AddAffixTypeRow(string id, string name)
            {
                AffixTypeRow row = (AffixTypeRow)NewRow();
                row.ItemArray = new object[] { id, name };
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(AffixTypeRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new AffixTypeRow(builder);
            }
        }

        public class NumberDataTable : IdNameDataTable
        {
            public NumberDataTable()
                : base("Number", typeof(int))
            {
            }

            public NumberRow AddNumberRow(int id, string name)
            {
                NumberRow row = (NumberRow)NewRow();
                row.ItemArray = new object[] { id, name };
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(NumberRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new NumberRow(builder);
            }
        }

        public class PersonDataTable : IdNameDataTable
        {
            public PersonDataTable()
                : base("Person", typeof(int))
            {
            }

            public PersonRow AddPersonRow(int id, string name)
            {
                PersonRow row = (PersonRow)NewRow();
                row.ItemArray = new object[] { id, name };
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(PersonRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PersonRow(builder);
            }
        }

        public class SubstitutesDataTable : DataTable, IEnumerable
        {
            public SubstitutesDataTable()
                : base("Substitutes")
            {
                SubstitutesColumn = Columns.Add("Substitutes", typeof(Substitute));
            }

            public DataColumn SubstitutesColumn { get; private set; }

            public SubstitutesRow AddSubstitutesRow(Substitute substitute)
            {
                SubstitutesRow row = (SubstitutesRow)NewRow();
                row.ItemArray = new object[] { substitute };
                Rows.Add(row);
                return row;
            }

            public int Count
            {
                get { return Rows.Count; }
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(SubstitutesRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SubstitutesRow(builder);
            }
        }

        public class IdNameRow : DataRow
        {
            internal IdNameRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string Name
            {
                get { return IsNull("Name") ? string.Empty : (string)this["Name"]; }
            }
        }

        public class AffixTypeRow : IdNameRow
        {
            internal AffixTypeRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string Id
            {
                get { return (string)this["Id"]; }
            }
        }

        public class NumberRow : IdNameRow
        {
            internal NumberRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int Id
            {
                get { return (int)this["Id"]; }
            }
        }

        public class PersonRow : IdNameRow
        {
            internal PersonRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int Id
            {
                get { return (int)this["Id"]; }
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
                get { return IsNull("Substitutes") ? null : (Substitute)this["Substitutes"]; }
            }
        }
    }
}
