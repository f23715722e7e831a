using System.Collections.Generic;

namespace Quarinor.Face
{
    /// <summary>
    /// A block (module, document, folder) of a project, holding its work products.
    /// </summary>
    public partial interface IBlock
    {
        IProject Project { get; }

        string Code { get; }

        string Name { get; }

        string Location { get; }

        string Description { get; }

        string Url { get; }

        IEnumerable<IWorkproductInformation> Workproducts { get; }

        void ExcludeWorkproductFromBlock(IWorkproductInformation workproduct);

        void ClearWorkproducts();
    }
}
