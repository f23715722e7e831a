namespace Quarinor.Face
{
    /// <summary>
    /// A requirement read from a requirements file (a ReqIF spec-object, a worksheet row) by the columns its
    /// block is configured with.
    /// </summary>
    public class FileRequirement : IRequirement
    {
        public FileRequirement(IBlock block, string code, string header, string description, string author)
        {
            Block = block;
            WorkProductInternalCode = code;
            Header = header ?? string.Empty;
            Description = description ?? string.Empty;
            Author = author ?? string.Empty;
        }

        public IBlock Block { get; private set; }

        public string WorkProductInternalCode { get; set; }

        public string WorkProductUri => null;

        public string Header { get; }

        public string Description { get; set; }

        public string DescriptionRtf => Description;

        public string Author { get; }

        public string AbsoluteNumber => WorkProductInternalCode;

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
