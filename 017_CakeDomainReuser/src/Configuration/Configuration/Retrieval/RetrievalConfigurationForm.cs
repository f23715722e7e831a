using Cake.DomainReuser.Configuration.Configuration.Indexer;

namespace Cake.DomainReuser.Configuration.Configuration.Retrieval
{
    /// <summary>
    /// The form a retrieval configuration is edited in: the configuration form, which shows a configuration
    /// of type Retrieval on its retrieval page.
    /// </summary>
    public class RetrievalConfigurationForm : IndexerConfigurationForm
    {
    }
}
