using System.Collections.Generic;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// A stemming affix of the engine: a suffix ("S") or prefix ("P") that the stemming substitutes replace.
    /// </summary>
    public partial class Affix : CAKEElement
    {
        public Affix(CAKEEngine Engine, int InternalCode, string Item, string Type)
            : base(Engine, InternalCode)
        {
            this.Item = Item;
            this.Type = Type;
        }

        /// <summary>
        /// The affix's text.
        /// </summary>
        public string Item { get; set; }

        /// <summary>
        /// "S" for a suffix, "P" for a prefix.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// The substitutes of this affix (deleted ones too when asked).
        /// </summary>
        public List<Substitute> Substitutes(bool IncludeDeleted)
        {
            return Engine == null ? new List<Substitute>() : Engine.Substitutes.Values
                .Where(substitute => substitute.Affix == this && (IncludeDeleted || substitute.State != CAKEElementState.Deleted))
                .ToList();
        }

        public override string ToString()
        {
            return Item;
        }
    }
}
