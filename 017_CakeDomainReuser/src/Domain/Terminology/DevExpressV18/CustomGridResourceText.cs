using DevExpress.Utils.Localization;
using DevExpress.Xpf.Grid;

namespace Cake.DomainReuser.Domain.Terminology.DevExpressV18
{
    /// <summary>
    /// The grids' own texts in the program's words: those the grid resources give by the id's name, the grid's
    /// otherwise.
    /// </summary>
    public class CustomGridResourceText : XtraLocalizer<GridControlStringId>
    {
        public override string GetLocalizedString(GridControlStringId id)
        {
            string text = Properties.DatagridResources.ResourceManager.GetString(id.ToString());
            return text ?? base.GetLocalizedString(id);
        }
    }
}
