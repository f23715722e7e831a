// Stand-in for DevExpress FieldCollection (DevExpress.XtraRichEdit.API.Native).
namespace DevExpress.XtraRichEdit.API.Native
{
    public class FieldCollection
    {
        private readonly SubDocument document;

        internal FieldCollection(SubDocument document)
        {
            this.document = document;
        }

        public Field Create(DocumentPosition position, string code)
        {
            var field = new Field(code);
            field.Range = document.InsertElement(position, new DocumentElement { Field = field });
            return field;
        }

        /// <summary>
        /// Empty in this stub, unlike DevExpress, where Update recalculates the results of all
        /// fields in the collection.
        /// </summary>
        public void Update()
        {
        }
    }
}
