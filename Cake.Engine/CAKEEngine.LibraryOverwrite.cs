using System.Diagnostics;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Imports the library again over the one with that code: the library it replaces is taken out of the
        /// repository's libraries with its knowledge (Result says whether it could be), and the library is imported as
        /// ImportLibrary does, so that what the new version dropped is gone.
        /// </summary>
        public bool OverwriteLibrary(CAKEEngine LibraryEngine, int LibraryCode, bool FromLibraryFile, LibType Type, string Uri, string Description,
            double Version, int Order, string Comments, bool IsQualityCertificate, out int ProcessedItems, out string Error, out CopyLibraryResult Result)
        {
            Result = new CopyLibraryResult();
            Library previous;
            Libraries.TryGetValue(LibraryCode, out previous);
            Stopwatch timer;
            if (LibraryEngine != null)
            {
                Result.PreviousLibDeletionSuccess = RemoveLibrary(previous);
            }
            return ImportLibrary(LibraryEngine, FromLibraryFile, Type, Uri, Description, Version, Order, Comments, IsQualityCertificate,
                out ProcessedItems, out Error, out timer, false);
        }

        /// <summary>
        /// Empties the repository's knowledge so that it can be made into a library: its terms and their relations,
        /// the domain's relationships, the patterns and their groups, the tokenization, tagging and RBS rules,
        /// qualifications, suggestions and the libraries it had imported.
        /// Word types, semantics, languages, users and configurations stay.
        /// </summary>
        public void EmptyDBAndCleanEngine()
        {
            DomainArtifact.RSHPs.Clear();
            TermRelations.Clear();
            Terms.Clear();
            Patterns.Clear();
            Pattern_Groups.Clear();
            Abcs.Clear();
            ClarifierRules.Clear();
            RBS_Rules.Clear();
            Qualifications.Clear();
            Suggestions.Clear();
            Libraries.Clear();
        }
    }
}
