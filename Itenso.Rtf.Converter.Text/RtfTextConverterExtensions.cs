using DevExpress.XtraRichEdit;
using System;

namespace Itenso.Rtf.Converter.Text {
    /// <summary>
    /// Converts texts between RTF, HTML and plain text through a non-visual RichEdit document server.
    /// </summary>
    public static class RtfTextConverterExtensions {
        /// <summary>Every RTF text starts with this group and control word.</summary>
        private const string RTF_START = @"{\rtf";

        /// <summary>
        /// Loads the text in its language into the document server and reads the document back in the target language.
        /// </summary>
        /// <param name="sourceType">Language of <paramref name="text"/>.</param>
        /// <param name="targetType">Language of the result.</param>
        /// <param name="text">Text to convert.</param>
        /// <param name="documentServer">Document server used for the conversion; a new one is created when null.</param>
        /// <param name="prepareDocument">Optional step run on the loaded document before it is read back.</param>
        /// <returns>The text in the target language.</returns>
        public static string GetFormattedText(TypeOfText sourceType, TypeOfText targetType, string text,
            ref RichEditDocumentServer documentServer, Action<RichEditDocumentServer> prepareDocument) {
            if (documentServer == null) {
                documentServer = new RichEditDocumentServer();
            }
            switch (sourceType) {
                case TypeOfText.RTF:
                    documentServer.RtfText = text;
                    break;
                case TypeOfText.HTML:
                    documentServer.HtmlText = text;
                    break;
                default:
                    documentServer.Text = text;
                    break;
            }
            prepareDocument?.Invoke(documentServer);
            switch (targetType) {
                case TypeOfText.RTF:
                    return documentServer.RtfText;
                case TypeOfText.HTML:
                    return documentServer.HtmlText;
                default:
                    return documentServer.Text;
            }
        }

        /// <summary>
        /// Tells whether the text is RTF: it starts, after any white space, with "{\rtf".
        /// </summary>
        public static bool IsRTF(this string textToCheckFormat) {
            return !string.IsNullOrWhiteSpace(textToCheckFormat) &&
                textToCheckFormat.TrimStart().StartsWith(RTF_START, StringComparison.Ordinal);
        }

        /// <summary>
        /// Obtains the plain text of an RTF text, its paragraphs separated by new lines. Any format is ignored.
        /// </summary>
        public static string GetPlainTextFromRtf(this string rtf) {
            string plainText = string.Empty;
            if (!string.IsNullOrWhiteSpace(rtf)) {
                RichEditDocumentServer document_server = null;
                plainText = GetFormattedText(TypeOfText.RTF, TypeOfText.PLAIN, rtf, ref document_server, null);
                document_server.Dispose();
            }
            return plainText;
        }
    }
}
