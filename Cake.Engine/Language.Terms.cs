using System.Collections.Generic;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Language
    {
        /// <summary>
        /// The engine's live terms of this language.
        /// </summary>
        public List<Term> Terms()
        {
            return Engine.Terms.Values.Where(term => term.Language == this && term.State != CAKEElementState.Deleted && term.State != CAKEElementState.REMOVED).ToList();
        }
    }
}
