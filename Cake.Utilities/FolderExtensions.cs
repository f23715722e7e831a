using System;
using System.IO;

namespace Cake.Utilities
{
    public static class FolderExtensions
    {
        /// <summary>
        /// Makes sure the folder of the file path exists (creating it when missing); false when the path names no
        /// folder or the folder cannot be made.
        /// </summary>
        public static bool CheckPath(string filePath)
        {
            try
            {
                string folder = Path.GetDirectoryName(filePath);
                if (string.IsNullOrEmpty(folder))
                {
                    return false;
                }
                Directory.CreateDirectory(folder);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
