/*
 * Lists a term's relationships in a typed DataTable. AddRSHPRow stores each relationship with its
 * type name, the other participant and that participant's term name. The row-type overrides make
 * every row an RSHPRow whose properties read these back, and enumerating the table yields typed
 * RSHPRow values.
 */
using System;
using System.Collections;
using System.Data;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The relationships lists of a term: one row per relationship, its type's name and the other member.
    /// </summary>
    public class RshpDataSet : DataSet
    {
        public class RSHPDataTable : DataTable, IEnumerable
        {
            public RSHPDataTable()
                : base("RSHP")
            {
                RshpColumn = Columns.Add("Rshp", typeof(RSHP));
                TypeNameColumn = Columns.Add("TypeName", typeof(string));
                MemberColumn = Columns.Add("Member", typeof(string));
                AnotherParticipantColumn = Columns.Add("AnotherParticipant", typeof(KE));
            }

            public DataColumn RshpColumn { get; private set; }

            public DataColumn TypeNameColumn { get; private set; }

            public DataColumn MemberColumn { get; private set; }

            public DataColumn AnotherParticipantColumn { get; private set; }

            public RSHPRow AddRSHPRow(RSHP rshp, string typeName, KE anotherParticipant)
            {
                RSHPRow row = (RSHPRow)NewRow();
                // Values follow the column order Rshp, TypeName, Member, AnotherParticipant.
                // Member is the participant's term name, and a missing participant, term or name
                // stores DBNull.
                row.ItemArray = new object[] { rshp, (object)typeName ?? DBNull.Value,
                    (object)anotherParticipant?.Term?.Name ?? DBNull.Value, (object)anotherParticipant ?? DBNull.Value };
                Rows.Add(row);
                return row;
            }

            public System.Collections.Generic.IEnumerator<RSHPRow> GetEnumerator()
            {
                // Every row is built by NewRowFromBuilder, so casting each row to RSHPRow
                // succeeds.
                return System.Linq.Enumerable.Cast<RSHPRow>(Rows).GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                // The non-generic enumerator reuses the typed one, so both walk the same rows.
                return GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(RSHPRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new RSHPRow(builder);
            }
        }

        public class RSHPRow : DataRow
        {
            internal RSHPRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public RSHP Rshp
            {
                get { return IsNull("Rshp") ? null : (RSHP)this["Rshp"]; }
            }

            public string TypeName
            {
                // The cast throws on DBNull, so check IsTypeNameNull first when the type name may
                // be missing.
                get { return (string)this["TypeName"]; }
            }

            public string Member
            {
                // Member is DBNull when the participant had no term or name, so check IsMemberNull
                // before reading it.
                get { return (string)this["Member"]; }
            }

            public KE AnotherParticipant
            {
                // Returns null for a row that was added without a participant.
                get { return IsNull("AnotherParticipant") ? null : (KE)this["AnotherParticipant"]; }
            }

            public bool IsTypeNameNull()
            {
                return IsNull("TypeName");
            }

            public bool IsMemberNull()
            {
                return IsNull("Member");
            }
        }
    }
}
