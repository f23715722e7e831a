namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The version stored in the engine's repository database.
        /// </summary>
        public RepositoryVersion GetVersion()
        {
            return new RepositoryVersion(RepositorySchema.ReadVersion(Connection, 0));
        }
    }
}
