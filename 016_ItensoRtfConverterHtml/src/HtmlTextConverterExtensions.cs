using DevExpress.XtraRichEdit;
using Itenso.Rtf.Converter.Text;
using Itenso.Rtf.Interpreter;
using Itenso.Rtf.Support;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Itenso.Rtf.Converter.Html {
    /// <summary>
    /// Stores tag and image-block swaps in static dictionaries shared by every call, so each save
    /// must be followed by its own restore before another conversion starts.
    /// </summary>
    public static class HtmlTextConverterExtensions {
        /// &nbsp;
        private const string NBSP = "&nbsp;";
        /// <summary>Plain space</summary>
        private const string SPACE = " ";
        /// <summary>Empty string tag to be removed from the result if exists.</summary>
        private const string EMPTY_HTML32 = "<p>&nbsp;</p>\r\n";
        /// <summary>Regex to indentify a start tag with any attributes.</summary>
        private const string startTag = "<{0}[^>|>]*>";
        /// <summary>Regex to identify an end tag.</summary>
        private const string endTag = "</{0}[^>|>]*>";
        /// <summary>Regex used to search any span insert for an specific tag.</summary>
        private const string searchSpanInserted = @"<p><span[^>|>]*>{0}</span></p>";
        /// <summary>Regex used to search any key previously inserted by the tool.</summary>
        private const string searchKeysInserted = @"(?<span><p><span[^>|>]*>)(?<keys>(?<oneKey>(-*.*{0}\s*)*))(?<endSpan></span></p>)";
        /// <summary>Format to make a new tag span insert.</summary>
        private const string insertSpan = @"<span>{0}</span>";
        /// <summary>Separator symbol to determine the end of a tag and the beginning of the next tag.</summary>
        private const char separateSymbol = '#';
        /// <summary>To join two strings</summary>
        private const string JOIN2 = @"{0}{1}";
        /// <summary>To identify any key found searched in searchKeysInserted regex.</summary>
        private const string Keys = "keys";
        /// <summary>Tags that will be swithced with insert marks.</summary>
        private static readonly string[] Tags = new string[] { "table", "th", "tr", "td" };
        /// <summary>Set of new - original tags</summary>
        private static Dictionary<string, string> NewAndOriginalTag = null;
        /// <summary>Contains the original src and the new src</summary>
        private static Dictionary<string, string> NewAndOriginalSRC;

        /// <summary>
        /// Gets an HTML 3.2 based on RTF specified by the text (rtf), according to the RTF provided, the method
        /// makes the proper changes to maintain the same appearance as the RTF given, each tag and each attribute 
        /// will be converted to its HTML 3.2 equivalent.
        /// </summary>
        /// <param name="rtf">RTF language to be converted to HTML 3.2</param>
        /// <returns>HTML 3.2</returns>
        public static string GetHTML32FromRTF(this string rtf) {
            string resultHTML32 = string.Empty;
            // Null, empty or whitespace input returns an empty string without creating a document
            // server.
            if (!string.IsNullOrWhiteSpace(rtf)) {
                RichEditDocumentServer document_server = new RichEditDocumentServer();                
                document_server.RtfText = rtf;
                // The server is disposed only after the HTML has been produced, because the
                // conversion reads its RtfText.
                resultHTML32 = GetHTML32FromRichEditControlInitialized(document_server);
                if (document_server != null) {
                    document_server.Dispose();
                    document_server = null;
                }
            }
            return resultHTML32;
        }

        /// <summary>
        /// Gets an HTML 3.2 based on HTML 4.0 or the language specified by the text (html), according to the HTML 4.0 provided, the method
        /// makes the proper changes to maintain the same appearance as the HTML 4.0 given, each tag and each attribute 
        /// will be converted to its HTML 3.2 equivalent.
        /// </summary>
        /// <param name="html">text in HTML 4.0 language to be converted to HTML 3.2</param>
        /// <returns>HTML 3.2</returns>
        public static string GetHTML32FromHTML(this string html) {
            string resultHTML32 = string.Empty;
            string htmlRender = html;
            string textHTMLWithoutNBSP = string.Empty;
            if (!string.IsNullOrWhiteSpace(htmlRender)) {                
                // Image paragraphs are swapped for placeholders before RichEdit parses the HTML.
                // The originals are put back by RestoreSRCChangeInHTML at the end of
                // GetHTML32FromRichEditControlInitialized.
                htmlRender = SaveAndChangeSRCInHTML(htmlRender);                
                RichEditDocumentServer document_server = new RichEditDocumentServer();
                document_server.HtmlText = htmlRender;
                // The HTML is read back from the server, its &nbsp; entities are turned into plain
                // spaces, and the result is loaded again before converting.
                textHTMLWithoutNBSP = document_server.HtmlText.Replace(NBSP, SPACE);
                document_server.HtmlText = textHTMLWithoutNBSP;
                resultHTML32 = GetHTML32FromRichEditControlInitialized(document_server);
            }            
            return resultHTML32;
        }

        /// <summary>
        /// Gets an HTML 3.2 based on the non-visual IRichEditControl already initilized with specific text language provided by the IRichEditControl.
        /// The only language clue content the IRichEditControl is the code language: RTF or HTML.
        /// According to the language provided, the method makes the proper changes to maintain the same lcontent provided by the IRichEditControl
        /// to HTML 3.2, each tag and each attribute will be converted to its HTML 3.2 equivalent.
        /// </summary>
        /// <param name="non_VisualRichEditControl">An initialized IRichEditControl with RTF content</param>
        /// <returns>HTML 3.2</returns>
        public static string GetHTML32FromRichEditControlInitialized(RichEditDocumentServer non_VisualRichEditControl) {
            string resultHTML32 = string.Empty;
            if (non_VisualRichEditControl != null) {
                // Table tags are replaced with text markers in the HTML before the RTF is read
                // back, so they pass through the RTF-to-HTML conversion as ordinary text.
                non_VisualRichEditControl.HtmlText = SaveAndChangeTagsInHTML(non_VisualRichEditControl.HtmlText);
                IRtfDocument document = RtfInterpreterTool.BuildDoc(non_VisualRichEditControl.RtfText);
                RtfHtmlConvertSettings htmlSettings = new RtfHtmlConvertSettings();
                htmlSettings.ConvertScope = RtfHtmlConvertScope.Content;
                RtfHtmlConverter converter = new RtfHtmlConverter(document, htmlSettings);
                resultHTML32 = converter.Convert();

                // Restore the original tags
                resultHTML32 = RestoreTagsChangedInHTML(resultHTML32);
                resultHTML32 = RestoreSRCChangeInHTML(resultHTML32);
                if (NewAndOriginalSRC != null) { NewAndOriginalSRC.Clear(); }
                // EMPTY_HTML32 is used as a pattern, so every empty paragraph in the result is
                // removed, not just a trailing one.
                Regex rgx = new Regex(EMPTY_HTML32);
                resultHTML32 = rgx.Replace(resultHTML32, string.Empty);
                if (string.Compare(resultHTML32, EMPTY_HTML32) == 0) {
                    resultHTML32 = string.Empty;
                }
            }
            return resultHTML32;
        }

        /// <summary>
        /// Gets an HTML 3.2 based on the language specified by the text (textWithFormat), according to the language provided, the method
        /// makes the proper changes to maintain the same appearance as the text provided, each tag and each attribute 
        /// will be converted to its HTML 3.2 equivalent.
        /// </summary>
        /// <param name="rtf">RTF to be converted to HTML 3.2</param>
        /// <returns>HTML 3.2</returns>
        public static string GetHTMLFromRtf(this string rtf) {
            string resultHTML = string.Empty;
            if (!string.IsNullOrWhiteSpace(rtf)) {
                RichEditDocumentServer document_server = new RichEditDocumentServer();
                document_server.HtmlText = resultHTML;
                resultHTML = RtfTextConverterExtensions.GetFormattedText(TypeOfText.RTF, TypeOfText.HTML, rtf, ref document_server, null);
            }
            return resultHTML;
        }

        /// <summary>
        /// Gets an HTML 3.2 based on the language specified by the text (plainText), according to the language provided, the method
        /// makes the proper changes to maintain the same appearance as the text provided, each tag and each attribute 
        /// will be converted to its HTML 3.2 equivalent.
        /// </summary>
        /// <param name="plainText">Plain text to be converted to HTML 3.2</param>
        /// <returns>HTML 3.2</returns>
        public static string GetHTMLFromPlainText(this string plainText) {
            string resultHTML = string.Empty;
            // Null, empty or whitespace input returns an empty string.
            if (!string.IsNullOrWhiteSpace(plainText)) {
                RichEditDocumentServer document_server = new RichEditDocumentServer();
                document_server.Text = plainText;
                resultHTML = RtfTextConverterExtensions.GetFormattedText(TypeOfText.PLAIN, TypeOfText.HTML, plainText, ref document_server, null);
            }
            return resultHTML;
        }

        /// <summary>
        /// Obtains a textual content with HTML 4.0 language previously formatted and obtains a plain text format.
        /// </summary>
        public static string GetPlainTextFromHTML(this string html) {
            string textPlain = string.Empty;
            if (!string.IsNullOrWhiteSpace(html)) {
                RichEditDocumentServer document_server = new RichEditDocumentServer();
                document_server.HtmlText = html;
                textPlain = RtfTextConverterExtensions.GetFormattedText(TypeOfText.HTML, TypeOfText.PLAIN, html, ref document_server, null);
            }
            return textPlain;
        }

        /// <summary>
        /// Obtains a plain text from a textual content with RTF or HTML 4.0 language previously formatted.
        /// If the content is RTF it is converted according to RTF rules to obtain plain text, if it is HTML then it converts to plain text.
        /// Any formats is ignored.
        /// </summary>
        public static string GetPlainTextFromRtfOrHTML(this string textWithFormat) {
            string result = string.Empty;
            if (!string.IsNullOrWhiteSpace(textWithFormat)) {
                // RTF is tested first, so text that passes IsRTF never reaches the HTML check.
                if (textWithFormat.IsRTF()) {
                    result = textWithFormat.GetPlainTextFromRtf();
                }
                else if (textWithFormat.IsHTML()) {
                    result = textWithFormat.GetPlainTextFromHTML();
                }
                else {
                    result = textWithFormat;
                }
            }
            return result;
        }

        /// <summary>
        /// Is not supported in this version.
        /// </summary>
        public static bool IsHTML(this string textToCheckFormat) {
            throw new NotSupportedException("Not supported for this version.");
        }

        /// <summary>
        /// Makes any tag become a promise to be filled and stores a dictionary to retrieve 
        /// the original HTML code.
        /// </summary>
        private static string SaveAndChangeTagsInHTML(string htmlText) {
            string resultHTML = htmlText;
            if (!string.IsNullOrWhiteSpace(resultHTML)) {
                if (NewAndOriginalTag == null) {
                    NewAndOriginalTag = new Dictionary<string, string>();
                }
                else {
                    NewAndOriginalTag.Clear();
                }
                Regex rgxStartTag = null;
                Regex rgxEndTag = null;
                MatchCollection matchStartTag = null;
                MatchCollection matchEndTag = null;
                string key = string.Empty;
                string keyInserted = string.Empty;
                if (Tags != null && Tags.Length > 0) {
                    // Each of table, th, tr and td is handled in turn, start tags first and then
                    // end tags.
                    foreach (string oneTag in Tags) {
                        rgxStartTag = new Regex(string.Format(startTag, oneTag), RegexOptions.IgnoreCase);
                        rgxEndTag = new Regex(string.Format(endTag, oneTag), RegexOptions.IgnoreCase);
                        matchStartTag = rgxStartTag.Matches(resultHTML);
                        if (matchStartTag != null && matchStartTag.Count > 0) {
                            for (int matchIndex = 0; matchIndex < matchStartTag.Count; matchIndex++) {
                                // A key is a new GUID followed by '#'. The '#' lets keys that end
                                // up side by side in one span be split apart on restore.
                                key = string.Format(JOIN2, Guid.NewGuid(), separateSymbol);
                                keyInserted = string.Format(insertSpan, key);
                                if (!NewAndOriginalTag.ContainsKey(key)) {
                                    // Only the bare tag is stored, e.g. "<td>", so any attributes
                                    // of the matched tag are not restored.
                                    NewAndOriginalTag.Add(key, string.Format("<{0}>",oneTag));
                                    Regex rgx = new Regex(Regex.Escape(matchStartTag[matchIndex].Value), RegexOptions.None);
                                    // Replaces only the first remaining occurrence. Identical tags
                                    // therefore each get their own key, one per loop pass.
                                    resultHTML = rgx.Replace(resultHTML, keyInserted, 1);
                                }
                            }
                        }
                        // End tags are matched on the text already holding the start-tag markers,
                        // and are swapped the same way.
                        matchEndTag = rgxEndTag.Matches(resultHTML);
                        if (matchEndTag != null && matchEndTag.Count > 0) {
                            for (int matchIndex = 0; matchIndex < matchEndTag.Count; matchIndex++) {
                                key = string.Format(JOIN2, Guid.NewGuid(), separateSymbol);
                                keyInserted = string.Format(insertSpan, key);
                                if (!NewAndOriginalTag.ContainsKey(key)) {
                                    NewAndOriginalTag.Add(key, string.Format("</{0}>",oneTag));
                                    Regex rgx = new Regex(Regex.Escape(matchEndTag[matchIndex].Value), RegexOptions.None);
                                    resultHTML = rgx.Replace(resultHTML, keyInserted, 1);
                                }
                            }
                        }
                    }
                }
            }
            return resultHTML;
        }

        /// <summary>
        /// Restores the tags modified by the tool to be retrieve from the result of the transformation.
        /// </summary>
        private static string RestoreTagsChangedInHTML(string htmlText) {
            string resultHTML = htmlText;
            if (!string.IsNullOrWhiteSpace(htmlText) &&
                NewAndOriginalTag != null && NewAndOriginalTag.Count > 0) {
                MatchCollection matchKeysInserted = null;
                string oneKeyToReplace = string.Empty;
                foreach (string oneKey in NewAndOriginalTag.Keys) {
                    // Matches a paragraph whose single span holds one or more '#'-terminated keys.
                    // The converter may place several markers in one paragraph.
                    Regex rgx = new Regex(string.Format(searchKeysInserted, separateSymbol));
                    matchKeysInserted = rgx.Matches(resultHTML);
                    StringBuilder keysFound = new StringBuilder();
                    if (matchKeysInserted != null && matchKeysInserted.Count > 0) {
                        for (int matchIndex = 0; matchIndex < matchKeysInserted.Count; matchIndex++) {
                            if (!string.IsNullOrWhiteSpace(matchKeysInserted[matchIndex].Groups[Keys].Value)) {
                                // Splitting on '#' drops the separator, and the last piece after
                                // the final '#' is empty or whitespace.
                                string[] keys = matchKeysInserted[matchIndex].Groups[Keys].Value.Split(separateSymbol);
                                if (keys != null && keys.Count() > 0) {
                                    foreach (string key in keys) {
                                        // The '#' is re-added and spaces between keys are trimmed
                                        // so the text matches a stored key. Pieces that match no
                                        // key are skipped.
                                        oneKeyToReplace = string.Format(JOIN2, key, separateSymbol).Trim();
                                        if (NewAndOriginalTag.ContainsKey(oneKeyToReplace)) {
                                            keysFound.Append(NewAndOriginalTag[oneKeyToReplace]);
                                        }
                                    }
                                    if (!string.IsNullOrWhiteSpace(keysFound.ToString())) {
                                        Regex rgx2 = new Regex(Regex.Escape(matchKeysInserted[matchIndex].Value), RegexOptions.None);
                                        // The whole <p><span…>…</span></p> wrapper is replaced by
                                        // the joined original tags. A paragraph in which no key is
                                        // found is left as is.
                                        resultHTML = rgx2.Replace(resultHTML, keysFound.ToString(), 1);
                                        keysFound.Clear();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return resultHTML;
        }

        /// <summary>
        /// Regular expression to retrieve a paragraph with an id that wraps a tag IMG.
        /// Contains a group contains full matched string, second group with guid ID and the third with the src.
        /// </summary>
        private const string searchAnyImage = @"<p[^>]*?id\s*=\s*[""']?([^'"" >]+?)[ '""][^>]*?><img[^>]*?src\s*=\s*[""']?([^'"" >]+?)[ '""][^>]*?></p>";

        /// <summary>
        /// Regular expression to retrieve any tag IMG with its src.
        /// </summary>
        private const string searchAnyImgTag = @"<img[^>]*?src\s*=\s*[""']?([^'"" >]+?)[ '""][^>]*?>";

        /// <summary>
        /// Format to insert a new paragraph and a tag IMG with a specific SRC defined.
        /// data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAAALEAAACxAcYtSY0AAAAZdEVYdFNvZnR3YXJlAHd3dy5pbmtzY2FwZS5vcmeb7jwaAAACnElEQVRYR+2VXUhTYRjHD3UZdNl1RG5BYEQFpUEXXRRlgRd10zZGZVI3iz62taCioi6yshgUsYJIHFgiVNMx5/xMzD5ApktnOZuaUxtOZ8yw9u89p85437N36jihN7v4sZ3nec7z/x3O2ZkAYFnhFpcSblEN6w3WzVqd5aFWb22SydNb3Bq9pSRff26Vcp45UEue4XwRCcI8vFeewxyoRaM3u8QgctWHNhita2W0OrOW1BskiSPWbfQ5zAK1kIBJjcES4/W0evNpSU5nMdF1AYkeoyrG2xwy+UdtP0Xomkz1a2ed8dqtoPhJ1wXM9kAVQ54UW0ouStC1hcgJ8AWmXgAjJ4DJp+k9JdSy/yMwchzoJg+ozOA+tq+EWkYLBDqrpd/+yZtlzIwSViDxAQisZgW6VwIzPjaUhlqmXmCmgQSuUAgQYhVsKA21TL2AyMBONjy4ju0roZbtPXMVG40XMNVfiyavUxK4bL/PzChJF4iTxrAO6F0DhIuB6Rq2r4Ra5qh0SKGFpy5h0zGb9N3fQR5oakZJukC2UMumyZVff2DHVnIbdpuu4InTwfR5LCgwGuvl1lNwls6G3EiG0+s8MgpESPCNjyPY74nC1jmKULSPO8dbmg1pAokfATzr/Ypi73cpXOZAfRR2/xCm4p+Yed5SkblwPVxvmxEPebl9mZRAkuALD8DQPM4EKznsm0DNl0HMJdIFxNCqNy0wVLagsNyN7WWvUFBeh9KqVnT5G5lZGUmgbyKIsx0RbmAmSlvH8O7bZ/wi9/p5+7/Qe39DM3HwcRMqWlvwmxa43TWMIk7AYim4W8sNm49ddg9sL9sQ6fdC4C3NBl7AYtlxx7W8AiI5gZyAYGofm1TDnkeNSTWQP3zyMlpGuMWlA8IfHytqIDJJ5xYAAAAASUVORK5CYII=
        /// </summary>
        private const string insertNewImageFormat = @"<p id='{0}'><img src='data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAAALEAAACxAcYtSY0AAAAZdEVYdFNvZnR3YXJlAHd3dy5pbmtzY2FwZS5vcmeb7jwaAAACnElEQVRYR+2VXUhTYRjHD3UZdNl1RG5BYEQFpUEXXRRlgRd10zZGZVI3iz62taCioi6yshgUsYJIHFgiVNMx5/xMzD5ApktnOZuaUxtOZ8yw9u89p85437N36jihN7v4sZ3nec7z/x3O2ZkAYFnhFpcSblEN6w3WzVqd5aFWb22SydNb3Bq9pSRff26Vcp45UEue4XwRCcI8vFeewxyoRaM3u8QgctWHNhita2W0OrOW1BskiSPWbfQ5zAK1kIBJjcES4/W0evNpSU5nMdF1AYkeoyrG2xwy+UdtP0Xomkz1a2ed8dqtoPhJ1wXM9kAVQ54UW0ouStC1hcgJ8AWmXgAjJ4DJp+k9JdSy/yMwchzoJg+ozOA+tq+EWkYLBDqrpd/+yZtlzIwSViDxAQisZgW6VwIzPjaUhlqmXmCmgQSuUAgQYhVsKA21TL2AyMBONjy4ju0roZbtPXMVG40XMNVfiyavUxK4bL/PzChJF4iTxrAO6F0DhIuB6Rq2r4Ra5qh0SKGFpy5h0zGb9N3fQR5oakZJukC2UMumyZVff2DHVnIbdpuu4InTwfR5LCgwGuvl1lNwls6G3EiG0+s8MgpESPCNjyPY74nC1jmKULSPO8dbmg1pAokfATzr/Ypi73cpXOZAfRR2/xCm4p+Yed5SkblwPVxvmxEPebl9mZRAkuALD8DQPM4EKznsm0DNl0HMJdIFxNCqNy0wVLagsNyN7WWvUFBeh9KqVnT5G5lZGUmgbyKIsx0RbmAmSlvH8O7bZ/wi9/p5+7/Qe39DM3HwcRMqWlvwmxa43TWMIk7AYim4W8sNm49ddg9sL9sQ6fdC4C3NBl7AYtlxx7W8AiI5gZyAYGofm1TDnkeNSTWQP3zyMlpGuMWlA8IfHytqIDJJ5xYAAAAASUVORK5CYII='/></p>";

        /// <summary>
        /// Saves all images with the same interested base64 and switches any src value by a new src value.
        /// This is done to avoid losses when making the transformation due to HTML inf inteded to be an RTF
        /// to be transformed by the RichEditControl.
        /// </summary>
        /// <param name="originalFormattedText">Original HTML text to change any SRC.</param>
        /// <returns>Changed text with the new SRC previously stored in NewAndOriginalSRC.</returns>
        private static string SaveAndChangeSRCInHTML(string originalFormattedText) {
            string resultHTML = originalFormattedText;
            if (!string.IsNullOrWhiteSpace(originalFormattedText)) {
                if (NewAndOriginalSRC == null) {
                    NewAndOriginalSRC = new Dictionary<string, string>();
                }
                else {
                    NewAndOriginalSRC.Clear();
                }
                MatchCollection matchToChange = null;
                string newSRCAndImage = string.Empty;
                string newSRC = string.Empty;
                // Group 0 is the whole <p …><img …></p> block, group 1 the paragraph id and group
                // 2 the img src.
                Regex rgx1 = new Regex(searchAnyImage);
                matchToChange = rgx1.Matches(originalFormattedText);
                if (matchToChange != null && matchToChange.Count > 0) {
                    for (int matchIndex = 0; matchIndex < matchToChange.Count; matchIndex++) {
                        // The new GUID becomes the id of the placeholder paragraph and the key
                        // under which the original block is stored.
                        newSRC = Guid.NewGuid().ToString();
                        newSRCAndImage = string.Format(insertNewImageFormat, newSRC);
                        if (!NewAndOriginalSRC.ContainsKey(newSRC)) {
                            // The full original block, paragraph and img together, is stored, so
                            // restoring one img tag brings back the whole block.
                            NewAndOriginalSRC.Add(newSRC, matchToChange[matchIndex].Groups[0].Value);
                            Regex rgx2 = new Regex(Regex.Escape(matchToChange[matchIndex].Groups[0].Value), RegexOptions.None);
                            // Replaces only the first remaining copy, so repeated identical blocks
                            // each get their own placeholder.
                            resultHTML = rgx2.Replace(resultHTML, newSRCAndImage, 1);
                        }
                    }
                }
            }
            return resultHTML;
        }

        /// <summary>
        /// Restores the src image changed by the tool by using the original images stored in NewAndOriginalSRC.
        /// </summary>
        /// <param name="newFormattedText">HTML formatted text containing a set of new src generated by the tool.</param>
        /// <returns>Restored all images in newFormattedText.</returns>
        private static string RestoreSRCChangeInHTML(string newFormattedText) {
            string resultHTML = newFormattedText;
            if (!string.IsNullOrWhiteSpace(newFormattedText) &&
                NewAndOriginalSRC != null && NewAndOriginalSRC.Count > 0) {
                MatchCollection matchToChange = null;
                List<string> originalImages = null;
                if (NewAndOriginalSRC.Values != null && NewAndOriginalSRC.Values.Count > 0) {
                    // The stored originals are taken as a list so they can be paired, in order, with
                    // the placeholder img tags.
                    originalImages = NewAndOriginalSRC.Values.ToList<string>();
                }                
                Regex rgx1 = new Regex(searchAnyImgTag);
                // Every placeholder carries the same src, which tells it from an img that was never
                // swapped.
                string placeholderSRC = rgx1.Match(insertNewImageFormat).Groups[1].Value;
                int originalIndex = 0;
                matchToChange = rgx1.Matches(newFormattedText);
                if (matchToChange != null && matchToChange.Count > 0) {
                    for (int matchIndex = 0; matchIndex < matchToChange.Count; matchIndex++) {
                        // The nth placeholder img tag in the text is replaced by the nth stored
                        // original. Other img tags, and placeholders beyond the number stored, are
                        // left unchanged.
                        if (originalImages != null && originalIndex < originalImages.Count &&
                            matchToChange[matchIndex].Groups[1].Value == placeholderSRC) {
                            Regex rgx2 = new Regex(Regex.Escape(matchToChange[matchIndex].Groups[0].Value), RegexOptions.None);
                            resultHTML = rgx2.Replace(resultHTML, originalImages[originalIndex++], 1);
                        }
                    }
                }
            }
            return resultHTML;
        }
    }
}
