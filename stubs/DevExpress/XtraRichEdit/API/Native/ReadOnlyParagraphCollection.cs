// Stand-in for DevExpress ReadOnlyParagraphCollection (DevExpress.XtraRichEdit.API.Native).
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraRichEdit.API.Native
{
    public class ReadOnlyParagraphCollection : IEnumerable<Paragraph>
    {
        private readonly List<Paragraph> paragraphs;

        internal ReadOnlyParagraphCollection(List<Paragraph> paragraphs)
        {
            this.paragraphs = paragraphs;
        }

        public int Count => paragraphs.Count;

        public Paragraph this[int index] => paragraphs[index];

        public IEnumerator<Paragraph> GetEnumerator() => paragraphs.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
