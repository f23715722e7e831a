using Quarinor.Face;

namespace SRL.Mappings.SESContent;

/// <summary>
/// A module as a block of the quality engine: its code is its code in its source. The repository keeps the
/// module's name and code only (no description or address), and its workproducts are read through the
/// repository, not held by the block.
/// </summary>
public partial class Module : IBlock
{
    protected override string? SASCodeInSourceColumn => "code_in_source";

    public IProject? Project => null;

    public string? Code => CodeInSource;

    public string Location => string.Empty;

    public string Description => string.Empty;

    public string Url => string.Empty;

    public IEnumerable<IWorkproductInformation> Workproducts => [];

    public bool SaveQualityInRms => false;

    public void ExcludeWorkproductFromBlock(IWorkproductInformation workproduct)
    {
    }

    public void ClearWorkproducts()
    {
    }

    public void Refresh()
    {
    }

    public IWorkproductInformation? GetWorkproductByCode(string code) => null;

    public IWorkproductInformation? CreateNewWorkproduct(string user, IWorkproductInformation referenceWorkproduct) => null;

    public bool WorkproductBelongsToNewReqs(IWorkproductInformation workproduct) => false;
}
