/*
 * Builds file paths under the shared Common Documents folder, nested inside fixed application and
 * product folder names, with "Documentation" and "Logo" subfolders. A document path can be swapped
 * for a variant tagged with the current UI culture when that file exists. The logo is stored under
 * the base name "logo" with its original extension. Lookup accepts only extensions from
 * ValidLogoExtensions, a list built lazily from a static array.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Cake.DomainReuser
{
    public static class DocumentsUtil
    {
        /// <summary>
        /// Lazily filled copy of validLogoExtensions; stays null until ValidLogoExtensions is first
        /// read.
        /// </summary>
        static List<string> myValidLogoExtensions;

        #region Private Static Methods

        /// <summary>
        /// Gets the name of the application folder.
        /// </summary>
        /// <returns>
        /// The name of the application folder.
        /// </returns>
        private static string GetAppFolderName()
        {
            return "MiviDor";
        }

        /// <summary>
        /// Gets the name of the product folder.
        /// </summary>
        /// <returns>
        /// The name of the product folder.
        /// </returns>
        private static string GetProductFolderName()
        {
           return "knowledgeManager";
        }

        #endregion

        #region New Code :) 

        /// <summary>
        /// Gets the full path to a localized document.
        /// </summary>
        /// <param name="fullPath">The full path to a document.</param>
        /// <returns>
        /// The full path to the localized document, 
        /// if this version of the document exists.
        /// Otherwise, the path returned is the same 
        /// as the parameter: <paramref name="fullPath"/>
        /// </returns>
        public static string GetDocumentLocalizedFullPath(string fullPath)
        {
            // Tries the full culture tag first, then the parent culture's tag, and otherwise keeps
            // the original. For "guide.pdf" under pt-BR it checks "guide.pt-BR.pdf", then
            // "guide.pt.pdf", and finally returns "guide.pdf".
            string ietfLanguageTag = CultureInfo.CurrentUICulture.IetfLanguageTag;
            string localizedDocumentFullPath = Path.Combine(Path.GetDirectoryName(fullPath), Path.GetFileNameWithoutExtension(fullPath) + "." + ietfLanguageTag + Path.GetExtension(fullPath));

            if (!File.Exists(localizedDocumentFullPath))
            {
                if (CultureInfo.CurrentUICulture.Parent != null)
                {
                    string ietfLanguageTagFromParent = CultureInfo.CurrentUICulture.Parent.IetfLanguageTag;
                    localizedDocumentFullPath = Path.Combine(Path.GetDirectoryName(fullPath), Path.GetFileNameWithoutExtension(fullPath) + "." + ietfLanguageTagFromParent + Path.GetExtension(fullPath));

                    if (File.Exists(localizedDocumentFullPath))
                    {
                        fullPath = localizedDocumentFullPath;
                    }
                }
            }
            else
            {
                fullPath = localizedDocumentFullPath;
            }

            return fullPath;
        }

        /// <summary>
        /// Gets the full path to a new localized document.
        /// </summary>
        /// <param name="fullPath">The full path to a document.</param>
        /// <returns>
        /// The same path as the parameter: <paramref name="fullPath"/>
        /// </returns>
        public static string GetNonExistingDocumentLocalizedFullPath(string fullPath)
        {
            string ietfLanguageTag = CultureInfo.CurrentUICulture.IetfLanguageTag;
            string localizedDocumentFullPath = Path.Combine(Path.GetDirectoryName(fullPath), Path.GetFileNameWithoutExtension(fullPath) + "." + ietfLanguageTag + Path.GetExtension(fullPath));

            return fullPath;
        }

        /// <summary>
        /// Gets the full path to a document.
        /// </summary>
        /// <param name="fileName">Name of the document to get the full path.</param>
        /// <param name="filePath">Path to the document, without root path.</param>
        /// <returns>
        /// The full path to a document.
        /// </returns>
        public static string GetDocumentFullPath(string fileName, string filePath)
        {
            // Example: fileName "a.pdf" with filePath "x" yields Common Documents\app
            // folder\product folder\Documentation\x\a.pdf. A rooted filePath or fileName makes
            // Path.Combine discard the parts before it.
            string fullPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), GetAppFolderName(),
                                           GetProductFolderName(), "Documentation", filePath, fileName);

            return fullPath;
        }

        /// <summary>
        /// Gets the new full path to the logo.
        /// </summary>
        /// <param name="fileName">Name of the logo file.</param>
        /// <returns>
        /// The new full path to the logo.
        /// </returns>
        public static string GetNewLogoFullPath(string fileName)
        {
            string fullPath = null;

            // A null or empty name gives null. Otherwise only the extension is kept, so
            // "brand.PNG" becomes "logo.PNG" in the Logo folder.
            if (!string.IsNullOrEmpty(fileName))
            {
                string extension = Path.GetExtension(fileName);

                fileName = "logo" + extension;
                fullPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), GetAppFolderName(),
                                           GetProductFolderName(), "Logo", fileName);
            }
            
            return fullPath;
        }

        /// <summary>
        /// Gets the full path to the logo without extension.
        /// </summary>
        /// <returns>
        /// The full path to the logo without extension".
        /// </returns>
        public static string GetLogoFullPath()
        {
            string fullPath = null;
            string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), GetAppFolderName(), GetProductFolderName(), "Logo");
            // A missing folder gives null here instead of letting Directory.GetFiles throw.
            string[] files = Directory.Exists(filePath) ? Directory.GetFiles(filePath, "logo.*") : null;

            if (files != null && files.Length > 0)
            {
                // Extensions are compared case-insensitively, so "logo.PNG" matches ".png", while
                // a file such as "logo.txt" is skipped.
                var validFiles = files.Cast<string>().Where(file => ValidLogoExtensions.Any(extension => string.Compare(extension, Path.GetExtension(file), true) == 0)).ToList();


                // Returns the first match in the order Directory.GetFiles produced; with no match
                // the result stays null.
                if (validFiles != null)
                    if (validFiles.Count > 0)
                        fullPath = validFiles.First();
            }

            return fullPath;
        }

        #region Properties 

        /// <summary>
        /// Extensions include their leading dot, the form Path.GetExtension returns.
        /// </summary>
        private static readonly string[] validLogoExtensions = {".bmp", ".dib", ".jpg", ".jpeg", ".jpe", ".jfif", ".gif", ".tiff", ".tiff", ".png", ".ico"};
        public static List<string> ValidLogoExtensions
        {
            get
            {
                // Built on first read and reused afterwards. Every caller gets the same List
                // instance, so changes made through it affect later GetLogoFullPath calls.
                if (myValidLogoExtensions == null)
                {
                    myValidLogoExtensions = new List<string>();
                    foreach (string ext in validLogoExtensions)
                    {
                        myValidLogoExtensions.Add(ext);
                    }
                }

               

                return myValidLogoExtensions;
            }
        }

        #endregion


        #endregion
    }
}
