// Stand-in for Microsoft.Office.Tools.Word.ContentControl (VSTO, not served): a content control
// of any type, such as a repeating section.
namespace Microsoft.Office.Tools.Word
{
    public class ContentControl : ContentControlBase
    {
        internal ContentControl(Microsoft.Office.Interop.Word.ContentControl control, string name)
            : base(control, name)
        {
        }
    }
}
