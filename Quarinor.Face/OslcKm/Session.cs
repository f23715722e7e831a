using Cake.Engine;

namespace Quarinor.Face.OslcKm
{
    /// <summary>
    /// The knowledge sources' session: the database a synchronizer reads a knowledge source through.
    /// </summary>
    public static class Session
    {
        public static IDatabase GetDatabaseForSynchronizer(CAKEEngine engine, string connectionString)
        {
            return new Database(connectionString, ref engine);
        }
    }
}
