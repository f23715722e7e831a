using System;
using System.IO;
using System.IO.Compression;

namespace Cake.Engine
{
    /// <summary>
    /// The engine's file compression (the files the program sends or keeps packed).
    /// </summary>
    public static partial class SevenZipBase
    {
        /// <summary>
        /// Compresses the file into a new file of the temporary folder, whose path goes back in compressedFileName.
        /// False (and no path) when the file cannot be read or written.
        /// </summary>
        public static bool CompressFileInTempFileName(string fileName, ref string compressedFileName)
        {
            string target = Path.Combine(Path.GetTempPath(), Path.GetFileName(fileName) + "." + Guid.NewGuid().ToString("N") + ".gz");
            try
            {
                using (FileStream source = File.OpenRead(fileName))
                using (FileStream destination = File.Create(target))
                using (GZipStream compressor = new GZipStream(destination, CompressionMode.Compress))
                {
                    source.CopyTo(compressor);
                }
                compressedFileName = target;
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
        }
    }
}
