// Stand-in for DevExpress TableCollection (DevExpress.XtraRichEdit.API.Native).
namespace DevExpress.XtraRichEdit.API.Native
{
    public class TableCollection
    {
        private readonly Document document;

        internal TableCollection(Document document)
        {
            this.document = document;
        }

        public Table Create(DocumentPosition position, int rows, int columns)
        {
            var table = new Table(rows, columns);
            document.InsertElement(position, new DocumentElement { Table = table });
            return table;
        }
    }
}
