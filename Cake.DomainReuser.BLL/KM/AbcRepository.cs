using System.Data;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine's tokenization rules (Abc) as the text-transformations screen edits them.
    /// </summary>
    public class AbcRepository
    {
        public AbcRepository(CAKEEngine engine)
        {
            Engine = engine;
        }

        public CAKEEngine Engine { get; private set; }

        /// <summary>
        /// The rule classes for the type filter (Id: the class, Name: what it shows), Undefined (any) first.
        /// </summary>
        public DataTable GetAbcTypesForComboBox()
        {
            DataTable types = new DataTable("AbcTypes");
            types.Columns.Add("Id", typeof(ABCTypes));
            types.Columns.Add("Name", typeof(string));
            types.Rows.Add(ABCTypes.Undefined, string.Empty);
            types.Rows.Add(ABCTypes.British, "Numbers in words");
            types.Rows.Add(ABCTypes.SeparatorSymbols, "Separator symbols");
            return types;
        }

        public bool DeleteAbc(Abc abc)
        {
            if (abc == null)
            {
                return false;
            }
            abc.State = CAKEElementState.Deleted;
            return Engine.Abcs.Remove(abc.InternalCode);
        }

        /// <summary>
        /// A copy of the rule (its values, class, expression and description).
        /// </summary>
        public bool DuplicateAbc(Abc abc, ref Abc duplicatedAbc)
        {
            duplicatedAbc = Engine.AddAbc(abc.A, abc.B, abc.C, abc.RegularExpression, abc.Description);
            duplicatedAbc.RunIteratively = abc.RunIteratively;
            return true;
        }
    }
}
