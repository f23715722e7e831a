using System;
using Cake.Engine;
using Cake.RepositoryConnectionManager;
using Cake.Utilities;
using Quarinor.Bll;

namespace Garravik.RmsConnectionManager
{
    public partial class RmsRepositoryUserControlWPF
    {
        /// <summary>
        /// Opens the connection's dialog of that type filled with the saved connection and, once accepted, saves the
        /// changes. Cancel is set when the user closes the dialog; false when the connection could not be saved.
        /// </summary>
        private bool EditConnection<RmsConnectionDialogType>(RMSConnectionParameters editingConnection, RequirementManagementSystem rms, ref bool cancel) where RmsConnectionDialogType : IRmsConnectionDialog, new()
        {
            bool updated = false;
            RmsConnectionDialogType dlg = GetEditConnectionDlg<RmsConnectionDialogType>(false, rms, editingConnection.ConnectionId, editingConnection.RMSConnectionName, editingConnection.RMSConnectionDescription,
                editingConnection.RMSConnectionString, editingConnection.ProjectInternalCode, editingConnection.ProjectName, null, null, 0, editingConnection.ServerName, null,
                rmsConnectionRepository.ExistsConnectionName, GetOrCreateIndexer, SelectSpecificOntology, bannerImage, bannerLogo, icon);
            cancel = dlg.ShowDialog(WindowElement) != System.Windows.Forms.DialogResult.OK;
            if (!cancel)
            {
                try
                {
                    updated = rmsConnectionRepository.UpdateConnection(editingConnection.ConnectionId.GetValueOrDefault(), dlg.ConnectionName, dlg.ConnectionDescription, dlg.RMSType, dlg.GetSelectedServerName, dlg.GetSelectedProjectName, dlg.GetSelectedProjectInternalCode, dlg.GetSelectedConnectionString);
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                }
            }
            return updated;
        }
    }
}
