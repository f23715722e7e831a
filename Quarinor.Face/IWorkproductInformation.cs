namespace Quarinor.Face
{
    /// <summary>
    /// A work product of a block as the quality functions read it.
    /// </summary>
    public partial interface IWorkproductInformation
    {
        IBlock Block { get; }

        string WorkProductInternalCode { get; set; }

        string WorkProductUri { get; }

        string Header { get; }

        string Description { get; set; }

        string Author { get; }

        void Clear();
    }
}
