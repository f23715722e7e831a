using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Cake.Utilities
{
    public static class OtherExtensions
    {
        public static string BooleanToString(bool value)
        {
            return value ? "Yes" : "No";
        }

        /// <summary>
        /// Joins the first maxElements elements with the separator, adding "..." when there are more.
        /// </summary>
        public static string ConcatElementsWithSeparator<T>(this IEnumerable<T> elements, string separator, int maxElements)
        {
            if (elements == null)
            {
                return string.Empty;
            }
            List<T> list = elements.ToList();
            string result = string.Join(separator, list.Take(maxElements).Select(e => e == null ? string.Empty : e.ToString()));
            if (list.Count > maxElements)
            {
                result += separator + "...";
            }
            return result;
        }

        public static XmlDocument GetXmlDocument(this string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }
    }
}
