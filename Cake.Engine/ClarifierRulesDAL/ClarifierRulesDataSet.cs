/*
 * Holds three tables for listing tagging rules. The first column of each row keeps the engine
 * object the row was built from, and the other columns hold display values copied from it. The
 * constructor adds the tables, and the typed properties find them again by the names the tables
 * pass to their base constructors. Each table creates only its own typed row class, through
 * GetRowType and NewRowFromBuilder, so the Add methods can cast the result of NewRow. Each row
 * reaches its columns through the DataColumn properties its table kept when it built them, not by
 * column name.
 */
using System;
using System.Collections;
using System.Data;

namespace Cake.Engine.ClarifierRulesDAL
{
    /// <summary>
    /// The tables the tagging-rule screens list: the element kinds, a rule's elements and an element's stemming
    /// rules. Each row keeps the engine element it shows.
    /// </summary>
    public partial class ClarifierRulesDataSet : DataSet
    {
        public ClarifierRulesDataSet()
        {
            DataSetName = "ClarifierRulesDataSet";
            Tables.Add(new ClarifierRuleTypeDataTable());
            Tables.Add(new ClarifierRulesBitDataTable());
            Tables.Add(new ClarifierRulesBitSubsRulesDataTable());
        }

        /// <summary>
        /// The lookup is by the name given to the table's base constructor, so a renamed table
        /// makes this return null.
        /// </summary>
        public ClarifierRuleTypeDataTable ClarifierRuleType
        {
            get { return (ClarifierRuleTypeDataTable)Tables["ClarifierRuleType"]; }
        }

        public ClarifierRulesBitDataTable ClarifierRulesBit
        {
            get { return (ClarifierRulesBitDataTable)Tables["ClarifierRulesBit"]; }
        }

        public ClarifierRulesBitSubsRulesDataTable ClarifierRulesBitSubsRules
        {
            get { return (ClarifierRulesBitSubsRulesDataTable)Tables["ClarifierRulesBitSubsRules"]; }
        }

        public class ClarifierRuleTypeDataTable : DataTable, IEnumerable
        {
            public ClarifierRuleTypeDataTable()
                : base("ClarifierRuleType")
            {
                // Columns.Add returns the new column, which is kept so that rows can index by
                // column object; the order of the adds also fixes the positions that ItemArray
                // fills.
                IdColumn = Columns.Add("Id", typeof(int));
                NameColumn = Columns.Add("Name", typeof(string));
            }

            public DataColumn IdColumn { get; private set; }

            public DataColumn NameColumn { get; private set; }

            public ClarifierRuleTypeRow AddClarifierRuleTypeRow(int Id, string Name)
            {
                ClarifierRuleTypeRow row = (ClarifierRuleTypeRow)NewRow();
                // ItemArray assigns by position, so the array must follow the column order set in
                // the constructor, Id then Name.
                row.ItemArray = new object[] { Id, Name };
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Enumerates the untyped row collection; items come back as object and need a cast to
            /// ClarifierRuleTypeRow before the typed properties can be used.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(ClarifierRuleTypeRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ClarifierRuleTypeRow(builder);
            }
        }

        public class ClarifierRuleTypeRow : DataRow
        {
            private readonly ClarifierRuleTypeDataTable table;

            internal ClarifierRuleTypeRow(DataRowBuilder builder)
                : base(builder)
            {
                // By the time the base constructor returns, the builder has already set Table, so
                // the typed table can be cached here for the column lookups; the cast assumes the
                // row belongs to a ClarifierRuleTypeDataTable.
                table = (ClarifierRuleTypeDataTable)Table;
            }

            public int Id
            {
                get { return (int)this[table.IdColumn]; }
                set { this[table.IdColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[table.NameColumn]; }
                set { this[table.NameColumn] = value; }
            }
        }

        public class ClarifierRulesBitDataTable : DataTable, IEnumerable
        {
            public ClarifierRulesBitDataTable()
                : base("ClarifierRulesBit")
            {
                // The first column stores the ClarifierRule_BIT itself, so a row can return the
                // element it shows; the remaining columns are filled from that element once, when
                // the row is added.
                ClarifierRulesBitColumn = Columns.Add("ClarifierRulesBit", typeof(ClarifierRule_BIT));
                IdColumn = Columns.Add("Id", typeof(int));
                TypeColumn = Columns.Add("Type", typeof(int));
                TermNameColumn = Columns.Add("TermName", typeof(string));
                RuleFamilyNameColumn = Columns.Add("RuleFamilyName", typeof(string));
                GrammaticalNameColumn = Columns.Add("GrammaticalName", typeof(string));
                PositionColumn = Columns.Add("Position", typeof(int));
                Rule_DenyColumn = Columns.Add("Rule_Deny", typeof(bool));
            }

            public DataColumn ClarifierRulesBitColumn { get; private set; }

            public DataColumn IdColumn { get; private set; }

            public DataColumn TypeColumn { get; private set; }

            public DataColumn TermNameColumn { get; private set; }

            public DataColumn RuleFamilyNameColumn { get; private set; }

            public DataColumn GrammaticalNameColumn { get; private set; }

            public DataColumn PositionColumn { get; private set; }

            public DataColumn Rule_DenyColumn { get; private set; }

            /// <summary>
            /// A row for the element: its term's, term tag's and semantic's names, blank where it has none.
            /// </summary>
            public ClarifierRulesBitRow AddClarifierRulesBitRow(ClarifierRule_BIT Bit)
            {
                ClarifierRulesBitRow row = (ClarifierRulesBitRow)NewRow();
                // Positions follow the column order: element, its InternalCode as Id, Type, term
                // name, term tag description as RuleFamilyName, semantic restriction name as
                // GrammaticalName, Position, Deny. Each ?. yields null when a link is missing and
                // ?? turns that into DBNull.Value, so an element with no Term gets a DBNull
                // TermName and IsTermNameNull returns true. Type becomes DBNull the same way when
                // it boxes to null. Bit itself must not be null, since Bit.InternalCode is read
                // without a check.
                row.ItemArray = new object[]
                {
                    Bit, Bit.InternalCode, (object)Bit.Type ?? DBNull.Value,
                    (object)Bit.Term?.Name ?? DBNull.Value, (object)Bit.Term_Tag?.Description ?? DBNull.Value,
                    (object)Bit.SemanticItemRestriction?.Name ?? DBNull.Value, Bit.Position, Bit.Deny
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
                return typeof(ClarifierRulesBitRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ClarifierRulesBitRow(builder);
            }
        }

        public class ClarifierRulesBitRow : DataRow
        {
            private readonly ClarifierRulesBitDataTable table;

            internal ClarifierRulesBitRow(DataRowBuilder builder)
                : base(builder)
            {
                table = (ClarifierRulesBitDataTable)Table;
            }

            /// <summary>
            /// None of the getters has a setter: AddClarifierRulesBitRow fills the row once and it
            /// is read from then on.
            /// </summary>
            public ClarifierRule_BIT ClarifierRulesBit
            {
                get { return (ClarifierRule_BIT)this[table.ClarifierRulesBitColumn]; }
            }

            public int Id
            {
                get { return (int)this[table.IdColumn]; }
            }

            public int Type
            {
                get { return (int)this[table.TypeColumn]; }
            }

            public string TermName
            {
                get { return (string)this[table.TermNameColumn]; }
            }

            public string RuleFamilyName
            {
                get { return (string)this[table.RuleFamilyNameColumn]; }
            }

            public string GrammaticalName
            {
                get { return (string)this[table.GrammaticalNameColumn]; }
            }

            public int Position
            {
                get { return (int)this[table.PositionColumn]; }
            }

            public bool Rule_Deny
            {
                get { return (bool)this[table.Rule_DenyColumn]; }
            }

            /// <summary>
            /// The typed getters cast directly, so a DBNull column throws InvalidCastException;
            /// AddClarifierRulesBitRow can leave Type, TermName, RuleFamilyName and GrammaticalName
            /// as DBNull, so check the matching Is...Null method before reading them.
            /// </summary>
            public bool IsTypeNull()
            {
                return IsNull(table.TypeColumn);
            }

            public bool IsTermNameNull()
            {
                return IsNull(table.TermNameColumn);
            }

            public bool IsRuleFamilyNameNull()
            {
                return IsNull(table.RuleFamilyNameColumn);
            }

            public bool IsGrammaticalNameNull()
            {
                return IsNull(table.GrammaticalNameColumn);
            }

            public bool IsPositionNull()
            {
                return IsNull(table.PositionColumn);
            }

            public bool IsRule_DenyNull()
            {
                return IsNull(table.Rule_DenyColumn);
            }
        }

        public class ClarifierRulesBitSubsRulesDataTable : DataTable, IEnumerable
        {
            public ClarifierRulesBitSubsRulesDataTable()
                : base("ClarifierRulesBitSubsRules")
            {
                // Same layout as the other tables: the Clarifier_Rules_BIT_Subs_Rule itself first,
                // then the InternalCode and Name of its substitute rule.
                ClarifierRulesBitSubsRulesColumn = Columns.Add("ClarifierRulesBitSubsRules", typeof(Clarifier_Rules_BIT_Subs_Rule));
                Substitute_RuleColumn = Columns.Add("Substitute_Rule", typeof(int));
                SubstituteRuleNameColumn = Columns.Add("SubstituteRuleName", typeof(string));
            }

            public DataColumn ClarifierRulesBitSubsRulesColumn { get; private set; }

            public DataColumn Substitute_RuleColumn { get; private set; }

            public DataColumn SubstituteRuleNameColumn { get; private set; }

            public ClarifierRulesBitSubsRulesRow AddClarifierRulesBitSubsRulesRow(Clarifier_Rules_BIT_Subs_Rule SubRule)
            {
                ClarifierRulesBitSubsRulesRow row = (ClarifierRulesBitSubsRulesRow)NewRow();
                // With no Substitute_Rule, both the Substitute_Rule and SubstituteRuleName columns
                // become DBNull together. The Substitute_Rule getter's cast then throws, so test
                // IsSubstituteRuleNameNull before reading it. SubRule itself must not be null.
                row.ItemArray = new object[]
                {
                    SubRule, (object)SubRule.Substitute_Rule?.InternalCode ?? DBNull.Value, (object)SubRule.Substitute_Rule?.Name ?? DBNull.Value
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
                return typeof(ClarifierRulesBitSubsRulesRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ClarifierRulesBitSubsRulesRow(builder);
            }
        }

        public class ClarifierRulesBitSubsRulesRow : DataRow
        {
            private readonly ClarifierRulesBitSubsRulesDataTable table;

            internal ClarifierRulesBitSubsRulesRow(DataRowBuilder builder)
                : base(builder)
            {
                table = (ClarifierRulesBitSubsRulesDataTable)Table;
            }

            public Clarifier_Rules_BIT_Subs_Rule ClarifierRulesBitSubsRules
            {
                get { return (Clarifier_Rules_BIT_Subs_Rule)this[table.ClarifierRulesBitSubsRulesColumn]; }
            }

            public string SubstituteRuleName
            {
                get { return (string)this[table.SubstituteRuleNameColumn]; }
            }

            public int Substitute_Rule
            {
                get { return (int)this[table.Substitute_RuleColumn]; }
            }

            public bool IsSubstituteRuleNameNull()
            {
                return IsNull(table.SubstituteRuleNameColumn);
            }
        }
    }
}
