using Cake.ConnectionFactory.Enums;

namespace Quarinor.Licensing.Server
{
    /// <summary>
    /// Maps a quality database type to the engine's connection type.
    /// </summary>
    public static class Extensions
    {
        public static CAKEDBConnectionType GetCAKEDBConnectionType(QuarinorDbType dbType)
        {
            return RqsParametersExtensions.GetCAKEDBConnectionType(dbType);
        }
    }
}
