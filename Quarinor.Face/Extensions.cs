using Cake.Engine;
using Quarinor.Face.Enums;

namespace Quarinor.Face
{
    /// <summary>
    /// The faces' helpers that the connection windows call: a database type's system and the engine's log.
    /// </summary>
    public static class Extensions
    {
        public static RequirementManagementSystem GetRms(DatabaseType type)
        {
            return type.GetRms();
        }

        public static void WriteEntryToLogFile(string entry)
        {
            GenericLog.GetInstance().WriteEntry(entry);
        }
    }
}
