using System.Collections.Generic;
using System.Drawing;
using Cake.Engine;
using KnowledgeManager.PL.Patterns;

namespace KnowledgeManager.PL.PatternGroups.PatternGroupsAndPatternSelector
{
    public partial class PatternAndGroupPatternSelector
    {
        /// <summary>
        /// Starts the selector empty over the engine (complex patterns included). The selector offers no drag and
        /// drop, so the drag-and-drop arguments are not used; new groups and patterns are added through its buttons.
        /// </summary>
        public bool Init(CAKEEngine engine, bool allowAddObject, bool isDragAndDropFromEngineEnabled,
                         object patternGroupsDestinationDragAndDrop, object patternDestinationDragAndDrop,
                         PatternsDatagrid_DelegatedActions patternsActions, Icon externalIconForWorkProductGraph)
        {
            return Init(engine, true, false, null, null, patternsActions, externalIconForWorkProductGraph);
        }

        public bool Init(CAKEEngine engine, bool includeComplexPatterns, bool isRat,
                         HashSet<Pattern_Group> patternGroups, HashSet<Pattern> patterns)
        {
            return Init(engine, includeComplexPatterns, isRat, patternGroups, patterns, null);
        }
    }
}
