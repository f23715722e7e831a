using System.Collections.Generic;
using System.Linq;

namespace Quarinor.Face
{
    /// <summary>
    /// A block of a requirements file (a ReqIF specification, a worksheet of a workbook): its work products are
    /// read from the file when first asked for and again on Refresh.
    /// </summary>
    public abstract class FileBlock : IBlock
    {
        private List<IWorkproductInformation> workproducts;

        protected FileBlock(IProject project, string code, string name)
        {
            Project = project;
            Code = code;
            Name = name ?? code;
        }

        public IProject Project { get; }

        public string Code { get; }

        public string Name { get; }

        public string Location => Project.Location;

        public string Description => Name;

        public string Url => null;

        public IEnumerable<IWorkproductInformation> Workproducts
        {
            get
            {
                if (workproducts == null)
                {
                    Refresh();
                }
                return workproducts;
            }
        }

        public bool SaveQualityInRms => false;

        public void ExcludeWorkproductFromBlock(IWorkproductInformation workproduct)
        {
            workproducts?.Remove(workproduct);
        }

        public void ClearWorkproducts()
        {
            workproducts = new List<IWorkproductInformation>();
        }

        public void Refresh()
        {
            workproducts = ReadWorkproducts().ToList();
        }

        public IWorkproductInformation GetWorkproductByCode(string code)
        {
            return string.IsNullOrWhiteSpace(code) ? null : Workproducts.FirstOrDefault(w => w.WorkProductInternalCode == code);
        }

        public IWorkproductInformation CreateNewWorkproduct(string user, IWorkproductInformation referenceWorkproduct)
        {
            return null;
        }

        public bool WorkproductBelongsToNewReqs(IWorkproductInformation workproduct)
        {
            return false;
        }

        /// <summary>
        /// The block's requirements as the file holds them now.
        /// </summary>
        protected abstract IEnumerable<IWorkproductInformation> ReadWorkproducts();
    }
}
