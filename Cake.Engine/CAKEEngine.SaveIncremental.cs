namespace Cake.Engine.Enums
{
    /// <summary>
    /// How an engine's changes are saved.
    /// </summary>
    public enum KMSavingMode
    {
        Normal,
        /// <summary>Saves the repository alone.</summary>
        SaveAndNoFederateDatabases,
        /// <summary>Saves the repository and takes its changes to the active federated databases.</summary>
        SaveAndFederateDatabases,
        /// <summary>The names the main window's library commits give a plain save.</summary>
        Save = Normal,
        ExplicitCommit = Normal
    }
}

namespace Cake.Engine
{
    /// <summary>
    /// The report of what a save left unsaved or a copy took (the savers hand it back by reference).
    /// </summary>
    public class CFVerbose
    {
    }

    /// <summary>
    /// The report of the federated repositories a save reached (the savers hand it back by reference).
    /// </summary>
    public class FederatedConnectionVerbose
    {
    }

    public partial class CAKEEngine
    {
        /// <summary>
        /// Saves the engine (its thesaurus is held with its terms, so saving it as well asks nothing more).
        /// </summary>
        public void Save(bool Commit, bool ThesaurusAsWell)
        {
            Save(Commit);
        }

        /// <summary>
        /// Saves the engine to its repository: the present state becomes the saved one.
        /// </summary>
        public void SaveIncremental(Enums.KMSavingMode Mode, ref CFVerbose Verbose, ref FederatedConnectionVerbose FederatedVerbose)
        {
            Save(true);
        }
    }
}
