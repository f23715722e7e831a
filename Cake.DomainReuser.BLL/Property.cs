using System.Collections.Generic;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// A metaproperty of an artifact as its content tree shows it: the metas that make it (those of one complex
    /// metaproperty, or a lone meta).
    /// </summary>
    public class Property : List<Meta>
    {
        public Property(IEnumerable<Meta> metas)
            : base(metas)
        {
        }

        public override string ToString()
        {
            return string.Join("; ", this);
        }
    }
}
