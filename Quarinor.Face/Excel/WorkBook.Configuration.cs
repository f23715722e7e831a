using System.IO;

namespace Quarinor.Face.Excel
{
    public partial class WorkBook
    {
        /// <summary>
        /// The folder the workbook file is in.
        /// </summary>
        public string LocalLocation
        {
            get { return Path.GetDirectoryName(Location); }
        }

        /// <summary>
        /// Takes up the column mapping kept beside the workbook ("&lt;workbook&gt;.eqa"): false, with the
        /// workbook's test error set, when there is none.
        /// </summary>
        public bool LoadConfiguration()
        {
            if (File.Exists(Path.ChangeExtension(Location, "eqa")))
            {
                TesterWorkbookError = null;
                return true;
            }
            TesterWorkbookError = "The workbook has no column configuration.";
            return false;
        }
    }
}
