/*
 * Holds the state of a dialog that picks either a global or a local configuration, with a title
 * read from BlockSelectorWindowResources and four command slots. One private bool is the only
 * stored choice: IsGlobalConfigurationChecked returns it and IsLocalConfigurationChecked returns
 * its inverse, so the two can never both be true. Every property setter raises OnPropertyChanged
 * so bound controls refresh. The command properties stay null until a caller assigns them through
 * their setters.
 */
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Garravik.RmsConnectionManager
{
	public class SelectConfigurationWindow_ViewModel : ViewModelBase
	{
		/// <summary>
		/// False means a new instance reports local as selected, because
		/// IsLocalConfigurationChecked is the negation of the stored flag.
		/// </summary>
		private const bool IsGlobalConfigurationDefault = false;

		#region Fields

		#region WindowTitle

		private string _WindowTitle;
		private const string WindowTitlePropertyName = "WindowTitle";

		#endregion WindowTitle

		#region IsGlobalConfigurationChecked

		private bool _IsGlobalConfigurationChecked;
		private const string IsGlobalConfigurationCheckedPropertyName = "IsGlobalConfigurationChecked";

		#endregion IsGlobalConfigurationChecked

		#region IsLocalConfigurationChecked
		/// <summary>
		/// Has no backing field of its own: this name is kept only for change notifications on the
		/// derived local property.
		/// </summary>
		private const string IsLocalConfigurationCheckedPropertyName = "IsLocalConfigurationChecked";

		#endregion IsLocalConfigurationChecked

		#region GlobalConfigurationCheckedCommand

		/// <summary>
		/// These command fields are never assigned in this class, so their getters return null
		/// until an outside caller sets them.
		/// </summary>
		private DelegateCommand<object> _GlobalConfigurationCheckedCommand;
		private const string GlobalConfigurationCheckedCommandPropertyName = "GlobalConfigurationCheckedCommand";

		#endregion GlobalConfigurationCheckedCommand

		#region LocalConfigurationCheckedCommand

		private DelegateCommand<object> _LocalConfigurationCheckedCommand;
		private const string LocalConfigurationCheckedCommandPropertyName = "LocalConfigurationCheckedCommand";

		#endregion LocalConfigurationCheckedCommand

		#region AcceptCommand

		private DelegateCommand<object> _AcceptCommand;
		private const string AcceptCommandPropertyName = "AcceptCommand";

		#endregion AcceptCommand

		#region CancelCommand

		private DelegateCommand<object> _CancelCommand;
		private const string CancelCommandPropertyName = "CancelCommand";

		#endregion CancelCommand

		#endregion Fields

		public SelectConfigurationWindow_ViewModel()
		{
			// Read once at construction. A later WindowTitle assignment raises a notification for
			// the new title.
			_WindowTitle = BlockSelectorWindowResources.Window_Title;
			_IsGlobalConfigurationChecked = IsGlobalConfigurationDefault;
		}

		#region Properties

		#region WindowTitle
		public string WindowTitle
		{
			get { return _WindowTitle; }
			set
			{
				_WindowTitle = value;
				OnPropertyChanged(WindowTitlePropertyName);
			}
		}
		#endregion WindowTitle

		#region IsGlobalConfigurationChecked
		public bool IsGlobalConfigurationChecked
		{
			get { return _IsGlobalConfigurationChecked; }
			set
			{
				_IsGlobalConfigurationChecked = value;
				OnPropertyChanged(IsGlobalConfigurationCheckedPropertyName);
				// Both names are raised because the shared flag also decides the local value. For
				// example, setting true makes local read false, and without this second
				// notification a control bound to the local property would keep showing true.
				OnPropertyChanged(IsLocalConfigurationCheckedPropertyName);
			}
		}
		#endregion IsGlobalConfigurationChecked

		#region IsLocalConfigurationChecked
		public bool IsLocalConfigurationChecked
		{
			get { return !_IsGlobalConfigurationChecked; }
			set
			{
				// The value is stored inverted: setting local to true writes false, so global then
				// reads false. Neither setter compares against the old value, so notifications
				// fire even when nothing changed.
				_IsGlobalConfigurationChecked = !value;
				OnPropertyChanged(IsLocalConfigurationCheckedPropertyName);
				OnPropertyChanged(IsGlobalConfigurationCheckedPropertyName);
			}
		}
		#endregion IsLocalConfigurationChecked

		#region GlobalConfigurationCheckedCommand
		public DelegateCommand<object> GlobalConfigurationCheckedCommand
		{
			get { return _GlobalConfigurationCheckedCommand; }
			set
			{
				_GlobalConfigurationCheckedCommand = value;
				OnPropertyChanged(GlobalConfigurationCheckedCommandPropertyName);
			}
		}
		#endregion GlobalConfigurationCheckedCommand

		#region LocalConfigurationCheckedCommand
		public DelegateCommand<object> LocalConfigurationCheckedCommand
		{
			get { return _LocalConfigurationCheckedCommand; }
			set
			{
				_LocalConfigurationCheckedCommand = value;
				OnPropertyChanged(LocalConfigurationCheckedCommandPropertyName);
			}
		}
		#endregion LocalConfigurationCheckedCommand

		#region AcceptCommand
		public DelegateCommand<object> AcceptCommand
		{
			get { return _AcceptCommand; }
			set
			{
				_AcceptCommand = value;
				OnPropertyChanged(AcceptCommandPropertyName);
			}
		}
		#endregion AcceptCommand

		#region CancelCommand
		public DelegateCommand<object> CancelCommand
		{
			get { return _CancelCommand; }
			set
			{
				_CancelCommand = value;
				OnPropertyChanged(CancelCommandPropertyName);
			}
		}
		#endregion CancelCommand

		#endregion Properties
	}
}
