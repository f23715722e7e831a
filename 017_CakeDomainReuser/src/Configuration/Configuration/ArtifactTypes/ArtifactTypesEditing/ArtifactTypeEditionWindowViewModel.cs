/*
 * View model for the artifact type edit window. Each property stores its value and raises a change
 * notification under its name constant. OnValidateField supplies per-field error text to the
 * validation base class, and only DisplayName and KmCode have rules. The commands are assigned
 * from outside by the window's Init, so they stay null until then.
 */
using System.Windows.Input;

using Privara.Windows.MVVM.Commands;

namespace Cake.DomainReuser.Configuration.Configuration.ArtifactTypes.ArtifactTypesEditing {
	class ArtifactTypeEditionWindowViewModel : Privara.Windows.MVVM.ViewModels.ValidatableViewModelBase {
		#region Properties
		int _id;
		public int id {
			get { 
				return this._id; 
			}
			set {
				this._id = value;
				this.OnPropertyChanged( idPropertyName );
			}
		}

		string _DisplayName;
		public string DisplayName {
			get {
				return this._DisplayName;
			}
			set {
				this._DisplayName = value;
				this.OnPropertyChanged( DisplayNamePropertyName );
			}
		}

		string _GenericLanguage;
		public string GenericLanguage {
			get {
				return this._GenericLanguage;
			}
			set {
				this._GenericLanguage = value;
				// The constant holds "GenericLanguage", so the notification still matches this
				// property's name despite the constant's different name.
				this.OnPropertyChanged( GenericArtifactTypePropertyName );
			}
		}

		string _Comments;
		public string Comments {
			get {
				return this._Comments;
			}
			set {
				this._Comments = value;
				this.OnPropertyChanged( CommentsPropertyName );
			}
		}

		int _KmCode;
		public int KmCode {
			get {
				return this._KmCode;
			}
			set {
				this._KmCode = value;
				this.OnPropertyChanged( KmCodePropertyName );
			}
		}

		bool _IsNative;
		public bool IsNative {
			get {
				return this._IsNative;
			}
			set {
				this._IsNative = value;
				this.OnPropertyChanged( IsNativePropertyName );
			}
		}
		#endregion

		#region Validation
		/// <summary>
		/// These constants serve both as change-notification names and as switch labels in
		/// OnValidateField, so each must equal its property's name exactly.
		/// </summary>
		private const string idPropertyName = "id";
		private const string DisplayNamePropertyName = "DisplayName";
		private const string GenericArtifactTypePropertyName = "GenericLanguage";
		private const string CommentsPropertyName = "Comments";
		private const string KmCodePropertyName = "KmCode";
		private const string IsNativePropertyName = "IsNative";

		/// <summary>
		/// Returns null for a valid field and for any field without a rule. For example, a
		/// DisplayName of spaces fails IsNullOrWhiteSpace and yields EMPTY_NAME_ERROR. A KmCode of
		/// 0 yields EMPTY_KMCODE_ERROR, while negative codes pass.
		/// </summary>
		protected override string OnValidateField( string fieldName ) {
			string returnValue = null;
			switch( fieldName ) {
				case DisplayNamePropertyName: {
						if( string.IsNullOrWhiteSpace( DisplayName ) ) {
							returnValue = ArtifactTypeEditionWindowResources.EMPTY_NAME_ERROR;
						}
						break;
					}
				case KmCodePropertyName: {
						if( KmCode == 0 ) {
							returnValue = ArtifactTypeEditionWindowResources.EMPTY_KMCODE_ERROR;
						}
						break;
					}
			}
			return returnValue;
		}
		#endregion

		#region Commands
		private ICommand _SelectArtifactTypeCommand;
		private const string SelectArtifactTypeCommandPropertyName = "SelectArtifactTypeCommand";
		/// <summary>
		/// Set by the window to open the generic type selection dialog; the notification lets bound
		/// controls pick up the new command.
		/// </summary>
		public ICommand SelectArtifactTypeCommand {
			get {
				return this._SelectArtifactTypeCommand;
			}
			set {
				this._SelectArtifactTypeCommand = value;
				this.OnPropertyChanged( SelectArtifactTypeCommandPropertyName );
			}
		}

		private ICommand _DeleteArtifactTypeCommnad;
		private const string DeleteArtifactTypeCommnadPropertyName = "DeleteArtifactTypeCommnad";
		/// <summary>
		/// Clears the generic type; the property name is used as spelled here, so bindings must use
		/// the same spelling.
		/// </summary>
		public ICommand DeleteArtifactTypeCommnad {
			get {
				return this._DeleteArtifactTypeCommnad;
			}
			set {
				this._DeleteArtifactTypeCommnad = value;
				this.OnPropertyChanged( DeleteArtifactTypeCommnadPropertyName );
			}
		}

		private CommandBase _OKCommand;
		public const string OKCommandPropertyName = "OKCommand";
		/// <summary>
		/// Typed as CommandBase, unlike the two ICommand properties; the window assigns it the save
		/// action.
		/// </summary>
		public CommandBase OKCommand {
			get {
				return this._OKCommand;
			}
			set {
				this._OKCommand = value;
				this.OnPropertyChanged( OKCommandPropertyName );
			}
		}
		#endregion
	}
}
