using Cake.DomainReuser.BLL;
using Cake.Engine;
using System;
using System.Collections.Concurrent;

namespace Cake.PreservationWatch.Infrastructure
{
    /// <summary>
    /// Holds the shared engine and data store that the container hands out as one instance.
    /// </summary>
    public class CakeManager
    {
        /// <summary>
        /// CakeEngine instance.
        /// </summary>
        public CAKEEngine Engine { get; set; }

        /// <summary>
        /// Data store instance.
        /// </summary>
        public DataStore DataStore { get; set; }

        /// <summary>
        /// Create a CakeManager.
        /// </summary>
        /// <param name="engine">CakeEngine instance to use.</param>
        public CakeManager(CAKEEngine engine, DataStore datastore)
        {
            // Both dependencies are required; a null argument fails at construction instead of on
            // first use.
            Engine = engine ?? throw new ArgumentNullException(nameof(engine));
            DataStore = datastore ?? throw new ArgumentNullException(nameof(datastore));
        }
    }
}
