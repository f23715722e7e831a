using System.Linq;

namespace Quarinor.Face.Authoring
{
    public partial class AuthoringBlock
    {
        public bool SaveQualityInRms => CanSaveQuality;

        /// <summary>
        /// An authoring block holds the requirements added to it: there is nothing to read again.
        /// </summary>
        public void Refresh()
        {
        }

        public IWorkproductInformation GetWorkproductByCode(string code)
        {
            return string.IsNullOrWhiteSpace(code) ? null : _requirements.FirstOrDefault(r => r.WorkProductInternalCode == code);
        }

        /// <summary>
        /// Authoring blocks get their requirements from the authoring client: none is created here.
        /// </summary>
        public IWorkproductInformation CreateNewWorkproduct(string user, IWorkproductInformation referenceWorkproduct)
        {
            return null;
        }

        public bool WorkproductBelongsToNewReqs(IWorkproductInformation workproduct)
        {
            return false;
        }
    }
}
