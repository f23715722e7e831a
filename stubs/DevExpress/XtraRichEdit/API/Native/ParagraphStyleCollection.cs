// Stand-in for DevExpress ParagraphStyleCollection (DevExpress.XtraRichEdit.API.Native): a document's paragraph
// styles (a new document has none), found by name.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraRichEdit.API.Native
{
    public class ParagraphStyleCollection
    {
        private readonly List<ParagraphStyle> styles = new List<ParagraphStyle>();

        public ParagraphStyle this[string name] => styles.FirstOrDefault(s => s.Name == name);

        public ParagraphStyle CreateNew() => new ParagraphStyle();

        public void Add(ParagraphStyle style) => styles.Add(style);
    }
}
