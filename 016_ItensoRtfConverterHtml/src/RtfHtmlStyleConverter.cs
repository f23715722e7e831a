/*
 * Builds an inline HTML style from a visual text's format: background and foreground colors, font
 * family and a point-size font size.
 */
using System;

namespace Itenso.Rtf.Converter.Html
{
    public class RtfHtmlStyleConverter : IRtfHtmlStyleConverter
    {
        #region IRtfHtmlStyleConverter implementation

        public virtual IRtfHtmlStyle TextToHtml( IRtfVisualText visualText )
        {
            if ( visualText == null )
            {
                throw new ArgumentNullException( "visualText" );
            }

            var style = new RtfHtmlStyle();

            IRtfTextFormat format = visualText.Format;

            System.Drawing.Color colBgColor = format.BackgroundColor.AsDrawingColor;
            // Pure black, meaning R, G and B all zero, counts as unset, so no color is written.
            if (colBgColor.R != 0 || colBgColor.G != 0 || colBgColor.B != 0)
            {
                style.BackgroundColor = System.Drawing.ColorTranslator.ToHtml(colBgColor);
            }
            System.Drawing.Color colFgColor = format.ForegroundColor.AsDrawingColor;
            if (colFgColor.R != 0 || colFgColor.G != 0 || colFgColor.B != 0)
            {
                style.ForegroundColor = System.Drawing.ColorTranslator.ToHtml(colFgColor);
            }

            style.FontFamily = format.Font.Name;
            if (format.FontSize > 0)
            {
                // RTF font sizes are in half-points and are halved here, so 24 becomes "12pt".
                style.FontSize = ((format.FontSize / 2).ToString() + "pt");
            }

            return style;
        }

        #endregion // IRtfHtmlStyleConverter implementation
    }
}
