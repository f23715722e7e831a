/*
 * Code-behind for a modal dialog that asks for repository credentials for one connection. Each
 * Init overload first has the view model build the title and message from whatever connection
 * description it gets. It then passes the same inputs to the embedded RmsRepositoryCredentials
 * control, which holds the fields. After the dialog closes with OK, the caller reads User,
 * Password and RememberCredentials, which come live from that control.
 */
#region Usings

using System.Windows;
using System.Windows.Input;
using Quarinor.Bll;
using Quarinor.Dal;
using Privara.Windows;

#endregion

namespace Garravik.RmsConnectionManager
{
    public partial class RmsRepositoryCredentialsWindow : Window
    {
        public RmsRepositoryCredentialsWindow()
        {
            // This call is required by the designer.
            InitializeComponent();
        }

        /// <summary>
        /// The value is read from the credentials control each time the property is accessed, so it
        /// reflects whatever is in the field at that moment.
        /// </summary>
        public string User
        {
            get
            {
                return RmsRepositoryCredentials.User;
            }
        }

        public string Password
        {
            get
            {
                return RmsRepositoryCredentials.Password;
            }
        }

        /// <summary>
        /// Determine if the 'remember credentials' is selected.
        /// </summary>
        public bool RememberCredentials
        {
            get
            {
                return RmsRepositoryCredentials.RememberCredentials;
            }
        }

        /// <summary>
        /// Passing a null row makes the view model fall back to the empty title.
        /// </summary>
        public void Init(bool canUserRememberCredentials, Window parentWindow)
        {
            viewModel.SetTitle((QualityProjectDataSet.QualityProjectConnectionRow)null);
            RmsRepositoryCredentials.Init(false, canUserRememberCredentials, parentWindow);
        }

        /// <summary>
        /// The result comes from the credentials control's own Init, which the caller can use to
        /// decide whether to show the dialog.
        /// </summary>
        internal bool Init(QualityProjectCredentials prjCreds,
                           QualityProjectDataSet.QualityProjectConnectionRow prjCnn,
                           bool canUserRememberCredentials, Window parentWindow)
        {
            viewModel.SetTitle(prjCnn);

            return RmsRepositoryCredentials.Init(prjCreds, prjCnn, canUserRememberCredentials, parentWindow);
        }

        internal bool Init(QualityProjectCredentials prjCreds,
                           ProjectConnectionItem prjItem,
                           bool canUserRememberCredentials, Window parentWindow)
        {
            viewModel.SetTitle(prjItem.ConnectionRow);

            return RmsRepositoryCredentials.Init(prjCreds, prjItem, canUserRememberCredentials, parentWindow);
        }

        /// <summary>
        /// Only the DbType from the row's connection parameters reaches the control; the rest of
        /// the row is used only for the title.
        /// </summary>
        public void Init_SIM(Cake.Engine.RmsConnections.RmsConnectionsRow item, bool canUserRememberCredentials, Window parentWindow)
        {
            viewModel.SetTitle(item);
            RmsRepositoryCredentials.Init_SIM(item.GetRMSConnectionParameters().DbType, canUserRememberCredentials, parentWindow);
        }

        public void Init(Cake.Engine.RMSConnectionParameters item, Window parentWindow)
        {
            viewModel.SetTitle(item);
            // This overload passes false, so the remember-credentials choice is never offered.
            RmsRepositoryCredentials.Init_SIM(item.DbType, false, parentWindow);
        }

        #region Events
        #region OK button

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true closes a window opened with ShowDialog and makes
            // ShowDialog return true.
            DialogResult = true;
        }

        #endregion // OK button

        #region Window

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is first placed on the user name box and then moved one step forward.
            this.SetFocusOnUIElement(RmsRepositoryCredentials.requirementRepositoryUserTextBox);
            MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            // The handler removes itself, so this focus step runs only on the first load.
            Loaded -= Window_Loaded;
        }

        #endregion // Window
        #endregion // Events
    }
}
