using System.Text;

namespace Cake.Utilities
{
    /// <summary>
    /// Converts between the narrow (half width) and wide (full width) forms of the ASCII
    /// characters and of the space, as Japanese text mixes both.
    /// </summary>
    public static class JapaneseStringExtensions
    {
        private const char WideSpace = '\u3000';
        private const int WideOffset = 0xFEE0;

        public static string ToWideJapaneseString(this string text)
        {
            if (text == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (c == ' ')
                {
                    sb.Append(WideSpace);
                }
                else if (c >= '!' && c <= '~')
                {
                    sb.Append((char)(c + WideOffset));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        public static string ToNarrowJapaneseString(this string text)
        {
            if (text == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (c == WideSpace)
                {
                    sb.Append(' ');
                }
                else if (c >= '\uFF01' && c <= '\uFF5E')
                {
                    sb.Append((char)(c - WideOffset));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
