/*
 * A WPF user control that pairs a list of RMS repository connections (myRmsRepositories) with a
 * credentials panel (Credentials), both driven by one view model. Init wires the child controls
 * together. The repositories control then pulls the typed user, password and validation settings
 * through the GetCredentials handler. Its connection-change event calls Refresh, which pushes the
 * selected connection into the view model and raises OnRMSConnectionChanged. The remembered user,
 * the encrypted password and the validation mode, domain and server are read and written through
 * virtual Get/Save methods backed by the client login XML configuration file, so subclasses can
 * redirect storage.
 */
using System;
using System.Windows.Forms;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using Cake.Engine;
using Cake.Engine.RmsConnections;
using Cake.Utilities;
using Privara.Windows;
using Privara.Windows.MVVM.Commands;
using Quarinor.Face;
using Quarinor.Licensing;
using Quarinor.Dal;
using Quarinor.Bll;
using Core.Enums;

namespace Garravik.RmsConnectionManager
{
	public partial class RmsRepositoryWithCredentialsUserControlWPF
	{
		#region Fields

		protected bool useLocalUserFile;
		protected bool canUserRememberCredentials;
		internal bool availableConnectionsShown;
		/// <summary>
		/// When the password box holds this placeholder, the real password is the one already in
		/// ViewModel.Password. Both GetCredentials and saving substitute it before use.
		/// </summary>
		public const string DummyPassword = "__________";
		private RQSApp _rqsApp;
		private Window _parentWindow;
		/// <summary>
		/// Lazily created Win32 owner for WinForms dialogs, built from the window handed to Init.
		/// </summary>
		private IWin32Window _IWin32WindowElement;

		#endregion

		#region Construction

		public RmsRepositoryWithCredentialsUserControlWPF()
		{
			InitializeComponent();
			// The child's events are routed here: the configurator request is re-raised to this
			// control's subscribers, credentials are answered from this control, and connection
			// changes trigger Refresh.
			myRmsRepositories.ModuleConfiguratorLoaderNeeded += ModuleConfiguratorLoaderToolStripMenuItem_Click;
			myRmsRepositories.GetCredentials += myRmsRepositories_GetCredentials;
			myRmsRepositories.RMSConnectionChanged += myRmsRepositories_RMSConnectionChanged;
			// Only the default; Init receives its own useLocalUserFile argument and passes it to
			// the child controls without storing it here.
			useLocalUserFile = true;
			System.Windows.Forms.Application.EnableVisualStyles();
			this.SetFocusOnUIElement(Credentials);
		}

		#endregion

		#region Events

		public event DataGridViewCellEventHandler ConnectionSelected;
		public event EventHandler OnRMSConnectionChanged;
		public event EventHandler OnChangeShowHideConnections;
		public event EventHandler OnModuleConfiguratorLoaderNeeded;

		private QuarinorCorporativeBannerUserControlWPF quarinorCorporativeBanner { get; set; }

		#endregion

		#region public properties

		public IWin32Window IWin32WindowElement
		{
			get
			{
				// Built once and cached, so a parent window passed to a later Init call is not
				// picked up.
				if (_IWin32WindowElement == null)
				{
					NativeWindow lNativeWindow = new NativeWindow();
					lNativeWindow.AssignHandle(new System.Windows.Interop.WindowInteropHelper(_parentWindow).Handle);
					_IWin32WindowElement = lNativeWindow;
				}
				return _IWin32WindowElement;
			}
		}

		public RMSConnectionParameters SelectedConnection
		{
			get
			{
				// Null when the repositories control is absent.
				RMSConnectionParameters lCurrentConnection = null;
				if (myRmsRepositories != null)
					lCurrentConnection = myRmsRepositories.SelectedConnection;
				return lCurrentConnection;
			}
		}

		public RmsConnectionsRow SelectedRow
		{
			get
			{
				RmsConnectionsRow lCurrentRmsConnectionsRow = null;
				if (myRmsRepositories != null)
					lCurrentRmsConnectionsRow = myRmsRepositories.SelectedRow;
				return lCurrentRmsConnectionsRow;
			}
		}

		public string CredentialsUser
		{
			get
			{
				return ViewModel.User;
			}
		}

		public string PlainPassword
		{
			get
			{
				// May return DummyPassword rather than a real password; ViewModelPassword then
				// holds the actual value.
				return Credentials.requirementRepositoryPasswordTextBox.Password;
			}
		}

		public string ViewModelPassword
		{
			get
			{
				return ViewModel.Password;
			}
		}

		public RmsRepositoryWithCredentialsViewModel TheViewModel
		{
			get
			{
				return ViewModel;
			}
		}

		internal QualityProjectCredentialStorage QualityProjectCredentialStorage
		{
			get
			{
				return myRmsRepositories.CredentialStorage;
			}
		}

		#endregion

		#region Functions

		/// <summary>
		/// Returns what the repositories control's Init returns; any exception is logged and
		/// gives false. The command, view model link and DataContext are set after the try, so they
		/// are wired even when loading fails.
		/// </summary>
		public bool Init(bool useLocalUserFile, bool canUserRememberCredentials, RQSApp rqsApp, bool includeQualityProjects, GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunc, BitmapImage bannerBackgroundImage, BitmapImage bannerImage, Window parentWindow)
		{
			bool loadSuccess = false;
			try
			{
				_parentWindow = parentWindow;
				_rqsApp = rqsApp;

				// The child control's XAML is loaded before its Init call below uses it.
				myRmsRepositories.InitializeComponent();
				this.canUserRememberCredentials = canUserRememberCredentials;
				ViewModel.CanRememberCredentials = canUserRememberCredentials;
				// The initial shown/hidden state of the connection list comes from the saved
				// settings; Refresh applies it.
				availableConnectionsShown = RmsConnectionManagerSettings.RMSConnectionShown;

				System.Drawing.IconConverter iconConverter = new System.Drawing.IconConverter();

				// The application's icon is converted from Icon to Bitmap to a WPF image source
				// for the repositories control.
				loadSuccess = myRmsRepositories.Init(useLocalUserFile, checkLicenseFunc, _rqsApp, includeQualityProjects, bannerBackgroundImage, bannerImage, Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(_rqsApp.GetIconFromApp().ToBitmap()));
				// The credentials panel shares this control's view model, so it is assigned before
				// Credentials.Init runs.
				Credentials.ViewModel = ViewModel;
				Credentials.Init(useLocalUserFile, canUserRememberCredentials, parentWindow);
			}
			catch (Exception ex)
			{
				LogV15.GetInstance().WriteException(ex);
				loadSuccess = false;
			}

			// The view model's toggle command flips the connection list between shown and hidden.
			ViewModel.ChangevisibilityRMSConnectionsCommand = new DelegateCommand<object>((a) => { ChangeShowHideConnections(); });
			ViewModel.RmsUserControlViewModel = myRmsRepositories.ViewModel;
			thisUserControl.DataContext = ViewModel;
			this.UpdateLayout();
			return loadSuccess;
		}

		void LimitChildDescription_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Keeps a 25-pixel margin inside the group box, e.g. a 300-wide box gives a 275-wide
			// description. Narrower boxes leave the width unchanged, so it never goes zero or
			// negative.
			if (this.RMSDetailsGroupBox.ActualWidth > 25d)
			{
				this.DescriptionTextBox.Width = (this.RMSDetailsGroupBox.ActualWidth - 25d);
			}
			this.UpdateLayout();
		}

		/// <summary>
		/// Re-raises the child's request with the original sender and arguments.
		/// </summary>
		void ModuleConfiguratorLoaderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (OnModuleConfiguratorLoaderNeeded != null)
			{
				OnModuleConfiguratorLoaderNeeded(sender, e);
			}
		}

		internal void ChangeShowHideConnections()
		{
			// Refresh applies the new visibility and raises OnRMSConnectionChanged before
			// OnChangeShowHideConnections is raised.
			availableConnectionsShown = !availableConnectionsShown;
			Refresh();
			myRmsRepositories.UpdateLayout();

			//Send a new event to inform to parents that ConnectionManager has been changed.
			if (OnChangeShowHideConnections != null)
				OnChangeShowHideConnections(this, null);
		}

		void LoadUserCredentials()
		{
		}


		/// <summary>
		/// The default reads the last RMS user from the XML configuration file, with an empty
		/// string as the fallback.
		/// </summary>
		protected virtual string GetProductUser()
		{
			return QuarinorClientLoginXmlConfigurationFile.LoadLastRmsUser(string.Empty);
		}

		protected virtual string GetProductPassword()
		{
			return QuarinorClientLoginXmlConfigurationFile.LoadLastRmsUserPassword();
		}

		public void UpdateLastUsageDateForSelectedConnection()
		{
			myRmsRepositories.UpdateLastUsageDateForSelectedConnection();
		}

		/// <summary>
		/// When the capabilities disallow saving, nothing is written and previously stored values
		/// remain.
		/// </summary>
		public void SaveUserCredentialsSetting(Quarinor.Face.ICapabilities capabilities)
		{
			if (capabilities.CanSaveCredentials)
			{
				SaveUserCredentialsSetting();
			}
		}

		void SaveUserCredentialsSetting()
		{
			// If remembering is not allowed or not chosen, both the stored user and the stored
			// password are cleared.
			if (canUserRememberCredentials && ViewModel.RememberCredentials)
			{
				// The user is saved even when blank. A blank user skips the password step, leaving
				// whatever password was stored before.
				SaveProductUser(ViewModel.User);
				if (!string.IsNullOrWhiteSpace(ViewModel.User))
				{
					string plainPassword = Credentials.requirementRepositoryPasswordTextBox.Password;
					// The placeholder means the password was not retyped, so the view model's
					// value is saved instead.
					if (plainPassword == DummyPassword)
					{
						plainPassword = ViewModel.Password;
					}
					// A blank password is stored unencrypted as it is; any other value is
					// RSA-encrypted first.
					if (!string.IsNullOrWhiteSpace(plainPassword))
						plainPassword = RSACryptography.Encrypt(plainPassword);
					SaveProductPassword(plainPassword);
				}
			}
			else
			{
				SaveProductUser(string.Empty);
				SaveProductPassword(string.Empty);
			}
		}

		protected virtual bool SaveProductUser(string user)
		{
			QuarinorClientLoginXmlConfigurationFile.SaveLastRmsUser(user);
			return true;
		}

		protected virtual bool SaveProductPassword(string ciphedPassword)
		{
			QuarinorClientLoginXmlConfigurationFile.SaveLastRmsUserPassword(ciphedPassword);
			return true;
		}

		/// <summary>
		/// Answers the repositories control through ref parameters: the user comes from the view
		/// model, the password from the box (or the view model if it holds the placeholder), and
		/// the validation mode, domain and server from the stored settings.
		/// </summary>
		void myRmsRepositories_GetCredentials(ref string userName, ref string password, ref int validationMode, ref string server, ref string domain)
		{
			userName = ViewModel.User;
			password = Credentials.requirementRepositoryPasswordTextBox.Password;
			if (password == DummyPassword)
			{
				password = ViewModel.Password;
			}
			GetCurrentValidationMode(ref validationMode, ref domain, ref server);
		}

		private void chooseValidationSystemButton_Click(object sender, EventArgs e)
		{
			ChooseValidationSystem();
		}

		/// <summary>
		/// Loads the stored validation settings into the dialog and shows it modally over the
		/// parent window. Settings are persisted only when the dialog returns OK. Exceptions are
		/// caught here and not passed on to the click handler.
		/// </summary>
		void ChooseValidationSystem()
		{
			int validationMode = 0;
			string domain = null;
			string server = null;
			try
			{
				GetCurrentValidationMode(ref validationMode, ref domain, ref server);
				AdditionalValidationSystems FormAdditionalValidationSystems = new AdditionalValidationSystems();
				FormAdditionalValidationSystems.Init(validationMode, domain, server);
				if (FormAdditionalValidationSystems.ShowDialog(IWin32WindowElement) == DialogResult.OK)
				{
					SaveValidationModeParameters(FormAdditionalValidationSystems.ValidationMode, FormAdditionalValidationSystems.ValidationDomain, FormAdditionalValidationSystems.ValidationServer);
				}
			}
			catch (Exception)
			{
			}
		}


		public void GetCurrentValidationMode(ref int validationMode, ref string domain, ref string server)
		{
			validationMode = GetValidationMode();
			domain = GetValidationDomain();
			server = GetValidationServer();
		}

		protected virtual int GetValidationMode()
		{
			// Falls back to mode 1 when nothing is stored.
			return QuarinorClientLoginXmlConfigurationFile.LoadLastValidationMode(1);
		}

		protected virtual string GetValidationDomain()
		{
			// Domain and server fall back to null when nothing is stored.
			return QuarinorClientLoginXmlConfigurationFile.LoadLastValidationDomain(null);
		}

		protected virtual string GetValidationServer()
		{
			return QuarinorClientLoginXmlConfigurationFile.LoadLastValidationServer(null);
		}

		/// <summary>
		/// Each value is written through its own virtual method, so a subclass can redirect any one
		/// of them.
		/// </summary>
		void SaveValidationModeParameters(int validationMode, string domain, string server)
		{
			SaveValidationMode(validationMode);
			SaveValidationDomain(domain);
			SaveValidationServer(server);
		}

		protected virtual bool SaveValidationMode(int validationMode)
		{
			QuarinorClientLoginXmlConfigurationFile.SaveLastValidationMode(validationMode);
			return true;
		}

		protected virtual bool SaveValidationDomain(string domain)
		{
			QuarinorClientLoginXmlConfigurationFile.SaveLastValidationDomain(domain);
			return true;
		}

		protected virtual bool SaveValidationServer(string server)
		{
			QuarinorClientLoginXmlConfigurationFile.SaveLastValidationServer(server);
			return true;
		}

		void myRmsRepositories_RMSConnectionChanged(object sender, EventArgs e)
		{
			Refresh();
		}

		public void Refresh()
		{
			// Maps true to Visible and false to Collapsed for the connection list.
			BooleanToVisibilityConverter visConverter = new BooleanToVisibilityConverter();

			// Without a view model nothing is updated and OnRMSConnectionChanged is not raised.
			if (ViewModel != null)
			{
				// Copies the current selection into the view model before the credentials panel
				// refreshes from it.
				ViewModel.SelectedRMS = myRmsRepositories.SelectedConnection;

				Credentials.Refresh();

				myRmsRepositories.ViewModel.MyVisibility = (Visibility)visConverter.Convert(availableConnectionsShown, null, availableConnectionsShown, System.Threading.Thread.CurrentThread.CurrentCulture);
				ViewModel.ShowingRMSConnections = availableConnectionsShown;
				if (OnRMSConnectionChanged != null)
					OnRMSConnectionChanged(this, null);
			}
		}

		void myRmsRepositories_ConnectionSelected(object sender, DataGridViewCellEventArgs e)
		{
			// Raised with a null sender and null arguments, so subscribers cannot read the clicked
			// cell from it.
			if (ConnectionSelected != null)
				ConnectionSelected(null, null);
		}

		public void GetQualityProjectRowAndConnectionsByQualityProjectId(int qualityProjectId, ref QualityProjectDataSet.QualityProjectRow qualityProjectRow, ref QualityProjectDataSet.QualityProjectConnectionDataTable qualityProjectConnections)
		{
			// Delegates to the repositories control, which fills both ref parameters.
			myRmsRepositories.GetQualityProjectRowAndConnectionsByQualityProjectId(qualityProjectId, ref qualityProjectRow, ref qualityProjectConnections);
		}

		public int? QualityProject_UpdateLastUsage(int qualityProjectId)
		{
			// Returns whatever the repositories control returns, including null.
			return myRmsRepositories.QualityProject_UpdateLastUsage(qualityProjectId);
		}

		#endregion
	}
}
