// Stand-in for Microsoft.Office.Tools.Word.RichTextContentControl (VSTO, not served).
namespace Microsoft.Office.Tools.Word
{
    public class RichTextContentControl : ContentControlBase
    {
        internal RichTextContentControl(Microsoft.Office.Interop.Word.ContentControl control, string name)
            : base(control, name)
        {
        }
    }
}
