using System.Collections.Generic;

namespace Cake.Engine
{
    /// <summary>
    /// What a copy between two engines made of the source's elements in the target, by the source's code: the word
    /// types, the semantics (clusters and relationship types) and the stored configurations (AIs).
    /// </summary>
    public class NotOntologySourceAndTargetCorrespondence
    {
        public Dictionary<int, int> TermTagsCorrespondence { get; } = new Dictionary<int, int>();

        public Dictionary<int, int> SemanticsCorrespondence { get; } = new Dictionary<int, int>();

        public Dictionary<int, AI> AIsCorrespondence { get; } = new Dictionary<int, AI>();
    }

    /// <summary>
    /// How the selected entities are copied into the other engine.
    /// </summary>
    public enum CopyEntitiesMode
    {
        /// <summary>
        /// What the target already holds is kept; the selection is added to it.
        /// </summary>
        copyCompleteDontDeleteOtherDatabase,
        /// <summary>
        /// The main window's copies into a library (IMOLA commits, ACC metadata libraries): the selection is added
        /// to the new library as in copyCompleteDontDeleteOtherDatabase.
        /// </summary>
        RepresentativityFor_SameUri = copyCompleteDontDeleteOtherDatabase,
        PaternalTransferData = copyCompleteDontDeleteOtherDatabase,
        /// <summary>
        /// The main window's library generation: the selection is added to the new library as in
        /// copyCompleteDontDeleteOtherDatabase.
        /// </summary>
        Library = copyCompleteDontDeleteOtherDatabase
    }
}
