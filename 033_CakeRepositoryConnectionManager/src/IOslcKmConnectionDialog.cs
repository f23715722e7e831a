using System;
using System.Windows;
using System.Windows.Media;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// A connection dialog that sets up a knowledge source: takes owner and banners here, unlike the Init
    /// overloads, and supplies the indexer through a factory.
    /// </summary>
    public interface IOslcKmConnectionDialog
    {
        bool InitForOslcKm(int? connectionId, string connectionName, string connectionDescription, string connectionString, bool isFromQualityProjectOrKnowledgeInterface, Func<string, int?, bool> nameValidationFunction, Func<Cake.Indexer.Indexer> getOrCreateIndexerFunction, bool canShowUseSpecificOntology, Func<bool, Tuple<int?, string, bool>> selectSpecificOntologyFunction, Func<int, string> getDatabaseNameByIdFunction, ImageSource bannerImage, ImageSource bannerBackgroundImage, Window owner, bool showBanner = true);
    }
}
