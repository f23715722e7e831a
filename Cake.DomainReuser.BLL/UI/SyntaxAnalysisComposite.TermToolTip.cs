using System;
using System.Windows;
using Cake.Engine;
using Cake.Utilities.Utilities;

namespace Cake.DomainReuser.BLL
{
    public partial class SyntaxAnalysisComposite
    {
        /// <summary>
        /// The tooltip of the node's token: its term (or its text when no term was recognised) with its word type,
        /// then the term's clusters. Null for nodes without a token.
        /// </summary>
        public UIElement GetTermToolTip()
        {
            UIElement retVal = null;
            if (theToken != null && theToken.InputInfo != null)
            {
                Term term = theToken.InputInfo.InputTerm;
                string text = term != null ? term.NormalizedNameFormat : theToken.GetText();
                Term_Tag tag = theToken.InputInfo.GetTermTag();
                if (tag != null)
                {
                    text += " (" + tag.DescriptionFormat + ")";
                }
                if (term != null && term.Clusters != null && term.Clusters.Count > 0)
                {
                    text += Environment.NewLine + term.All_Clusters_As_String;
                }
                retVal = TooltipConverter.GetToolTipFromText(text);
            }
            return retVal;
        }
    }
}
