// Stand-in for Microsoft.Office.Interop.Word.ApplicationEvents4_WindowBeforeRightClickEventHandler (Office, not served).
namespace Microsoft.Office.Interop.Word
{
    public delegate void ApplicationEvents4_WindowBeforeRightClickEventHandler(Selection Sel, ref bool Cancel);
}
