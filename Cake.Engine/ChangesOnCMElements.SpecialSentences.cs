using System.Collections.Generic;

namespace Cake.Engine
{
    public partial class ChangesOnCMElements
    {
        /// <summary>
        /// The special-sentence types (by name) the engine has and the compared side has not, those both have whose
        /// sentences differ, and those only the compared side has; filled in place by the main window's comparison.
        /// </summary>
        public HashSet<string> AddedSpecialSentences = new HashSet<string>();

        public HashSet<string> ModifiedSpecialSentences = new HashSet<string>();

        public HashSet<string> RemovedSpecialSentences = new HashSet<string>();
    }
}
