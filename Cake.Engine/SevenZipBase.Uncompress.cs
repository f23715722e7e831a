using System;
using System.IO;
using System.IO.Compression;

namespace Cake.Engine
{
    public static partial class SevenZipBase
    {
        /// <summary>
        /// Compresses the file into the given path (replaced when it exists). False when the file cannot be read or the
        /// path written.
        /// </summary>
        public static bool CompressFileToTheGivenPath(string fileName, string compressedFileName)
        {
            try
            {
                string folder = Path.GetDirectoryName(Path.GetFullPath(compressedFileName));
                Directory.CreateDirectory(folder);
                using (FileStream source = File.OpenRead(fileName))
                using (FileStream destination = File.Create(compressedFileName))
                using (GZipStream compressor = new GZipStream(destination, CompressionMode.Compress))
                {
                    source.CopyTo(compressor);
                }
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

        /// <summary>
        /// Uncompresses a file compressed by this class into the folder of that name under the temporary folder, with the
        /// compressed file's name; its path goes back in uncompressedFileName. An existing file of that name is replaced
        /// with overwrite, else the file gets a new name. False (and the path left as it was) when the file is not a
        /// compressed file or cannot be read or written.
        /// </summary>
        public static bool UncompressFile(string compressedFileName, string folderName, ref string uncompressedFileName, bool overwrite = false)
        {
            string folder = Path.Combine(Path.GetTempPath(), folderName ?? string.Empty);
            string target = Path.Combine(folder, Path.GetFileName(compressedFileName));
            if (!overwrite && File.Exists(target))
            {
                target = Path.Combine(folder, Path.GetFileNameWithoutExtension(compressedFileName) + "." + Guid.NewGuid().ToString("N") + Path.GetExtension(compressedFileName));
            }
            try
            {
                Directory.CreateDirectory(folder);
                using (FileStream source = File.OpenRead(compressedFileName))
                using (GZipStream decompressor = new GZipStream(source, CompressionMode.Decompress))
                using (FileStream destination = File.Create(target))
                {
                    decompressor.CopyTo(destination);
                }
                uncompressedFileName = target;
                return true;
            }
            catch (InvalidDataException)
            {
                File.Delete(target);
                return false;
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

        public static bool UncompressFile(string compressedFileName, string folderName, out string uncompressedFileName)
        {
            uncompressedFileName = null;
            return UncompressFile(compressedFileName, folderName, ref uncompressedFileName, false);
        }
    }
}
