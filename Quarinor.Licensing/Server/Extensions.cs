using Cake.ConnectionFactory.Enums;

namespace Quarinor.Licensing.Server
{
    /// <summary>
    /// The quality database types as the engine's connection factory names them.
    /// </summary>
    public static class Extensions
    {
        public static CAKEDBConnectionType GetCAKEDBConnectionType(QuarinorDbType dbType)
        {
            return RqsParametersExtensions.GetCAKEDBConnectionType(dbType);
        }
    }
}
