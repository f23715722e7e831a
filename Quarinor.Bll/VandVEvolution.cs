/*
 * Opens or creates the file-backed verification and validation evolution views, and loads views
 * and snapshots from a path, checking that the stored IsVerification flag matches the kind asked
 * for. GetOrCreateEmptyVandVEvolutionView builds the path from name, component and working
 * directory. For an existing file it defers to LoadVandVEvolutionView; otherwise it saves a fresh
 * view there. Both load methods share one pattern: on a kind mismatch they replace errorMessage,
 * set the ref value to null and return false.
 */
using System;
using System.IO;

namespace Quarinor.Bll
{
    /// <summary>
    /// Creates, opens and loads the verification and validation evolution views and snapshots;
    /// a file of the other kind (verification for validation) is refused.
    /// </summary>
    public static class VandVEvolution
    {
        public static bool GetOrCreateEmptyVandVEvolutionView(string name, string description, string codComponent, string workingDirectory, string currentUser, bool isVerification, ref VandVEvolutionView view, ref string viewFilePath, ref string errorMessage)
        {
            // viewFilePath is set before any check, so the caller gets the path back even when
            // loading or saving fails.
            viewFilePath = EvolutionFile.GetViewPath(name, codComponent, workingDirectory);
            if (File.Exists(viewFilePath))
            {
                return LoadVandVEvolutionView(isVerification, viewFilePath, ref view, ref errorMessage);
            }
            // Only a missing file produces a new view, stamped with the current user and local
            // time; an existing file of the wrong kind fails instead of being overwritten.
            view = new VandVEvolutionView { Name = name, Description = description, CodComponent = codComponent, IsVerification = isVerification, CreatedBy = currentUser, CreationDate = DateTime.Now };
            return EvolutionFile.Save(viewFilePath, view, ref errorMessage);
        }

        public static bool LoadVandVEvolutionView(bool isVerification, string path, ref VandVEvolutionView view, ref string errorMessage)
        {
            // The && short-circuits, so IsVerification is read only after a successful load.
            // Example: isVerification true and a file holding a validation view give the message
            // "... holds a validation view.", view null and false.
            if (EvolutionFile.Load(path, ref view, ref errorMessage) && view.IsVerification == isVerification)
            {
                return true;
            }
            // When Load failed and left view null, errorMessage stays as Load set it.
            if (view != null)
            {
                errorMessage = string.Format("The file '{0}' holds a {1} view.", path, view.IsVerification ? "verification" : "validation");
                view = null;
            }
            return false;
        }

        public static bool LoadVandVSnapshotByPath(bool isVerification, string path, ref VandVEvolutionSnapshot snapshot, ref string errorMessage)
        {
            // Same rule as for views: a snapshot of the other kind is refused and nulled.
            if (EvolutionFile.Load(path, ref snapshot, ref errorMessage) && snapshot.IsVerification == isVerification)
            {
                return true;
            }
            if (snapshot != null)
            {
                errorMessage = string.Format("The file '{0}' holds a {1} snapshot.", path, snapshot.IsVerification ? "verification" : "validation");
                snapshot = null;
            }
            return false;
        }
    }
}
