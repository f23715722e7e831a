using System.Collections.Generic;
using System.Linq;

namespace Quarinor.Face.Reqif
{
    /// <summary>
    /// A specification of a ReqIF document, as the block the configurations name.
    /// </summary>
    public class Block : IBlock
    {
        public Block(Project project, string code, string name)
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

        public IEnumerable<IWorkproductInformation> Workproducts => Enumerable.Empty<IWorkproductInformation>();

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

        public IWorkproductInformation GetWorkproductByCode(string code)
        {
            return null;
        }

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
