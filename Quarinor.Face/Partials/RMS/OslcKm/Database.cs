using Cake.Engine;

namespace Quarinor.Face.OslcKm
{
    /// <summary>
    /// A knowledge source (OslcKm) opened from its connection source with the engine that reads it.
    /// </summary>
    public class Database : SourceDatabase
    {
        public Database(string connectionSource, ref CAKEEngine engine)
            : base(connectionSource, Enums.DatabaseType.Km)
        {
            Engine = engine;
        }

        public CAKEEngine Engine { get; }
    }
}
