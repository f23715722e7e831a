namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private PatternGroupsRepository patternGroups;
        private MetapropertiesRepository metaproperties;

        /// <summary>
        /// The engine's pattern groups.
        /// </summary>
        public PatternGroupsRepository PatternGroups
        {
            get { return patternGroups ?? (patternGroups = new PatternGroupsRepository(Engine)); }
        }

        /// <summary>
        /// The metaproperties set up on the engine's patterns.
        /// </summary>
        public MetapropertiesRepository Metaproperties
        {
            get { return metaproperties ?? (metaproperties = new MetapropertiesRepository()); }
        }
    }
}
