// Part of the DevExpress rich-edit stand-in: gives PDFsharp the fonts of its PDF export. Every family is drawn
// with the Segoe WP faces that PDFsharp ships, so that the export needs no fonts installed on the machine.
using PdfSharp.Fonts;
using PdfSharp.WPFonts;

namespace DevExpress.XtraRichEdit
{
    internal class StandInFontResolver : IFontResolver
    {
        private static readonly object Sync = new object();

        public static void EnsureInstalled()
        {
            lock (Sync)
            {
                if (GlobalFontSettings.FontResolver == null)
                {
                    GlobalFontSettings.FontResolver = new StandInFontResolver();
                }
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
            => new FontResolverInfo(bold ? "SegoeWP-Bold" : "SegoeWP", false, italic);

        public byte[] GetFont(string faceName)
            => faceName == "SegoeWP-Bold" ? FontDataHelper.SegoeWPBold : FontDataHelper.SegoeWP;
    }
}
