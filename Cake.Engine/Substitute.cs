using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    /// <summary>
    /// A stemming substitute of the engine: the text an affix is replaced with in a word form.
    /// </summary>
    public partial class Substitute : SubstituteElement
    {
        public Substitute(CAKEEngine Engine, int InternalCode)
            : base(Engine, InternalCode)
        {
        }

        /// <summary>
        /// The terms the substitute is not applied to.
        /// </summary>
        public List<S_Exception> S_Exceptions()
        {
            return Engine == null ? new List<S_Exception>() : Engine.SubstituteExceptions.Values.Where(exception => exception.Substitute == this).ToList();
        }

        public override string ToString()
        {
            return Substitute;
        }
    }
}
