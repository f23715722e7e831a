using System;
using System.IO;
using System.Xml.Serialization;

namespace Quarinor.Bll
{
    /// <summary>
    /// Reads and writes the evolution views and snapshots as XML files, reporting failures
    /// through an error message instead of throwing.
    /// </summary>
    internal static class EvolutionFile
    {
        internal const string Extension = ".xml";

        internal static bool Load<T>(string path, ref T item, ref string errorMessage) where T : class
        {
            item = null;
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                errorMessage = string.Format("The file '{0}' does not exist.", path);
                return false;
            }
            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    item = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
            }
            catch (InvalidOperationException exp)
            {
                errorMessage = string.Format("The file '{0}' is not a valid {1}: {2}", path, typeof(T).Name, exp.Message);
                return false;
            }
            return item != null;
        }

        internal static bool Save<T>(string path, T item, ref string errorMessage)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (FileStream stream = File.Create(path))
                {
                    new XmlSerializer(typeof(T)).Serialize(stream, item);
                }
                return true;
            }
            catch (Exception exp) when (exp is IOException || exp is UnauthorizedAccessException)
            {
                errorMessage = exp.Message;
                return false;
            }
        }

        /// <summary>
        /// The file of a named view: in the working directory, or when that is blank in the
        /// component's folder under the user's application data.
        /// </summary>
        internal static string GetViewPath(string name, string codComponent, string workingDirectory)
        {
            string directory = workingDirectory;
            if (string.IsNullOrWhiteSpace(directory))
            {
                directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Quarinor", codComponent ?? string.Empty);
            }
            foreach (char invalid in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(invalid, '_');
            }
            return Path.Combine(directory, name + Extension);
        }
    }
}
