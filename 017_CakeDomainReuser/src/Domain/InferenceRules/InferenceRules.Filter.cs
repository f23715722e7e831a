using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Domain.InferenceRules
{
    public partial class InferenceRules : KnowledgeManagerBaseUserControl
    {
        /// <summary>
        /// Hides the filter panel (the main control takes its room) when it shows (missing from the first commit).
        /// </summary>
        protected void HideFilter()
        {
            if (FilterShown)
            {
                ExpandOrCollapseFilter();
            }
        }
    }
}
