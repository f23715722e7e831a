// Stand-in for Itenso RTF's interpreter: turns the tokens that RtfPipe reads from an RTF text into the
// document's visuals (text runs with their format, breaks, special characters, PNG/JPEG images).
using System.Collections.Generic;
using System.Text;
using RtfPipe;
using RtfPipe.Tokens;

namespace Itenso.Rtf.Interpreter
{
    public class RtfInterpreter
    {
        /// <summary>RtfPipe hands the special characters on as text; these are turned back into their kinds.</summary>
        private static readonly Dictionary<char, RtfVisualSpecialCharKind> SpecialChars = new Dictionary<char, RtfVisualSpecialCharKind>
        {
            { '\u00A0', RtfVisualSpecialCharKind.NonBreakingSpace },
            { '\u2011', RtfVisualSpecialCharKind.NonBreakingHyphen },
            { '\u00AD', RtfVisualSpecialCharKind.OptionalHyphen },
            { '\u2014', RtfVisualSpecialCharKind.EmDash },
            { '\u2013', RtfVisualSpecialCharKind.EnDash },
            { '\u2003', RtfVisualSpecialCharKind.EmSpace },
            { '\u2002', RtfVisualSpecialCharKind.EnSpace },
            { '\u2005', RtfVisualSpecialCharKind.QmSpace },
            { '\u2022', RtfVisualSpecialCharKind.Bullet },
            { '\u2018', RtfVisualSpecialCharKind.LeftSingleQuote },
            { '\u2019', RtfVisualSpecialCharKind.RightSingleQuote },
            { '\u201C', RtfVisualSpecialCharKind.LeftDoubleQuote },
            { '\u201D', RtfVisualSpecialCharKind.RightDoubleQuote },
        };

        private enum GroupKind { Content, Skipped, Picture }

        public IRtfDocument Interpret(string rtfText)
        {
            var document = new RtfDocument();
            var formats = new Stack<RtfTextFormat>();
            var kinds = new Stack<GroupKind>();
            var format = new RtfTextFormat();
            var kind = GroupKind.Content;
            bool groupStart = false;
            string pictureType = null;
            byte[] pictureData = null;

            foreach (IToken token in new Parser(rtfText ?? string.Empty).Tokens())
            {
                if (token is Group)
                {
                    formats.Push(format);
                    kinds.Push(kind);
                    format = format.Duplicate();
                    groupStart = true;
                    continue;
                }
                if (token is GroupEnd)
                {
                    if (kind == GroupKind.Picture && kinds.Count > 0 && kinds.Peek() != GroupKind.Picture
                        && pictureType != null && pictureData != null)
                    {
                        document.VisualContent.Add(new RtfVisualImage(pictureType, pictureData));
                    }
                    if (formats.Count > 0)
                    {
                        format = formats.Pop();
                        kind = kinds.Pop();
                    }
                    groupStart = false;
                    continue;
                }
                if (groupStart && kind == GroupKind.Content)
                {
                    // The first word of a group tells a destination (font table, info, \*...) from content.
                    if (token is PictureTag)
                    {
                        kind = GroupKind.Picture;
                        pictureType = null;
                        pictureData = null;
                    }
                    else if (token is IgnoreUnrecognized || token.Type == TokenType.HeaderTag)
                    {
                        kind = GroupKind.Skipped;
                    }
                }
                groupStart = false;

                if (kind == GroupKind.Skipped)
                {
                    continue;
                }
                // Only PNG and JPEG pictures become images in this stub; Itenso RTF also keeps
                // other picture formats such as WMF and EMF.
                if (kind == GroupKind.Picture)
                {
                    if (token is PngBlip)
                    {
                        pictureType = "image/png";
                    }
                    else if (token is JpegBlip)
                    {
                        pictureType = "image/jpeg";
                    }
                    else if (token is BinaryToken binary)
                    {
                        pictureData = binary.Value;
                    }
                    continue;
                }

                switch (token)
                {
                    case TextToken text:
                        AddText(document, text.Value, format);
                        break;
                    case Tab _:
                        document.VisualContent.Add(new RtfVisualSpecialChar(RtfVisualSpecialCharKind.Tabulator, "\t"));
                        break;
                    case ParagraphBreak _:
                        document.VisualContent.Add(new RtfVisualBreak(true));
                        break;
                    case LineBreak _:
                        document.VisualContent.Add(new RtfVisualBreak(false));
                        break;
                    case IsBold bold:
                        format.IsBold = bold.Value;
                        break;
                    case IsItalic italic:
                        format.IsItalic = italic.Value;
                        break;
                    case IsUnderline underline:
                        format.IsUnderline = underline.Value;
                        break;
                    case PlainStyle _:
                        format = new RtfTextFormat { Font = format.Font };
                        break;
                    case FontSize size:
                        format.FontSize = (int)(size.Value.ToPt() * 2);
                        break;
                    case Font font:
                        format.Font = new RtfFont(font.Name);
                        break;
                    case ForegroundColor color:
                        format.ForegroundColor = new RtfColor(color.Value.Red, color.Value.Green, color.Value.Blue);
                        break;
                    case BackgroundColor color:
                        format.BackgroundColor = new RtfColor(color.Value.Red, color.Value.Green, color.Value.Blue);
                        break;
                }
            }
            return document;
        }

        private static void AddText(RtfDocument document, string text, RtfTextFormat format)
        {
            var run = new StringBuilder();
            foreach (char c in text)
            {
                RtfVisualSpecialCharKind charKind;
                if (SpecialChars.TryGetValue(c, out charKind))
                {
                    AddRun(document, run, format);
                    document.VisualContent.Add(new RtfVisualSpecialChar(charKind, c.ToString()));
                }
                else
                {
                    run.Append(c);
                }
            }
            AddRun(document, run, format);
        }

        private static void AddRun(RtfDocument document, StringBuilder run, RtfTextFormat format)
        {
            if (run.Length > 0)
            {
                document.VisualContent.Add(new RtfVisualText(run.ToString(), format.Duplicate()));
                run.Clear();
            }
        }
    }
}
