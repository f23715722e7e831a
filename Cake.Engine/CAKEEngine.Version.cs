namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The version stored in the engine's repository database.
        /// </summary>
        public DbVersionResult GetVersion()
        {
            return new DbVersionResult(RepositorySchema.ReadVersion(Connection, 0));
        }
    }
}
