using System;

namespace KnowledgeManager.PL.Terminology
{
    public partial class SelectTerm
    {
        /// <summary>
        /// Asks the host to refresh the terms' integrity view, as the other terms views do after terms change.
        /// The picker itself changes no term (its new-term option is not offered), so nothing here raises it.
        /// </summary>
        public EventHandler needRefreshIntegrity;
    }
}
