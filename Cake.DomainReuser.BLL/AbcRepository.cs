using System.Data;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine's tokenization rules (Abc) as the text-transformations screen edits them.
    /// </summary>
    public partial class AbcRepository
    {
        public AbcRepository(CAKEEngine engine)
        {
            Engine = engine;
        }

        public CAKEEngine Engine { get; private set; }

        /// <summary>
        /// The rule classes for the type filter (Id: the class number, Name: what it shows), Undefined (any) first.
        /// </summary>
        public DataTable GetAbcTypesForComboBox()
        {
            DataTable types = new DataTable("AbcTypes");
            types.Columns.Add("Id", typeof(int));
            types.Columns.Add("Name", typeof(string));
            types.Rows.Add((int)ABCTypes.Undefined, string.Empty);
            types.Rows.Add((int)ABCTypes.British, "Numbers in words");
            types.Rows.Add((int)ABCTypes.SeparatorSymbols, "Separator symbols");
            return types;
        }

        /// <summary>
        /// False when another rule of the class has the same values (A, B) and regular expression.
        /// </summary>
        public bool ValidateAbc(Abc abc, int c, string a, string b, string regularExpression)
        {
            return !Engine.Abcs.Values.Any(other => other != abc && other.State != CAKEElementState.Deleted && other.C == c
                && (other.A ?? string.Empty) == (a ?? string.Empty) && (other.B ?? string.Empty) == (b ?? string.Empty)
                && (other.RegularExpression ?? string.Empty) == (regularExpression ?? string.Empty));
        }

        public Abc InsertAbc(int c, string a, string b, string regularExpression, string description, bool runIteratively)
        {
            Abc abc = Engine.AddAbc(a, b, c, regularExpression, description);
            abc.RunIteratively = runIteratively;
            return abc;
        }

        public bool UpdateAbc(Abc abc, int c, string a, string b, string regularExpression, string description, bool runIteratively)
        {
            abc.C = c;
            abc.A = a;
            abc.B = b;
            abc.RegularExpression = regularExpression;
            abc.Description = description;
            abc.RunIteratively = runIteratively;
            if (abc.State != CAKEElementState.NEW)
            {
                abc.State = CAKEElementState.Modified;
            }
            return true;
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
