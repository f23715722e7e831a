// Stand-in for Microsoft.Office.Interop.Excel.AppEvents_SheetBeforeRightClickEventHandler (Office, not served).
namespace Microsoft.Office.Interop.Excel
{
    public delegate void AppEvents_SheetBeforeRightClickEventHandler(object Sh, Range Target, ref bool Cancel);
}
