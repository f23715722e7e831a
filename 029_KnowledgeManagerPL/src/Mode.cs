using Cake.ConnectionFactory;

namespace KnowledgeManager.PL
{
    /// <summary>
    /// Explicit values keep each member's int mapping fixed even if members are reordered.
    /// </summary>
    public enum Mode : int
    {
        /// <summary>
        /// Configuración Manager
        /// </summary>
        DomainManager = 0,
        /// <summary>
        /// Configuración Engineering
        /// </summary>
        SystemEngineering = 1

    }
}
