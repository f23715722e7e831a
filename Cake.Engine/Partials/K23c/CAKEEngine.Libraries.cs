using System.Diagnostics;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Imports the library again over the one with that code: the library is imported as ImportLibrary does, and
        /// then the library it replaces is taken out of the repository's libraries (Result says whether it could be).
        /// </summary>
        public bool OverwriteLibrary(CAKEEngine LibraryEngine, int LibraryCode, bool FromLibraryFile, LibType Type, string Uri, string Description,
            double Version, int Order, string Comments, bool IsQualityCertificate, out int ProcessedItems, out string Error, out CopyLibraryResult Result)
        {
            Result = new CopyLibraryResult();
            Library previous;
            Libraries.TryGetValue(LibraryCode, out previous);
            Stopwatch timer;
            if (!ImportLibrary(LibraryEngine, FromLibraryFile, Type, Uri, Description, Version, Order, Comments, IsQualityCertificate,
                out ProcessedItems, out Error, out timer, false))
            {
                return false;
            }
            Result.PreviousLibDeletionSuccess = RemoveLibrary(previous);
            return true;
        }

        /// <summary>
        /// Empties the repository's knowledge so that it can be made into a library: its terms and their relations,
        /// the domain's relationships, the patterns, qualifications, suggestions and the libraries it had imported.
        /// Word types, semantics, languages, users and configurations stay.
        /// </summary>
        public void EmptyDBAndCleanEngine()
        {
            DomainArtifact.RSHPs.Clear();
            TermRelations.Clear();
            Terms.Clear();
            Patterns.Clear();
            Qualifications.Clear();
            Suggestions.Clear();
            Libraries.Clear();
        }
    }
}
