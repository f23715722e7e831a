/*
 * Builds a WPF tooltip from a term's normalized name and its word type in parentheses. When
 * extended is set, a new line lists all the term's clusters. A null term gives no tooltip.
 */
using System;
using System.Windows.Controls;
using Cake.Engine;
using Cake.Utilities.Utilities;

namespace Cake.Utilities
{
    /// <summary>
    /// A term's tooltip (WPF): its normalized name and word type; extended, its clusters too.
    /// </summary>
    public static class TermToolTipExtensions
    {
        public static ToolTip ToolTips(this Term term, bool extended)
        {
            if (term == null)
            {
                return null;
            }

            string text = term.NormalizedNameFormat;
            if (term.Kind != null)
            {
                // For example, the name "bank" with word type "Noun" gives "bank (Noun)".
                text += " (" + term.Kind.DescriptionFormat + ")";
            }

            if (extended && term.Clusters != null && term.Clusters.Count > 0)
            {
                text += Environment.NewLine + term.All_Clusters_As_String;
            }

            return TooltipConverter.GetToolTipFromText(text);
        }
    }
}
