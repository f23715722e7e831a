using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Domain.InferenceRules
{
    public partial class InferenceRules : KnowledgeManagerBaseUserControl
    {
        /// <summary>
        /// Hides the filter panel (the main control takes its room) when it shows.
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
