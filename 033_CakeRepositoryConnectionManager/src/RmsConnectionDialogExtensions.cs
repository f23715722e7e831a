/*
 * Adds InitForOslcKm to every IRmsConnectionDialog as an extension method. The call only succeeds
 * when the dialog object also implements IOslcKmConnectionDialog; it then passes every argument
 * through unchanged, showBanner included.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// Knowledge-source setup of any connection dialog: only the knowledge-source dialog takes it, so the
    /// requirements tools' dialogs need not carry it.
    /// </summary>
    public static class RmsConnectionDialogExtensions
    {
        public static bool InitForOslcKm(this IRmsConnectionDialog dialog, int? connectionId, string connectionName, string connectionDescription, string connectionString, bool isFromQualityProjectOrKnowledgeInterface, Func<string, int?, bool> nameValidationFunction, Func<Cake.Indexer.Indexer> getOrCreateIndexerFunction, bool canShowUseSpecificOntology, Func<bool, Tuple<int?, string, bool>> selectSpecificOntologyFunction, Func<int, string> getDatabaseNameByIdFunction, ImageSource bannerImage, ImageSource bannerBackgroundImage, Window owner, bool showBanner = true)
        {
            // The cast yields null for any dialog that does not implement IOslcKmConnectionDialog,
            // and that case throws below.
            IOslcKmConnectionDialog window = dialog as IOslcKmConnectionDialog;
            if (window == null)
            {
                throw new NotSupportedException();
            }
            // The result is whatever the knowledge-source dialog returns from its own
            // InitForOslcKm.
            return window.InitForOslcKm(connectionId, connectionName, connectionDescription, connectionString, isFromQualityProjectOrKnowledgeInterface, nameValidationFunction, getOrCreateIndexerFunction, canShowUseSpecificOntology, selectSpecificOntologyFunction, getDatabaseNameByIdFunction, bannerImage, bannerBackgroundImage, owner, showBanner);
        }
    }
}
