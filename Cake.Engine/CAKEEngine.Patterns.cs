using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The engine's pattern of that name (its description); null when none has it.
        /// </summary>
        public Pattern PatternFromName(string Name)
        {
            return Patterns.Values.FirstOrDefault(pattern => pattern.State != CAKEElementState.Deleted && string.Equals(pattern.Description, Name));
        }
    }
}
