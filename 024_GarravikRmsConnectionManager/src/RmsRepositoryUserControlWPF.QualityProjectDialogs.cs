using System;
using System.Windows.Media.Imaging;
using Cake.Engine;
using Cake.RepositoryConnectionManager;

namespace Garravik.RmsConnectionManager
{
    public partial class RmsRepositoryUserControlWPF
    {
        /// <summary>
        /// The dialog of a new connection of a quality project, filled from the connection it copies (a template).
        /// The caller shows the wait cursor; a knowledge source opens the knowledge-source wizard for a quality project.
        /// </summary>
        internal static IRmsConnectionDialog GetAddNewConnectionDlg<RmsConnectionDialogType>(bool useWaitCursor, RequirementManagementSystem rms, bool useExcelTemplate, RequirementManagementSystem? connectionTypeForEditOrAdd, Func<string, int?, bool> validateConnectionName, BitmapImage bannerImage, BitmapImage bannerLogo, BitmapImage wndIcon, string templateConnectionName, string templateConnectionDescription, string templateConnectionString, string templateProjectInternalCode, int templateUserType, Func<Cake.Indexer.Indexer> getOrCreateIndexerFunction) where RmsConnectionDialogType : IRmsConnectionDialog, new()
        {
            RmsConnectionDialogType dlg = new RmsConnectionDialogType();
            if (rms == RequirementManagementSystem.OslcKm)
            {
                dlg.InitForOslcKm(null, templateConnectionName, templateConnectionDescription, templateConnectionString, true, validateConnectionName, getOrCreateIndexerFunction, false, null, GetDatabaseNameById, bannerLogo, bannerImage, null, true);
            }
            else
            {
                dlg.Init(validateConnectionName, rms, null, templateConnectionName, templateConnectionDescription, templateConnectionString, templateProjectInternalCode, null, null, null, templateUserType, null, null, useExcelTemplate, bannerImage, bannerLogo, wndIcon, true);
            }
            return dlg;
        }

        /// <summary>
        /// The dialog that edits a connection of a quality project; the user's name falls back to the one the tool
        /// remembers locally.
        /// </summary>
        internal static RmsConnectionDialogType GetEditConnectionDlg<RmsConnectionDialogType>(bool useWaitCursor, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string connectionString, string projectInternalCode, string projectName, string userName, string passwd, int userType, string localRMSUserName, string localRMSServerName, Func<string, int?, bool> validateConnectionName, Func<Cake.Indexer.Indexer> indexerFunction, BitmapImage bannerImage, BitmapImage bannerLogo, BitmapImage wndIcon) where RmsConnectionDialogType : IRmsConnectionDialog, new()
        {
            return GetEditConnectionDlg<RmsConnectionDialogType>(true, rms, connectionId, connectionName, connectionDescription, connectionString, projectInternalCode, projectName,
                string.IsNullOrEmpty(userName) ? localRMSUserName : userName, passwd, userType, localRMSServerName, null, validateConnectionName, indexerFunction, null, bannerImage, bannerLogo, wndIcon);
        }
    }
}
