using System.IO;

namespace Cake.Engine
{
    /// <summary>
    /// Deleting the temporary files and folders the knowledge manager leaves (extracted libraries, downloaded updates).
    /// </summary>
    public static class FileUtilQEBase
    {
        /// <summary>
        /// Deletes the file when there is one at the path.
        /// </summary>
        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Deletes the folder, with all it holds, when there is one at the path.
        /// </summary>
        public static void DeleteFolder(string path)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }
    }
}
