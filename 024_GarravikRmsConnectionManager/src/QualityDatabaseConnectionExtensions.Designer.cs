using System;
using System.Windows;

namespace Garravik.RmsConnectionManager
{
    internal sealed class QualityDatabaseConnectionExtensions
    {

        /// <summary>
        /// Use the quality database selector dialog to retieve a connection to the Quality server
        /// </summary>
        /// <param name="bannerBackgroundImage">Background image of the selector dialog's banner</param>
        /// <param name="bannerImage">Image shown in the selector dialog's banner</param>
        /// <param name="successAction">Action that manipulates the retrieved connection, if the user clicks 'Ok'</param>
        /// <param name="owner">Windows form owner window</param>
        /// <param name="isCancel">Value indicating whether the user cancelled the dialog</param>
        internal static void SelectQualityDataBase(System.Windows.Media.ImageSource bannerBackgroundImage, System.Windows.Media.ImageSource bannerImage, Action<Quarinor.Licensing.Server.RqsConnectionsDataSet.RqsConnectionsRow> successAction,
            System.Windows.Forms.Form owner, ref bool isCancel)
        {
            SelectQualityDataBase(bannerBackgroundImage, bannerImage, successAction, (string errorMessage) => ShowErrorInWinForms(errorMessage, owner), null, ref isCancel);
        }

        /// <summary>
        /// Use the quality database selector dialog to retieve a connection to the Quality server
        /// </summary>
        /// <param name="bannerBackgroundImage">Background image of the selector dialog's banner</param>
        /// <param name="bannerImage">Image shown in the selector dialog's banner</param>
        /// <param name="successAction">Action that manipulates the retrieved connection, if the user clicks 'Ok'</param>
        /// <param name="owner">Wpf window's owner window</param>
        /// <param name="isCancel">Value indicating whether the user cancelled the dialog</param>
        internal static void SelectQualityDataBase(System.Windows.Media.ImageSource bannerBackgroundImage, System.Windows.Media.ImageSource bannerImage, Action<Quarinor.Licensing.Server.RqsConnectionsDataSet.RqsConnectionsRow> successAction,
            Window owner, ref bool isCancel)
        {
            SelectQualityDataBase(bannerBackgroundImage, bannerImage, successAction, (string errorMessage) => ShowErrorInWpf(errorMessage, owner), owner,
                ref isCancel);
        }


        private static void SelectQualityDataBase(System.Windows.Media.ImageSource bannerBackgroundImage, System.Windows.Media.ImageSource bannerImage, Action<Quarinor.Licensing.Server.RqsConnectionsDataSet.RqsConnectionsRow> successAction,
            Action<string> showErrorFunction, Window owner, ref bool isCancel)
        {
            isCancel = false;
            try
            {
                if (successAction is null)
                {
                    throw new ArgumentNullException(nameof(successAction));
                }
                if (showErrorFunction is null)
                {
                    throw new ArgumentNullException("showError");
                }
                if (owner is null)
                {
                    owner = Cake.Utilities.WindowExtension.GetActiveWindow();
                }
                if (owner is not null)
                {
                    owner.Cursor = System.Windows.Input.Cursors.Wait;
                }
                string rqsServerName = null;
                int rqsServerPort = -1;
                GetIndexerFromSesServer.GetSesServerConfigurationParameters(ref rqsServerName, ref rqsServerPort);

                if (!string.IsNullOrWhiteSpace(rqsServerName) && rqsServerPort > 0)
                {

                    if (Quarinor.Licensing.LicenseChecker.IsQuarinorServerRunning(rqsServerName, rqsServerPort))
                    {
                        Quarinor.Licensing.Server.RqsConnectionsDataSet.RqsConnectionsDataTable connections = null;
                        if (Quarinor.Licensing.LicenseChecker.GetConnections(rqsServerName, rqsServerPort, ref connections))
                        {
                            if (connections is not null)
                            {
                                if (connections.Rows?.Count > 0)
                                {
                                    Cake.Utilities.DataBaseSelectorWindow dataBaseSelectorWindow = new();
                                    if (owner is not null)
                                    {
                                        dataBaseSelectorWindow.Owner = owner;
                                        dataBaseSelectorWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                    }
                                    else
                                    {
                                        dataBaseSelectorWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                    }
                                    dataBaseSelectorWindow.BannerBackgroundImage = bannerBackgroundImage;
                                    dataBaseSelectorWindow.BannerImage = bannerImage;
                                    dataBaseSelectorWindow.Init(false, connections, string.Empty, true);
                                    if (owner is not null)
                                    {
                                        owner.Cursor = null;
                                    }
                                    if (dataBaseSelectorWindow.ShowDialog() == true)
                                    {
                                        successAction.Invoke(dataBaseSelectorWindow.SelectedConnection);
                                    }
                                    else
                                    {
                                        isCancel = true;
                                    }
                                }
                                else
                                {
                                    showErrorFunction(string.Format(Garravik.RmsConnectionManager.My.Resources.Resources.QUALITYCONNECTIONSNOTAVAILABLE, rqsServerPort, rqsServerName));
                                }
                            }
                            else
                            {
                                showErrorFunction(string.Format(Garravik.RmsConnectionManager.My.Resources.Resources.QUALITYCONNECTIONSNOTAVAILABLE, rqsServerPort, rqsServerName));
                            }
                        }
                        else
                        {
                            showErrorFunction(string.Format(Garravik.RmsConnectionManager.My.Resources.Resources.QUALITYCONNECTIONSNOTAVAILABLE, rqsServerPort, rqsServerName));
                        }
                    }
                    else
                    {
                        showErrorFunction(string.Format(Garravik.RmsConnectionManager.My.Resources.Resources.RQSSERVICEISNOTRUNNING, rqsServerPort, rqsServerName));
                    }
                }
                else
                {
                    showErrorFunction(Garravik.RmsConnectionManager.My.Resources.Resources.CANNOT_FIND_RQS_SERVICE_CONFIGURATION);
                }
            }
            catch (Exception ex)
            {
                showErrorFunction(Garravik.RmsConnectionManager.My.Resources.FileConnecionWindowResource.NEEDSCHEMAANDPROJECT);
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                if (owner is not null)
                {
                    owner.Cursor = null;
                }
            }
        }

        private static void ShowErrorInWinForms(string errorMessage, System.Windows.Forms.Form owner) => System.Windows.Forms.MessageBox.Show(owner, errorMessage, Cake.Utilities.WindowExtension.GetCurrentExeTitle(),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

        private static void ShowErrorInWpf(string errorMessage, Window owner) => System.Windows.MessageBox.Show(owner, errorMessage, Cake.Utilities.WindowExtension.GetCurrentExeTitle(),
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);

    }
}
