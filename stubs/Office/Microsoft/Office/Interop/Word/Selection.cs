// Stand-in for Microsoft.Office.Interop.Word.Selection (Office, not served): the cursor or the
// selected span of the document; typing goes in at it.
namespace Microsoft.Office.Interop.Word
{
    public class Selection
    {
        private readonly Document document;
        private readonly Range span;

        internal Selection(Document document)
        {
            this.document = document;
            span = new Range(document, 0, 0);
        }

        public int Start
        {
            get { return span.Start; }
        }

        public int End
        {
            get { return span.End; }
        }

        /// <summary>
        /// A new range on what is selected now.
        /// </summary>
        public Range Range
        {
            get { return new Range(document, span.Start, span.End); }
        }

        public Font Font { get; } = new Font();

        /// <summary>
        /// The selected characters (at a cursor: the character after it, as Word gives).
        /// </summary>
        public string Text
        {
            get { return span.Start == span.End ? document.GetText(span.Start, span.Start + 1) : Range.Text; }
        }

        /// <summary>
        /// Puts the selected text on the clipboard as plain text and as RTF.
        /// </summary>
        public void Copy()
        {
            string text = Range.Text;
            using (System.Windows.Forms.RichTextBox box = new System.Windows.Forms.RichTextBox { Text = text })
            {
                System.Windows.Forms.DataObject data = new System.Windows.Forms.DataObject();
                data.SetData(System.Windows.Forms.DataFormats.Rtf, box.Rtf);
                data.SetData(System.Windows.Forms.DataFormats.UnicodeText, text);
                System.Windows.Forms.Clipboard.SetDataObject(data, true);
            }
        }

        /// <summary>
        /// Replaces the selection with the clipboard's text (RTF is taken as its plain text).
        /// </summary>
        public void Paste()
        {
            string text = System.Windows.Forms.Clipboard.GetText(System.Windows.Forms.TextDataFormat.UnicodeText);
            if (System.Windows.Forms.Clipboard.ContainsText(System.Windows.Forms.TextDataFormat.Rtf))
            {
                using (System.Windows.Forms.RichTextBox box = new System.Windows.Forms.RichTextBox())
                {
                    box.Rtf = System.Windows.Forms.Clipboard.GetText(System.Windows.Forms.TextDataFormat.Rtf);
                    text = box.Text;
                }
            }
            TypeText(text);
        }

        public void ClearFormatting()
        {
            Font.Size = 11;
            Font.Color = WdColor.wdColorAutomatic;
        }

        public void TypeText(string text)
        {
            document.Delete(span.Start, span.End);
            span.EndValue = span.StartValue;
            document.Insert(span.Start, text ?? string.Empty);
            span.StartValue = span.EndValue;
        }

        public void TypeParagraph()
        {
            TypeText("\r");
        }

        public void InsertBreak(ref object type)
        {
            TypeText("\f");
        }

        public void Collapse(WdCollapseDirection direction = WdCollapseDirection.wdCollapseStart)
        {
            if (direction == WdCollapseDirection.wdCollapseEnd)
            {
                span.StartValue = span.EndValue;
            }
            else
            {
                span.EndValue = span.StartValue;
            }
        }

        /// <summary>
        /// A selected span collapses to its end; a cursor moves count characters right, never
        /// past the document's last paragraph mark.
        /// </summary>
        public int MoveRight(WdUnits unit = WdUnits.wdCharacter, int count = 1)
        {
            if (span.Start != span.End)
            {
                span.StartValue = span.EndValue;
                count--;
            }
            int position = span.End + count;
            if (position > document.Length - 1)
            {
                position = document.Length - 1;
            }
            SetRange(position, position);
            return count;
        }

        internal void SetRange(int start, int end)
        {
            span.StartValue = start;
            span.EndValue = end < start ? start : end;
        }
    }
}
