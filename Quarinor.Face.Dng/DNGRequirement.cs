using Itenso.Rtf.Converter.Text;

namespace Quarinor.Face.Dng
{
    /// <summary>
    /// An artifact of a module or folder.
    /// </summary>
    public class DNGRequirement : IRequirement
    {
        public DNGRequirement(IBlock block, string internalCode, string uri, string header, string description, string author)
        {
            Block = block;
            WorkProductInternalCode = internalCode;
            WorkProductUri = uri;
            Header = header ?? string.Empty;
            Description = description ?? string.Empty;
            Author = author ?? string.Empty;
        }

        public IBlock Block { get; private set; }

        public string WorkProductInternalCode { get; set; }

        public string WorkProductUri { get; }

        public string Header { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Sets the description from the text the widget edits: RTF becomes its plain text,
        /// other text is kept as it is.
        /// </summary>
        public string DescriptionRtf
        {
            get { return Description; }
            set { Description = value != null && value.IsRTF() ? value.GetPlainTextFromRtf() : (value ?? string.Empty); }
        }

        public string Author { get; }

        public string AbsoluteNumber
        {
            get { return WorkProductInternalCode; }
        }

        public int Level
        {
            get { return 1; }
        }

        public bool IsDeleted { get; private set; }

        public void MarkAsDeleted()
        {
            IsDeleted = true;
        }

        public void Clear()
        {
            Block = null;
        }
    }
}
