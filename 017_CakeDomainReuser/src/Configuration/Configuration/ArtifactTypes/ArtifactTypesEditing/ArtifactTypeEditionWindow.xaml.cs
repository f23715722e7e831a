/*
 * Code-behind for a WPF window that edits one artifact type through
 * ArtifactTypeEditionWindowViewModel. Init copies the type's fields into the view model and wires
 * up three commands: pick a generic type through a selection dialog, clear it, and save. The
 * chosen generic type object is kept in a field, while the view model holds only its display name.
 * Saving validates the view model and passes the values to the data store. On success the window
 * closes with DialogResult true; on refusal it shows a message and closes with false.
 */
using System;
using System.Windows;
using System.Windows.Input;

using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Utilities;
using Privara.Windows.MVVM.Commands;

namespace Cake.DomainReuser.Configuration.Configuration.ArtifactTypes.ArtifactTypesEditing {
	public partial class ArtifactTypeEditionWindow : Window {
		#region Properties
		private DataStore _dataStore = null;
		/// <summary>
		/// The type whose values are sent back to the data store on save.
		/// </summary>
		private Cake.Engine.ArtifactType _editingArtifactType = null;
		public Cake.Engine.ArtifactType EditingArtifactType {
			get {
				return this._editingArtifactType;
			}
		}
		/// <summary>
		/// Null means no separate generic type; SaveArtifactType then substitutes the edited type
		/// itself.
		/// </summary>
		private Cake.Engine.ArtifactType _genericArtifactType = null;
		#endregion

		public ArtifactTypeEditionWindow() {
			InitializeComponent();
		}

		/// <summary>
		/// Does nothing when either argument is null, so the commands stay unset in that case.
		/// </summary>
		public void Init( DataStore dataStore, Cake.Engine.ArtifactType artifactType ) {
			if( dataStore != null && artifactType != null ) {
				this._dataStore = dataStore;
				this._editingArtifactType = artifactType;
				ViewModel.id = artifactType.InternalCode;
				ViewModel.DisplayName = artifactType.NameFormat;
				ViewModel.IsNative = artifactType.IsNative == false;
				// A root type is its own generic type, so the generic name and field are filled
				// only for derived types and keep their defaults for roots.
				if( artifactType.GenericType_Simple != artifactType ) {
					ViewModel.GenericLanguage = artifactType.GenericType_Simple.NameFormat;
					this._genericArtifactType = artifactType.GenericType_Simple;
				}
				ViewModel.Comments = artifactType.Comments;
				ViewModel.KmCode = artifactType.JC;
				System.Action<object> executeSelectArtifactTypes = delegate( object param ) {
					SelectGenericArtifactType();
				};
				ViewModel.SelectArtifactTypeCommand = new DelegateCommand<object>( executeSelectArtifactTypes );

				System.Action<object> executeDeleteArtifactType = delegate( object param ) {
					DeleteGenericArtifactType();
				};
				ViewModel.DeleteArtifactTypeCommnad = new DelegateCommand<object>( executeDeleteArtifactType );

				System.Action<object> executeSaveArtifactType = delegate( object param ) {
					SaveArtifactType();
				};
				ViewModel.OKCommand = new DelegateCommand<object>( executeSaveArtifactType );
			}
		}
		/// <summary>
		/// Lets the user pick the generic Artifact Type for the edited one
		/// </summary>
		private void SelectGenericArtifactType() {
			// Only an OK result replaces the generic type; any other result keeps the current
			// choice and display name.
			SelectArtifactType selectPatternDialog = new SelectArtifactType();
			selectPatternDialog.Init(_dataStore, false, true);
			System.Windows.Forms.DialogResult dialogResult = selectPatternDialog.ShowDialog();
			if( dialogResult == System.Windows.Forms.DialogResult.OK ) {
				this._genericArtifactType = selectPatternDialog.Type;
				ViewModel.GenericLanguage = this._genericArtifactType.NameFormat;
			}
		}

		private void DeleteGenericArtifactType() {
			this._genericArtifactType = null;
			ViewModel.GenericLanguage = string.Empty;
		}

		/// <summary>
		/// When IsValid fails, nothing is saved and the window stays open.
		/// </summary>
		private void SaveArtifactType() {
			try {
				if( ViewModel.IsValid() ) {
					// For example, after DeleteGenericArtifactType the field is null, so the type
					// is saved with itself as its generic type, which is the root condition used
					// by the tree filter.
					if( this._genericArtifactType == null ) {
						this._genericArtifactType = this._editingArtifactType;
					}
					this.Cursor = Cursors.Wait;
					if( this._dataStore.ArtifactTypes.UpdateArtifactType( this._editingArtifactType, ViewModel.DisplayName, ViewModel.Comments, this._genericArtifactType, ViewModel.KmCode ) ) {
						this.ThisWindow.DialogResult = true;
						this.ThisWindow.Close();
					} else {
						MessageBox.Show( this, Cake.DomainReuser.Properties.Resources.CANNOT_EDIT_ARTIFACTTYPE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation );
						this.ThisWindow.DialogResult = false;
						this.ThisWindow.Close();
					}
				}
			} catch( Exception ex ) {
				// Any exception is logged and reported, and the window stays open without a dialog
				// result.
				LogV15.GetInstance().WriteException( ex );
				Mouse.OverrideCursor = null;
				MessageBox.Show( this, Cake.DomainReuser.Properties.Resources.CANNOT_EDIT_ARTIFACTTYPE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation );
			}
		}
	}
}
