// Stand-in for DevExpress RichEditDocumentServer (DevExpress.XtraRichEdit): the non-visual rich text document
// that the program loads as RTF, HTML or plain text and reads back in another of these forms. It keeps the
// document as RTF: paragraphs, bold, italic, underline, special characters and PNG/JPEG pictures.
using System;

namespace DevExpress.XtraRichEdit
{
    public partial class RichEditDocumentServer : IDisposable
    {
        private string rtfText = RtfContentWriter.Document(string.Empty);

        public string RtfText
        {
            get { return rtfText; }
            set { rtfText = string.IsNullOrEmpty(value) ? RtfContentWriter.Document(string.Empty) : value; }
        }

        public string HtmlText
        {
            get { return new RtfContentReader(rtfText).Html; }
            set { rtfText = HtmlContentReader.ToRtf(value); }
        }

        /// <summary>The document's text, its paragraphs separated by "\r\n".</summary>
        public string Text
        {
            get { return new RtfContentReader(rtfText).Text; }
            set { rtfText = RtfContentWriter.Document(RtfContentWriter.Escape(value ?? string.Empty)); }
        }

        public void Dispose()
        {
        }
    }
}
