using System;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class TermTagsRepository
    {
        /// <summary>
        /// The live term tags, by name, for the new-rule wizard's tag combo box.
        /// </summary>
        public Rules_FamiliesDataSet.TermTagForComboBoxDataTable GetTermTagsForComboBox()
        {
            return GetTermTagsForComboBox(tag => true);
        }

        /// <summary>
        /// The live verb tags (the engine's verb tag and the tags below it), by name.
        /// </summary>
        public Rules_FamiliesDataSet.TermTagForComboBoxDataTable GetTermTagsVerbForComboBox()
        {
            return GetTermTagsForComboBox(tag => tag.IsTerm_TagWithinMyAncestors(engine.VerbType));
        }

        private Rules_FamiliesDataSet.TermTagForComboBoxDataTable GetTermTagsForComboBox(Func<Term_Tag, bool> kind)
        {
            Rules_FamiliesDataSet.TermTagForComboBoxDataTable table = new Rules_FamiliesDataSet.TermTagForComboBoxDataTable();
            foreach (Term_Tag tag in engine.Term_Tags.Values.OrderBy(t => t.Description, StringComparer.CurrentCultureIgnoreCase))
            {
                if (tag.State != CAKEElementState.Deleted && kind(tag))
                {
                    table.AddTermTagsRow(tag);
                }
            }
            return table;
        }
    }
}
