/*
 * Adds workproduct members to blocks: lookup by code, creation from a reference workproduct,
 * refresh, and the SaveQualityInRms flag.
 */
namespace Quarinor.Face
{
    public partial interface IBlock
    {
        bool SaveQualityInRms { get; }

        void Refresh();

        IWorkproductInformation GetWorkproductByCode(string code);

        IWorkproductInformation CreateNewWorkproduct(string user, IWorkproductInformation referenceWorkproduct);

        bool WorkproductBelongsToNewReqs(IWorkproductInformation workproduct);
    }
}
