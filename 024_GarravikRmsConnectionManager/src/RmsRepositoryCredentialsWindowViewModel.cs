/*
 * A view model for the credentials window that exposes the title and a message naming the
 * connection, project and server. Three SetTitle overloads take three shapes of connection
 * description and copy the same five values from each. They then raise change notifications by
 * name. The public setters raise nothing themselves, so bound controls see new values only through
 * the notifications that SetTitle raises for Title, ConnectionType and CredentialMessage.
 */
#region Imports

using Garravik.RmsConnectionManager.My.Resources;
using Quarinor.Dal;
using Privara.Windows.MVVM.ViewModels;

#endregion // Imports

namespace Garravik.RmsConnectionManager
{
    public class RmsRepositoryCredentialsWindowViewModel : ViewModelBase
    {
        #region Variables
        /// <summary>
        /// These names are passed to OnPropertyChanged and must match the public property names for
        /// the bindings to refresh.
        /// </summary>
        private readonly string TitlePropertyName = "Title";
        private string _ConnectionTypePropertyName = "ConnectionType";
        private string _CredentialMessagePropertyName = "CredentialMessage";
        #endregion // Variables

        public RmsRepositoryCredentialsWindowViewModel()
        {
        }

        private string ConnectionTypePropertyName
        {
            get
            {
                return _ConnectionTypePropertyName;
            }
        }

        private string CredentialMessagePropertyName
        {
            get
            {
                return _CredentialMessagePropertyName;
            }
        }

        #region Properties

        private string _title;

        /// <summary>
        /// Title has no setter, so it changes only through SetTitle.
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
        }

        internal void SetTitle(QualityProjectDataSet.QualityProjectConnectionRow prjCnn)
        {
            // A null row or a blank connection name gives the empty title. In that case the other
            // properties keep whatever values they had before.
            if (prjCnn != null && !string.IsNullOrWhiteSpace(prjCnn.ConnectionName))
            {
                _title = string.Format(GarravikConnectionWindowResources.CredentialWindowTitle, prjCnn.ConnectionName);
                ConnectionType = prjCnn.ConnectionType;
                ConnectionName = prjCnn.ConnectionName;
                ProjectName = prjCnn.ProjectName;
                ServerName = prjCnn.Server;
                // The message is built from the properties assigned just above, so those
                // assignments must come first; for example, the name "A", project "P" and server
                // "S" fill the format in that order.
                CredentialMessage = string.Format(GarravikConnectionWindowResources.CredentialMessageFormat, ConnectionName, ProjectName, ServerName);
                OnPropertyChanged(ConnectionTypePropertyName);
                OnPropertyChanged(CredentialMessagePropertyName);
            }
            else
            {
                _title = GarravikConnectionWindowResources.CredentialWindowEmptyTitle;
            }

            // The Title notification is raised in both branches, so the window title refreshes
            // even when it falls back to the empty title.
            OnPropertyChanged(TitlePropertyName);
        }

        internal void SetTitle(Cake.Engine.RmsConnections.RmsConnectionsRow prjCnn)
        {
            if (prjCnn != null && !string.IsNullOrWhiteSpace(prjCnn.ConnectionName))
            {
                _title = string.Format(GarravikConnectionWindowResources.CredentialWindowTitle, prjCnn.ConnectionName);
                // The type is stored as an int so that all three overloads can fill the same
                // ConnectionType property.
                ConnectionType = (int)prjCnn.ConnectionType;
                ConnectionName = prjCnn.ConnectionName;
                ProjectName = prjCnn.ConnectionProjectName;
                ServerName = prjCnn.ConnectionServer;
                CredentialMessage = string.Format(GarravikConnectionWindowResources.CredentialMessageFormat, ConnectionName, ProjectName, ServerName);
                OnPropertyChanged(ConnectionTypePropertyName);
                OnPropertyChanged(CredentialMessagePropertyName);
            }
            else
            {
                _title = GarravikConnectionWindowResources.CredentialWindowEmptyTitle;
            }

            OnPropertyChanged(TitlePropertyName);
        }


        /// <summary>
        /// This overload matches the other two, but it reads the connection name from
        /// RMSConnectionName and the type from DbType.
        /// </summary>
        internal void SetTitle(Cake.Engine.RMSConnectionParameters prjCnn)
        {
            if (prjCnn != null && !string.IsNullOrWhiteSpace(prjCnn.RMSConnectionName))
            {
                _title = string.Format(GarravikConnectionWindowResources.CredentialWindowTitle, prjCnn.RMSConnectionName);
                // DbType is cast to int, which is the same numeric code that the converters in
                // this assembly accept.
                ConnectionType = (int)prjCnn.DbType;
                ConnectionName = prjCnn.RMSConnectionName;
                ProjectName = prjCnn.ProjectName;
                ServerName = prjCnn.ServerName;
                CredentialMessage = string.Format(GarravikConnectionWindowResources.CredentialMessageFormat, ConnectionName, ProjectName, ServerName);
                OnPropertyChanged(ConnectionTypePropertyName);
                OnPropertyChanged(CredentialMessagePropertyName);
            }
            else
            {
                _title = GarravikConnectionWindowResources.CredentialWindowEmptyTitle;
            }

            OnPropertyChanged(TitlePropertyName);
        }

        private int _ConnectionType;
        /// <summary>
        /// Assigning this property directly doesn't notify bindings; only SetTitle raises
        /// ConnectionType.
        /// </summary>
        public int ConnectionType
        {
            get
            {
                return _ConnectionType;
            }
            set
            {
                _ConnectionType = value;
            }
        }

        private string _ConnectionName;
        /// <summary>
        /// ConnectionName, ProjectName and ServerName never raise notifications. They reach the
        /// view only through CredentialMessage, which is built from them.
        /// </summary>
        public string ConnectionName
        {
            get
            {
                return _ConnectionName;
            }
            set
            {
                _ConnectionName = value;
            }
        }

        private string _ProjectName;
        public string ProjectName
        {
            get
            {
                return _ProjectName;
            }
            set
            {
                _ProjectName = value;
            }
        }

        private string _ServerName;
        public string ServerName
        {
            get
            {
                return _ServerName;
            }
            set
            {
                _ServerName = value;
            }
        }

        private string _CredentialMessage;
        /// <summary>
        /// Like the other setters, this one doesn't notify; SetTitle raises CredentialMessage after
        /// assigning it.
        /// </summary>
        public string CredentialMessage
        {
            get
            {
                return _CredentialMessage;
            }
            set
            {
                _CredentialMessage = value;
            }
        }

        #endregion // Properties
    }
}
