namespace Cake.Engine
{
    public static class RetrievalConfigurationExtensions
    {
        /// <summary>
        /// Releases a retrieval configuration the session is done with (its propagable relationship types).
        /// </summary>
        public static void Dispose(this RetrievalConfiguration configuration)
        {
            configuration.PropagableRSHPTypes?.Clear();
        }
    }
}
