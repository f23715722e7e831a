// Stand-in for Microsoft.Office.Interop.Word.OLEFormat (Office, not served).
namespace Microsoft.Office.Interop.Word
{
    public class OLEFormat
    {
        internal OLEFormat(string classType)
        {
            ClassType = classType;
            if (classType == "Excel.Chart")
            {
                Object = new Microsoft.Office.Interop.Excel.Workbook();
            }
        }

        public string ClassType { get; }

        /// <summary>
        /// The embedded object; late bound as in Office's interop types.
        /// </summary>
        public dynamic Object { get; }
    }
}
