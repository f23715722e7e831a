using System;
using System.IO;

namespace Quarinor.Bll
{
    /// <summary>
    /// Creates, opens and loads the quality evolution views and snapshots.
    /// </summary>
    public static class QualityEvolution
    {
        /// <summary>
        /// Opens the view of that name if its file exists, else creates it empty and saves it.
        /// </summary>
        public static bool GetOrCreateEmptyQualityEvolutionView(string name, string description, string codComponent, string workingDirectory, DataBaseManager databaseManager, string currentUser, ref QualityEvolutionView view, ref string viewFilePath, ref string errorMessage)
        {
            viewFilePath = EvolutionFile.GetViewPath(name, codComponent, workingDirectory);
            if (File.Exists(viewFilePath))
            {
                return LoadQualityEvolutionView(viewFilePath, ref view, ref errorMessage);
            }
            view = new QualityEvolutionView { Name = name, Description = description, CodComponent = codComponent, CreatedBy = currentUser, CreationDate = DateTime.Now };
            return EvolutionFile.Save(viewFilePath, view, ref errorMessage);
        }

        public static bool LoadQualityEvolutionView(string path, ref QualityEvolutionView view, ref string errorMessage)
        {
            return EvolutionFile.Load(path, ref view, ref errorMessage);
        }

        public static bool LoadQualityEvolutionSnapshotByPath(string path, ref QualityEvolutionSnapshot snapshot, ref string errorMessage)
        {
            return EvolutionFile.Load(path, ref snapshot, ref errorMessage);
        }
    }
}
