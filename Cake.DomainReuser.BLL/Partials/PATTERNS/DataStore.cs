namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private PatternGroupsRepository patternGroups;

        /// <summary>
        /// The engine's pattern groups.
        /// </summary>
        public PatternGroupsRepository PatternGroups
        {
            get { return patternGroups ?? (patternGroups = new PatternGroupsRepository(Engine)); }
        }
    }
}
