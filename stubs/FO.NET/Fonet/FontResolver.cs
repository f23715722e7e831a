// Stand-in part of FO.NET: the fonts PDFsharp draws with, DejaVu Sans (Debian fonts-dejavu-core)
// or, on Windows, Arial, whatever family the XSL-FO names.
using PdfSharp.Fonts;
using System;
using System.IO;

namespace Fonet
{
    internal class FontResolver : IFontResolver
    {
        private static readonly string[] Regular = { "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", @"C:\Windows\Fonts\arial.ttf" };
        private static readonly string[] Bold = { "/usr/share/fonts/truetype/dejavu/DejaVuSans-Bold.ttf", @"C:\Windows\Fonts\arialbd.ttf" };

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo(isBold ? "Bold" : "Regular");
        }

        public byte[] GetFont(string faceName)
        {
            foreach (string path in faceName == "Bold" ? Bold : Regular)
            {
                if (File.Exists(path))
                {
                    return File.ReadAllBytes(path);
                }
            }

            throw new FileNotFoundException("No font file for " + faceName + " (install fonts-dejavu-core).");
        }
    }
}
