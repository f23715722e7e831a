// Stand-in for Microsoft.Office.Interop.Word.Document (Office, not served). The document is a
// string of characters: text, paragraph marks ('\r'), cell and row end marks ('\a'), a page
// break ('\f'), one character per inline shape, and a start and an end mark around the content
// of each content control (deleting a mark deletes the control). Every Range made on the
// document is kept and moved along when text is inserted or deleted before or inside it, as Word
// does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
        internal const char ControlStartMark = '\u2039';
        internal const char ControlEndMark = '\u203A';
        internal const char CellEndMark = '\a';
        internal const char ShapeMark = '\u0001';

        private readonly StringBuilder text = new StringBuilder("\r");
        private readonly List<Range> ranges = new List<Range>();

        internal Document(Application application)
        {
            Application = application;
            Selection = new Selection(this);
            ContentControls = new ContentControls(this, null);
        }

        public Application Application { get; }

        /// <summary>
        /// The folder the document is saved in; empty until it is saved.
        /// </summary>
        public string Path { get; internal set; } = string.Empty;

        public string Name { get; internal set; } = "Document1";

        public Selection Selection { get; }

        /// <summary>
        /// All content controls of the document, in the order they start.
        /// </summary>
        public ContentControls ContentControls { get; }

        public Tables Tables
        {
            get { return new Tables(this); }
        }

        internal List<ContentControl> Controls { get; } = new List<ContentControl>();

        internal List<Table> TableList { get; } = new List<Table>();

        internal int Length
        {
            get { return text.Length; }
        }

        public Range Range(ref object Start, ref object End)
        {
            int start = Start == null || Start == Type.Missing ? 0 : Convert.ToInt32(Start);
            int end = End == null || End == Type.Missing ? Length : Convert.ToInt32(End);
            return new Range(this, start, end);
        }

        internal void Track(Range range)
        {
            ranges.Add(range);
        }

        internal string GetText(int start, int end)
        {
            start = Clamp(start);
            end = Math.Max(start, Clamp(end));
            return text.ToString(start, end - start);
        }

        /// <summary>
        /// Inserts at position: ranges after it move right; ranges that reach it (or sit on it)
        /// grow over the new characters.
        /// </summary>
        internal void Insert(int position, string value)
        {
            position = Clamp(position);
            text.Insert(position, value);
            int n = value.Length;
            foreach (Range range in ranges)
            {
                if (range.StartValue > position)
                {
                    range.StartValue += n;
                }
                if (range.EndValue >= position)
                {
                    range.EndValue += n;
                }
            }
        }

        internal void Delete(int start, int end)
        {
            start = Clamp(start);
            end = Math.Max(start, Clamp(end));
            if (end == start)
            {
                return;
            }
            // A control whose start or end mark goes is deleted with it.
            Controls.RemoveAll(control => (control.Range.Start - 1 >= start && control.Range.Start - 1 < end)
                || (control.Range.End >= start && control.Range.End < end));
            text.Remove(start, end - start);
            foreach (Range range in ranges)
            {
                range.StartValue = Shift(range.StartValue, start, end);
                range.EndValue = Shift(range.EndValue, start, end);
            }
        }

        /// <summary>
        /// Puts a content control around the characters from start to end and returns it; a
        /// selection that was on exactly these characters moves into the new control.
        /// </summary>
        internal ContentControl AddControl(WdContentControlType type, int start, int end)
        {
            start = Clamp(start);
            end = Math.Max(start, Clamp(end));
            bool selectionOnIt = Selection.Start == start && Selection.End == end;
            Range content = new Range(this, start, end);
            Insert(end, ControlEndMark.ToString());
            Insert(start, ControlStartMark.ToString());
            content.StartValue = start + 1;
            content.EndValue = end + 1;
            ContentControl control = new ContentControl(this, type, content);
            Controls.Add(control);
            if (selectionOnIt)
            {
                Selection.SetRange(content.StartValue, content.EndValue);
            }
            return control;
        }

        internal IEnumerable<ContentControl> ControlsWithin(Range range)
        {
            return Controls.Where(control => range == null || control.IsIn(range.Start, range.End))
                .OrderBy(control => control.Range.Start);
        }

        private int Clamp(int position)
        {
            return Math.Max(0, Math.Min(position, Length));
        }

        private static int Shift(int position, int start, int end)
        {
            if (position >= end)
            {
                return position - (end - start);
            }
            return position > start ? start : position;
        }
    }
}
