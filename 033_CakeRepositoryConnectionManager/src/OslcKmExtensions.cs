/*
 * Maps a file extension to an OSLC KM type and subtype, writing both through ref parameters and
 * returning whether the extension was recognized. The extension is normalized first, then a switch
 * picks the pair. Empty, unknown or listed-but-unsupported extensions return false and leave the
 * default pair in place.
 */
using Cake.Engine;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// Extensions parsing sets
    /// </summary>
    public class OslcKmExtensions
    {

        /// <summary>
        /// Get OslcKm type and subtype from file extension.
        /// </summary>
        /// <param name="extension">The file extension</param>
        /// <param name="oslcKmType">The OSLC KM type</param>
        /// <param name="oslcKmSubType">The OSLC KM subtype</param>
        /// <returns>True if extension correctly decoded</returns>
        public static bool GetOslcKmTypeAndSubtypeFromExtension(string extension, ref OslcKmType oslcKmType, ref OslcKmSubType oslcKmSubType)
        {

            // Starts false so that any path not reaching a matching case, including null input,
            // reports failure.
            bool result = false;
            // Defaults are written before any check, so callers always receive MagicDraw and XML
            // when the method returns false, for example for null or "json".
            oslcKmType = OslcKmType.MagicDraw;
            oslcKmSubType = OslcKmSubType.XML;

            // Null, empty or whitespace-only input skips the switch and returns false with the
            // defaults.
            if (!string.IsNullOrWhiteSpace(extension))
            {

                // Only one leading dot is removed, before trimming; for example ".XMI" becomes
                // "XMI" and then "xmi", which matches the XMI case.
                if (extension.StartsWith("."))
                {
                    extension = extension.Substring(1, extension.Length - 1);
                }
                extension = extension.Trim().ToLower();

                switch (extension)
                {
                    // Cases that set only the type leave the subtype at its XML default, so "xlsx"
                    // yields Excel with the XML subtype.
                    case "xlsx":
                    case "xlsm":
                    case "xls":
                        result = true;
                        oslcKmType = OslcKmType.Excel;
                        break;
                    case "xmi":
                        result = true;
                        oslcKmType = OslcKmType.MagicDraw;
                        oslcKmSubType = OslcKmSubType.XML;
                        break;
                    case "xml":
                        result = true;
                        oslcKmType = OslcKmType.MagicDraw;
                        oslcKmSubType = OslcKmSubType.UML2;
                        break;
                    case "uml":
                        result = true;
                        oslcKmType = OslcKmType.MagicDraw;
                        oslcKmSubType = OslcKmSubType.UML;
                        break;
                    case "mdl":
                    case "slx":
                        result = true;
                        oslcKmType = OslcKmType.Reqif;
                        break;
                    case "axml":
                        result = true;
                        oslcKmType = OslcKmType.PaperMill;
                        break;
                    case "doc":
                    case "docx":
                    case "pdf":
                    case "csv":
                    case "txt":
                    case "rtf":
                        result = true;
                        oslcKmType = OslcKmType.Prose;
                        break;
                    case "fmu":
                        result = true;
                        oslcKmType = OslcKmType.FMU;
                        break;
                    case "xfm":
                        result = true;
                        oslcKmType = OslcKmType.TopCased;
                        break;
                    case "owl":
                        result = true;
                        oslcKmType = OslcKmType.Owl;
                        break;
                    case "sql":
                        result = true;
                        oslcKmType = OslcKmType.SqlServer;
                        break;
                    // These extensions hit a case but set nothing, so they behave exactly like
                    // unknown extensions: false plus the defaults.
                    case "mo":
                    case "json":
                    case "aird":
                    case "rpy":
                    case "dll":
                        // not supported yet
                        break;
                }

            }

            // True only when one of the matching cases above set it.
            return result;
        }
    }
}
