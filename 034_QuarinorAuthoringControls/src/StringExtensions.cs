using Cake.Utilities;
using Quarinor.Authoring.Controls.Properties;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Quarinor.Authoring.Controls
{
    /// <summary>
    /// Extensions for the authoring tool's text: casing for terms and tags, semantic labels, space
    /// counts, HTML-to-plain-text conversion, query escaping and trace stamps.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Capitalizes the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string Capitalize(this string text)
        {
            // Null, empty and whitespace-only input comes back unchanged, untrimmed.
            var result = text;

            if (!string.IsNullOrWhiteSpace(text))
            {
                // Trimming before the case change puts the capital on the first visible character,
                // so "  hELLO " becomes "Hello".
                text = text.Trim();

                if (!string.IsNullOrEmpty(text))
                {
                    result = text.ToLower();

                    if (result.Length > 0)
                    {
                        // ToLower and ToUpper use the current culture, so the result can differ
                        // between machine locales.
                        result = result[0].ToString().ToUpper() + result.Substring(1);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the formatted text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string GetFormattedText(this string text)
        {
            var result = text;

            if (!string.IsNullOrWhiteSpace(result))
            {
                result = text.ToLower();
            }

            return result;
        }

        /// <summary>
        /// Gets the formatted term.
        /// </summary>
        /// <param name="normalizedText">The normalized text.</param>
        /// <returns></returns>
        public static string GetFormattedTerm(this string normalizedText)
        {
            var result = normalizedText;

            if (!string.IsNullOrWhiteSpace(result))
            {
                result = normalizedText.Capitalize();
            }

            return result;
        }

        /// <summary>
        /// Gets the formatted term tag.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <returns></returns>
        public static string GetFormattedTermTag(this string tag)
        {
            var result = tag;

            if (!string.IsNullOrWhiteSpace(result))
            {
                result = tag.ToUpper();
            }

            return result;
        }

        /// <summary>
        /// Gets the formatted semantic.
        /// </summary>
        /// <param name="semanticName">Name of the semantic.</param>
        /// <returns></returns>
        public static string GetFormattedSemantic(this string semanticName)
        {
            var result = semanticName;

            if (!string.IsNullOrWhiteSpace(result))
            {
                // The resource format receives the name as argument {0}; blank names skip
                // formatting and are returned as they are.
                result = string.Format(Resources.SemanticFormat, semanticName);
            }

            return result;
        }

        /// <summary>
        /// Gets the number of spaces.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <returns></returns>
        public static int GetNumberOfSpaces(this string str)
        {
            var result = 0;

            if (!string.IsNullOrWhiteSpace(str))
            {
                // Only the ASCII space counts; tabs and non-breaking spaces do not, and
                // whitespace-only input gives 0.
                result = str.Where(ch => ch == ' ').Count();
            }

            return result;
        }

        /// <summary>
        /// Joins the "tag" and "text" groups of the closing-tag pattern with a single space.
        /// </summary>
        private static string Evaluator(Match match)
        {
            return string.Format("{0} {1}", match.Groups["tag"].Value, match.Groups["text"].Value);
        }

        /// <summary>
        /// Gets the plain text from HTML.
        /// </summary>
        /// <param name="inputText">The input text.</param>
        /// <returns></returns>
        public static string GetPlainTextFromHTML(this string inputText)
        {
            var result = inputText;

            if (!string.IsNullOrWhiteSpace(inputText))
            {
                try
                {
                    // Fix text introduced by html tags by introducing a white space
                    inputText = Regex.Replace(inputText, @"(?<tag></[a-z]+>)(?<text>[^\s]+)", new MatchEvaluator(Evaluator), RegexOptions.IgnoreCase);

                    // Remove newlines
                    inputText = Regex.Replace(inputText, @"\n", " ");

                    // Convert <br/> tags them in to new lines;
                    inputText = Regex.Replace(inputText, @"<\s*br\s*/?>", "\n", RegexOptions.IgnoreCase);

                    // Convert </p> tags into new lines;
                    inputText = Regex.Replace(inputText, @"</\s*p\s*>", "\n", RegexOptions.IgnoreCase);

                    // Replace multiple spaces into one
                    inputText = Regex.Replace(inputText, @"[ ]+", " ");

                    // Replace non-breaking space &nbsp; with an actual whitespace
                    inputText = Regex.Replace(inputText, @"&nbsp;", " ");

                    // Entities other than &nbsp; are left as they are, since InnerText returns the
                    // node text without decoding it.
                    var htmlDoc = new HtmlAgilityPack.HtmlDocument();
                    htmlDoc.LoadHtml(inputText);

                    if (htmlDoc != null && htmlDoc.DocumentNode != null)
                    {
                        result = htmlDoc.DocumentNode.InnerText;

                        if (!string.IsNullOrEmpty(result))
                        {
                            // Replace multiple new lines into one
                            result = Regex.Replace(result, @"(\n)+\s*(\n)+\s*", "\n");

                            // Remove new lines at the beggining of the text
                            result = Regex.Replace(result, @"(^|(\n))\s+", "\n");

                            // Remove new lines at the end of the text
                            result = Regex.Replace(result, @"\s+((\n)|$)", "\n");

                            // Replace multiple spaces into one
                            result = Regex.Replace(result, @"[ ]+", " ");

                            // Trim removes the leading and trailing newlines that the two previous
                            // replacements can leave behind.
                            result = result.Trim();
                        }
                    }

                    htmlDoc = null;
                }
                catch (Exception ex)
                {
                    // On any failure the text with the regex changes so far is returned, tags
                    // included, rather than the raw input.
                    result = inputText;
                    LogV15.GetInstance().WriteException(ex);
                }
            }

            return result;
        }

        /// <summary>
        /// Escape special characters that Solr uses ('(' and ')')
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string EscapeCharacters(this string input)
        {
            if (!string.IsNullOrWhiteSpace(input))
            {
                // Parentheses are escaped with a backslash; backslashes already in the input are
                // left alone, so "a\(b" becomes "a\\(b".
                input = input.Replace("(", @"\(");
                input = input.Replace(")", @"\)");
            }

            return input;
        }

        /// <summary>
        /// Helper method for creating debug tracing text
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string FormatTextForDebugTracing(string input)
        {
            var timeStampStr = string.Empty;

            // Local time in the current culture's default format, so the stamp's layout depends on
            // the machine.
            timeStampStr = DateTime.Now.ToString();

            return string.Format("{0} - {1}", timeStampStr, input);
        }
    }
}
