using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    /// <summary>
    /// How a transformation keeps the place of a slot: the path "pattern/slot[/slot...]" of codes, the pattern's
    /// code first, then those of the slots down to it (as the transformation generator reads it).
    /// </summary>
    public static class InverseIndexerConstants
    {
        public const char PathSeparator = '/';

        public static string ConvertPathToSave(Pattern Pattern, List<int> Path)
        {
            if (Pattern == null || Path == null)
            {
                return null;
            }
            return string.Join(PathSeparator.ToString(), new[] { Pattern.InternalCode }.Concat(Path));
        }

        public static string ConvertPathToSave(Pattern Pattern, List<Pattern_SLOT> Path)
        {
            return Path != null ? ConvertPathToSave(Pattern, Path.Select(slot => slot.InternalCode).ToList()) : null;
        }
    }
}
