/*
 * Implements the HTML style converter by returning the shared empty style for every visual text,
 * so no inline styling is produced.
 */
using System;

namespace Itenso.Rtf.Converter.Html
{
    public class RtfEmptyHtmlStyleConverter : IRtfHtmlStyleConverter
    {
        #region IRtfHtmlStyleConverter implementation

        public virtual IRtfHtmlStyle TextToHtml( IRtfVisualText visualText )
        {
            return RtfHtmlStyle.Empty;
        }

        #endregion // IRtfHtmlStyleConverter implementation
    }
}
