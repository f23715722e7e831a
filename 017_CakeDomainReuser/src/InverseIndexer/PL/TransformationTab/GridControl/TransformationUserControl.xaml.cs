/*
 * Lists the engine's transformation artifacts in a grid and runs the commands on them: run, add,
 * edit, remove, duplicate, selection, clipboard, export and refresh. Init must be called before
 * any command, because it stores the data store and callbacks, loads the three artifact types,
 * fills ViewModel.CurrentTransformations and wires the view model's commands to the private
 * implementations here. Most add, edit and remove paths first check the engine for unsaved
 * changes, and in SIM mode ShowToSaveChangesSIMMode may first offer to save them. The grid
 * selection is published through LinkSelectedProp and the SelectionChanged event, and the full
 * list through AllTransformationsProp, for the host to bind to.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.InverseIndexer;
using Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation.AddEditTransformationWindow;
using Cake.DomainReuser.InverseIndexer.PL.StaticFunctions;
using Cake.DomainReuser.InverseIndexer.PL.TransformationTab.SelectorWindow;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using DevExpress.Xpf.Grid;
using KnowledgeManager.PL;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Privara.Windows.MVVM.Commands;

namespace Cake.DomainReuser.InverseIndexer.PL.TransformationTab.GridControl
{
	/// <summary>
	/// Interaction logic for TransformationUserControl.xaml
	/// </summary>
	public partial class TransformationUserControl : UserControl
	{
		/// <summary>
		/// Raised after a grid selection change, once LinkSelectedProp has been updated; it is
		/// raised with null event args, so handlers must not read e.
		/// </summary>
		public event SelectionChangedEventHandler SelectionChanged;

		#region DependencyProperty Transformation Selected

		/// <summary>
		/// Registered under the name LinkSelectedProp, matching the CLR wrapper below, so bindings
		/// use that name; two-way by default, so a bound source receives the transformation picked
		/// in the grid.
		/// </summary>
		public static readonly DependencyProperty LinkSelected =
			 DependencyProperty.Register("LinkSelectedProp", typeof(Transformation), typeof(TransformationUserControl),
			 new FrameworkPropertyMetadata((Transformation)null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnLinkSelectedPropChanged));

		//get artifact linked
		public Transformation LinkSelectedProp
		{
			get { return (Transformation)GetValue(LinkSelected); }
			set { SetValue(LinkSelected, value); }
		}

		/// <summary>
		/// Writes e.NewValue back to the same property; setting an equal value raises no further
		/// change, so the callback does not recurse.
		/// </summary>
		private static void OnLinkSelectedPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			d.SetValue(LinkSelected, e.NewValue);
		}

		#endregion

		#region DependencyProperty AllTransformations Selected

		/// <summary>
		/// Holds the same collection instance as ViewModel.CurrentTransformations; Init, the add
		/// and remove paths and refresh reassign it after changing the list.
		/// </summary>
		public static readonly DependencyProperty AllTransformations =
			DependencyProperty.Register("AllTransformationsProp", typeof(ObservableCollection<Transformation>), typeof(TransformationUserControl),
			new FrameworkPropertyMetadata((ObservableCollection<Transformation>)null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnAllTransformationsPropChanged));

		public ObservableCollection<Transformation> AllTransformationsProp
		{
			get { return (ObservableCollection<Transformation>)GetValue(AllTransformations); }
			set { SetValue(AllTransformations, value); }
		}

		private static void OnAllTransformationsPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			d.SetValue(AllTransformations, e.NewValue);
		}

		#endregion

		#region DependencyProperty RunSIP Selected

		/// <summary>
		/// Set to true by RunTransformatimonImplementation in SIM mode, together with
		/// LinkSelectedProp, so the host can react instead of this control opening a window;
		/// nothing in this class sets it back to false.
		/// </summary>
		public static readonly DependencyProperty RunSIPMode =
			 DependencyProperty.Register("RunSIPModeProp", typeof(bool), typeof(TransformationUserControl),
			 new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnRunSIPModePropChanged));

		public bool RunSIPModeProp
		{
			get { return (bool)GetValue(RunSIPMode); }
			set { SetValue(RunSIPMode, value); }
		}

		private static void OnRunSIPModePropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			d.SetValue(RunSIPMode, e.NewValue);
		}

		#endregion

		#region Fieldst

		/// <summary>
		/// Engine access for every command; Init must run before any command uses it.
		/// </summary>
		private DomainReuser.BLL.DataStore _dataStore;
		/// <summary>
		/// Passed unchanged to the add/edit window's Init methods.
		/// </summary>
		private Int32 _InitialIndexerConfiguration;
		/// <summary>
		/// Set only by the longer Init overload; when only the shorter overload is called it keeps
		/// its default of false, which leaves custom transformations out of the list and skips the
		/// save prompt.
		/// </summary>
		private bool _SIMMode;
		/// <summary>
		/// Caption for every message box raised here.
		/// </summary>
		private string _AssemblyTitle;
		/// <summary>
		/// Separator used when joining unsaved-change texts into one log string.
		/// </summary>
		private const string LineFeedCharacter = "\r\n";
		/// <summary>
		/// Host callbacks for custom transformations: add returns the new rule or null, edit
		/// returns true to have the artifact's metadata updated and saved, and delete is handed to
		/// Transformation.Delete.
		/// </summary>
		private Func<Engine.RBS_Rule> _AddCustomCodeTransFormation;
		private Func<RBS_Rule, bool> _EditCustomCodeTransformation;
		private Func<RBS_Rule, bool> _DeleteCustomCodeTransformation;
		/// <summary>
		/// Forwarded to the run window.
		/// </summary>
		private SelectorTransformationWindow.FilterTransformations _filterTransformations;
		/// <summary>
		/// Passed to the save prompt dialog; never changed in this class.
		/// </summary>
		private bool allowCancelling = true;
		private string _ActiveUser;
		private Core.Enums.RQSApp _app;

		#endregion

		/// <summary>
		/// The search panel is focused or shown right after InitializeComponent, because that needs
		/// the named table view from the XAML.
		/// </summary>
		public TransformationUserControl()
		{
			InitializeComponent();
			SearchControlFocus(null);
		}

		/// <summary>
		/// With SIM Mode control and the custom code transformation handlers
		/// </summary>
		/// <param name="dataStore"></param>
		/// <param name="InitialIndexerConfiguration"></param>
		/// <param name="SIMMode"></param>
		public void Init(
			ref Cake.DomainReuser.BLL.DataStore dataStore,
			int InitialIndexerConfiguration,
			bool SIMMode,
			Core.Enums.RQSApp app,
			string AssemblyTitle,
			string activeUser,
			SelectorTransformationWindow.FilterTransformations filterTransformations,
			Func<RBS_Rule> AddCustomCodeTransFormation,
			Func<RBS_Rule, bool> EditCustomCodeTransformation,
			Func<RBS_Rule, bool> DeleteCustomCodeTransformation,
			bool AdminRights = true)
		{
			// Stores the SIM mode flag and the three custom-code callbacks, which only this
			// overload sets, then delegates loading and command wiring to the shorter overload;
			// the other fields set here are set again by that call.
			this._SIMMode = SIMMode;
			this._app = app;
			this._AddCustomCodeTransFormation = AddCustomCodeTransFormation;
			this._EditCustomCodeTransformation = EditCustomCodeTransformation;
			this._DeleteCustomCodeTransformation = DeleteCustomCodeTransformation;
			this._dataStore = dataStore;
			this._filterTransformations = filterTransformations;
			this._ActiveUser = activeUser;

			//if rbs are not loaded - for transformations, we need to load them
			if (!_dataStore.Engine.IsRBSContentLoadedforTransformation)
			{
				// Loads the RBS rules when the engine has not loaded them yet; the same check
				// guards each path here that reads a custom rule.
				RBS_Rule.LoadAllRBSRulesForTransformation(_dataStore.Engine);
			}

			//controlar se pode editar transformação
			this.ViewModel.AdminRights = AdminRights;
			// _SIMMode must already be set here, because the loading and command wiring in the
			// called overload depend on it.
			Init(ref dataStore, InitialIndexerConfiguration, app, AssemblyTitle, activeUser, filterTransformations, AdminRights);
		}

		/// <summary>
		///  Init visibility buttons
		/// </summary>
		/// <param name="dataStore"></param>
		/// <param name="InitialIndexerConfiguration"></param>
		/// <param name="app"></param>
		/// <param name="AssemblyTitle"></param>
		/// <param name="activeUser"></param>
		/// <param name="filterTransformations"></param>
		public void Init(ref Cake.DomainReuser.BLL.DataStore dataStore, int InitialIndexerConfiguration, Core.Enums.RQSApp app, string AssemblyTitle, string activeUser, SelectorTransformationWindow.FilterTransformations filterTransformations, bool AdminRights = true)
		{
			// Can be called on its own; _SIMMode then keeps its earlier value, which is false on a
			// fresh control.
			_dataStore = dataStore;
			_ActiveUser = activeUser;
			_app = app;
			this.ViewModel.AdminRights = AdminRights;
			// The title is taken from the running executable's title; the AssemblyTitle argument
			// is not used for it.
			_AssemblyTitle = Cake.Utilities.WindowExtension.GetCurrentExeTitle();
			this._filterTransformations = filterTransformations;
			// Loads the three artifact types into the engine before their Artifacts() lists are
			// read below; custom transformations are loaded in every mode, though they are listed
			// only in SIM mode.
			_dataStore.Engine.LoadArtifacts(_dataStore.Engine.SlotsGenerationAndTranslationArtifactType, true, false);

			_dataStore.Engine.LoadArtifacts(_dataStore.Engine.CustomTransformationArtifactType, true, false);

			_dataStore.Engine.LoadArtifacts(_dataStore.Engine.ModelGenerationArtifactType, true, false);


			_InitialIndexerConfiguration = InitialIndexerConfiguration;

			// Fresh collections on each Init call; anything bound to the old ones keeps the old
			// instances, which is why AllTransformationsProp is reassigned below.
			ViewModel.CurrentTransformations = new ObservableCollection<Transformation>();
			ViewModel.SelectedTransformations = new ObservableCollection<Transformation>();

			var ArtifactsTextGeneration = _dataStore.Engine.SlotsGenerationAndTranslationArtifactType.Artifacts();
			var ArtifactsCustomTransformation = _dataStore.Engine.CustomTransformationArtifactType.Artifacts();
			var ArtifactsModelGeneration = _dataStore.Engine.ModelGenerationArtifactType.Artifacts();

			LoadAllTransformation(ArtifactsTextGeneration, ArtifactsCustomTransformation, ArtifactsModelGeneration);
			AllTransformationsProp = ViewModel.CurrentTransformations;

			// None of the implementations wired here reads its command parameter.
			this.ViewModel.RunTransformation = new DelegateCommand<object>(param => RunTransformatimonImplementation(param));
			this.ViewModel.AddTextGeneration = new DelegateCommand<object>(param => AddTextGenerationImplementation(param));
			this.AddNewModelGeneration.IsVisible = true;
			if (_SIMMode)
			{
				// Add new spi and run-time optimization
				this.AddNewCustomTransformation.IsVisible = true;
				// In SIM mode the custom-add command exists only when an add callback was
				// supplied, otherwise it is set to null; outside SIM mode this command is left as
				// it was.
				this.ViewModel.AddCustomTransformation = _AddCustomCodeTransFormation != null ? new DelegateCommand<object>(param => AddCustomCodeTransformationCommandImplementation()) : null;
			}
			this.ViewModel.AddModelGeneration = new DelegateCommand<object>(param => AddModelGenerationImplementation(param));
			this.ViewModel.EditTransformation = new DelegateCommand<object>(param => EditTransformationImplementation(param));
			this.ViewModel.RemoveTransformation = new DelegateCommand<object>(param => RemoveTransformationImplementation(param));
			this.ViewModel.RemoveAllTransformation = new DelegateCommand<object>(param => RemoveAllTransformationImplementation(param));
			this.ViewModel.DuplicateTransformation = new DelegateCommand<object>(param => DuplicateTransformationImplementation(param));
			this.ViewModel.SelectAllClickCommand = new DelegateCommand<object>(param => SelectAllClickCommandImplementation(param));
			this.ViewModel.SelectNoneClickCommand = new DelegateCommand<object>(param => SelectNoneClickCommandImplementation(param));
			this.ViewModel.InverseSelectionClickCommand = new DelegateCommand<object>(param => InverseSelectionClickCommandImplementation(param));
			this.ViewModel.CopyToClipboardCommand = new DelegateCommand<object>(param => CopyToClipboardCommandImplementation(param));
			this.ViewModel.ExportToExcelCommand = new DelegateCommand<object>(param => ExportToExcelCommandImplementation(param));
			this.ViewModel.RefreshTransformation = new DelegateCommand<object>(param => RefreshTransformationImplementation(param));
			this.ViewModel.MouseDoubleClickCommand = new DelegateCommand<object>(param => MouseDoubleClickCommandImplementation(param));

			//verify number of transformation
			this.ViewModel.CurrentTransformations.CollectionChanged += this.ViewModel.CurrentTransformations_CollectionChanged;

			// Starts with no current row, so nothing appears focused after loading.
			if (this.TransformationsWPFDataGrid != null)
				this.TransformationsWPFDataGrid.CurrentItem = null;
		}

		/// <summary>
		/// Builds the list in a fixed order: custom transformations first, in SIM mode only, then
		/// text generation, then model generation. Example: in SIM mode, 2 custom, 3 text and 1
		/// model artifact give 6 rows in that order; outside SIM mode the same artifacts give only
		/// the 4 others.
		/// </summary>
		private void LoadAllTransformation(List<Artifact> ArtifactsTextGeneration, List<Artifact> ArtifactsCustomTransformation, List<Artifact> ArtifactsModelGeneration)
		{
			var currentTransformationsTxtGen = LoadTransformations(ArtifactsTextGeneration);
			var currentTransformationsModelGen = LoadTransformations(ArtifactsModelGeneration);
			ObservableCollection<Transformation> currentTransformationsCustomTransFor = null;
			if (_SIMMode)
			{
				currentTransformationsCustomTransFor = LoadTransformations(ArtifactsCustomTransformation);
				UnionAllTransformation(currentTransformationsCustomTransFor);
			}
			UnionAllTransformation(currentTransformationsTxtGen);
			UnionAllTransformation(currentTransformationsModelGen);
		}

		/// <summary>
		/// Appends each item to the view model list without checking for duplicates; nothing is
		/// added when the view model's list is null.
		/// </summary>
		private void UnionAllTransformation(ObservableCollection<Transformation> currentTransformation)
		{
			if (currentTransformation != null && currentTransformation.Count > 0)
			{
				foreach (var transformation in currentTransformation)
				{
					if (this.ViewModel?.CurrentTransformations != null)
					{
						this.ViewModel.CurrentTransformations.Add(transformation);
					}
				}
			}
		}

		/// <summary>
		/// Wraps each artifact that is not in the Deleted state; a null list gives an empty
		/// collection, never null.
		/// </summary>
		private ObservableCollection<Transformation> LoadTransformations(List<Artifact> Artifacts)
		{
			var oList = new ObservableCollection<Transformation>();
			if (Artifacts != null)
			{
				Transformation oTransformation;
				foreach (var art in Artifacts)
				{
					if (art.State != CAKEElementState.Deleted)
					{
						oTransformation = new Transformation(art);
						oList.Add(oTransformation);
					}
				}
			}
			return oList;
		}

		#region Events

		private void PopupMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Recomputes the enabled state of the menu entries just before the context menu opens,
			// so they reflect the state at that moment.
			ViewModel.UpdateEnables();
		}

		#endregion

		#region Methods

		#region Methods RunTransformatimonImplementation

		/// <summary>
		/// Acts on the last selected transformation only. In SIM mode it opens nothing itself and
		/// sets RunSIPModeProp and LinkSelectedProp for the host; outside SIM mode, text and model
		/// generation open the run window and a custom transformation does nothing. A dependency
		/// property notifies only on a changed value, so a repeated SIM run with the same selection
		/// changes neither property.
		/// </summary>
		private void RunTransformatimonImplementation(object obj)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			if (_dataStore != null && this.ViewModel.SelectedTransformations != null && this.ViewModel.SelectedTransformations.Count > 0)
			{
				//Text Generation - Slot Generation
				if (this.ViewModel.SelectedTransformations.Last().Artifact.ArtifactType == _dataStore.Engine.SlotsGenerationAndTranslationArtifactType)
				{
					if (_SIMMode)
					{
						RunSIPModeProp = _SIMMode;
						if (this.ViewModel?.SelectedTransformations?.Count > 0)
						{
							LinkSelectedProp = this.ViewModel.SelectedTransformations.Last();
						}

					}
					else
					{
						var ETransGenWindow = new Run.WindowPL.RunTestWindows(Window.GetWindow(this));

						// The run window is shown only when its Init returns true; the cursor is
						// cleared first so the dialog does not show the wait cursor.
						if (ETransGenWindow.Init(_dataStore, this.ViewModel.SelectedTransformations.Last(), _filterTransformations, false, 0, false))
						{
							Mouse.OverrideCursor = null;
							ETransGenWindow.ShowDialog();
							ETransGenWindow.Dispose();
						}
					}
				}
				//Run-Time Optmization
				if (this.ViewModel.SelectedTransformations.Last().Artifact.ArtifactType == _dataStore.Engine.CustomTransformationArtifactType)
				{
					// Outside SIM mode there is no run path here for a custom transformation.
					if (_SIMMode)
					{
						RunSIPModeProp = _SIMMode;
						if (this.ViewModel?.SelectedTransformations?.Count > 0)
						{
							LinkSelectedProp = this.ViewModel.SelectedTransformations.Last();
						}
					}
				}
				//Model Generation
				if (this.ViewModel.SelectedTransformations.Last().Artifact.ArtifactType == _dataStore.Engine.ModelGenerationArtifactType)
				{
					if (_SIMMode)
					{
						RunSIPModeProp = _SIMMode;
						if (this.ViewModel?.SelectedTransformations?.Count > 0)
						{
							LinkSelectedProp = this.ViewModel.SelectedTransformations.Last();
						}

					}
					else
					{
						var ETransGenWindow = new Run.WindowPL.RunTestWindows(Window.GetWindow(this));

						if (ETransGenWindow.Init(_dataStore, this.ViewModel.SelectedTransformations.Last(), _filterTransformations, false, 0, false))
						{
							Mouse.OverrideCursor = null;
							ETransGenWindow.ShowDialog();
							ETransGenWindow.Dispose();
						}
					}

				}
			}
			// Clears the wait cursor on every path, including an empty selection or a missing data
			// store.
			Mouse.OverrideCursor = null;
		}

		#endregion

		#region Methods AddTextGenerationCommandImplementation

		/// <summary>
		/// Opens the add window for a new text generation transformation. ShowToSaveChangesSIMMode
		/// runs before the change check, so in SIM mode the user can save pending engine changes
		/// first; if the engine still reports changes, SIM mode returns without a message and other
		/// modes show one. Outside SIM mode CanDoThis is always true, so the window opens whenever
		/// the engine has no changes.
		/// </summary>
		private void AddTextGenerationImplementation(object obj)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			List<EntityName> NewRBSDataCreatedIn = null;
			List<string> ListUnsavedChangesErrors = null;
			bool CanDoThis = false;
			CanDoThis = this.ShowToSaveChangesSIMMode(); 
			if (_dataStore.ChangesInEngine(ref NewRBSDataCreatedIn, ref ListUnsavedChangesErrors))
			{
				if (!_SIMMode)
				{
					Mouse.OverrideCursor = null;
					MessageBox.Show(TransformationResources.CannotEditTransformation, _AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
				}
			}
			else if (CanDoThis)
			{
				AddEditTransformationWindow ATransGenWindow = new AddEditTransformationWindow();
				// Passed by ref as null; the created transformation is read afterwards from the
				// window's Transformation property, not from this variable.
				Artifact editedArtifact = null;
				ATransGenWindow.Init(_dataStore, ref editedArtifact, _InitialIndexerConfiguration, _AssemblyTitle, this._ActiveUser, this._app);

				Mouse.OverrideCursor = null;
				ATransGenWindow.ShowDialog();
				// The wait cursor is set again while the result is added to the list.
				Mouse.OverrideCursor = Cursors.Wait;
				if (ATransGenWindow.DialogResult == true && ATransGenWindow.Transformation != null)
				{
					var newTrans = new Transformation(ATransGenWindow.Transformation);
					// Adds only when the list does not already contain an equal entry, as judged
					// by Transformation's equality.
					if (!ViewModel.CurrentTransformations.Contains(newTrans))
						ViewModel.CurrentTransformations.Add(newTrans);
				}

				AllTransformationsProp = this.ViewModel.CurrentTransformations;
			}
			Mouse.OverrideCursor = null;
		}

		#endregion

		#region Methods AddCustomCodeTransCommandImplementation

		/// <summary>
		/// Uses the control's own Cursor rather than Mouse.OverrideCursor, and clears it around the
		/// callback so the callback's UI gets the normal cursor. A returned rule is stored in a new
		/// artifact with metadata tagged Author, Custom Rule and Description, the same tags
		/// EditTransformationImplementation reads back; a null result adds nothing. Any exception
		/// is logged and reported as a rule not created.
		/// </summary>
		private void AddCustomCodeTransformationCommandImplementation()
		{

			this.Cursor = Cursors.Wait;
			RBS_Rule customRule = null;
			if (!_dataStore.Engine.IsRBSContentLoadedforTransformation)
			{
				RBS_Rule.LoadAllRBSRulesForTransformation(_dataStore.Engine);
			}

			if (_AddCustomCodeTransFormation != null)
			{
				try
				{
					this.Cursor = null;
					customRule = _AddCustomCodeTransFormation.Invoke();
					this.Cursor = Cursors.Wait;
					if (customRule != null)
					{
						var type = _dataStore.Engine.CustomTransformationArtifactType;
						var art = new Artifact(_dataStore.Engine, customRule.Name, type, string.Empty, null, _dataStore.Engine.WorkingLanguage);
						var updatedby = _ActiveUser;
						new Meta(art, false, "Author", updatedby);
						new Meta(art, true, "Custom Rule", customRule, CAKEValueType.Rule);
						new Meta(art, false, "Description", customRule.Description);
						// The artifact is saved before it is wrapped and added, so an exception
						// while saving leaves the list unchanged.
						art.Save(true);
						var newTrans = new Transformation(art);
						ViewModel.CurrentTransformations.Add(newTrans);
					}
					AllTransformationsProp = this.ViewModel.CurrentTransformations;
				}
				catch (Exception excp)
				{
					Cake.Engine.GenericLog.GetInstance().WriteException(excp);
					MessageBox.Show(TransformationResources.InfoRBSNotCreated, _AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
				}
			}
			this.Cursor = null;
		}

		#endregion

		#region Methods AddModelGenerationImplementation

		/// <summary>
		/// Same flow as AddTextGenerationImplementation, except that the window is set up through
		/// InitForModelGeneration.
		/// </summary>
		private void AddModelGenerationImplementation(object obj)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			List<EntityName> NewRBSDataCreatedIn = null;
			List<string> ListUnsavedChangesErrors = null;
			bool CanDoThis = false;

			CanDoThis = this.ShowToSaveChangesSIMMode();
			if (_dataStore.ChangesInEngine(ref NewRBSDataCreatedIn, ref ListUnsavedChangesErrors))
			{
				if (!_SIMMode)
				{
					Mouse.OverrideCursor = null;
					MessageBox.Show(TransformationResources.CannotEditTransformation, _AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
				}
			}
			else if (CanDoThis)
			{
				AddEditTransformationWindow ATransGenWindow = new AddEditTransformationWindow();
				Artifact editedArtifact = null;
				ATransGenWindow.InitForModelGeneration(_dataStore, ref editedArtifact, _InitialIndexerConfiguration, _AssemblyTitle, this._ActiveUser, this._app);

				Mouse.OverrideCursor = null;
				ATransGenWindow.ShowDialog();
				Mouse.OverrideCursor = Cursors.Wait;
				if (ATransGenWindow.DialogResult == true && ATransGenWindow.Transformation != null)
				{
					var newTrans = new Transformation(ATransGenWindow.Transformation);
					if (!ViewModel.CurrentTransformations.Contains(newTrans))
						ViewModel.CurrentTransformations.Add(newTrans);
				}

				AllTransformationsProp = this.ViewModel.CurrentTransformations;
			}
			Mouse.OverrideCursor = null;
		}

		#endregion

		#region Methods EditTransformationImplementation

		/// <summary>
		/// Edits the first selected transformation, not the last one as run does, and does nothing
		/// without AdminRights. Text and model generation open the add/edit window on the existing
		/// artifact after the same save prompt and change check as the add commands; a custom
		/// transformation in SIM mode goes to the edit callback. In every case the list is rebuilt
		/// from the engine at the end.
		/// </summary>
		private void EditTransformationImplementation(object obj)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			if (this.ViewModel != null && this.ViewModel.AdminRights)
			{
				List<EntityName> NewRBSDataCreatedIn = null;
				List<string> ListUnsavedChangesErrors = null;
				// A null or empty selection, or a first item without an artifact, skips straight
				// to the refresh.
				if (this.ViewModel.SelectedTransformations?.Count > 0 && this.ViewModel.SelectedTransformations?.First()?.Artifact != null)
				{
					var edTransf = this.ViewModel.SelectedTransformations.First().Artifact;
					if (edTransf.ArtifactType != null)
					{
						//Text Generation - Slot Generation
						if (edTransf.ArtifactType == _dataStore.Engine.SlotsGenerationAndTranslationArtifactType)
						{
							bool CanDoThis = false;
							CanDoThis = this.ShowToSaveChangesSIMMode();
							if (_dataStore.ChangesInEngine(ref NewRBSDataCreatedIn, ref ListUnsavedChangesErrors))
							{
								if (!_SIMMode)
								{
									Mouse.OverrideCursor = null;
									MessageBox.Show(TransformationResources.CannotEditTransformation, _AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
								}
							}
							else if (CanDoThis)
							{
								AddEditTransformationWindow ATransGenWindow = new AddEditTransformationWindow();
								ATransGenWindow.Init(_dataStore, ref edTransf, _InitialIndexerConfiguration, _AssemblyTitle, this._ActiveUser, this._app);

								Mouse.OverrideCursor = null;
								ATransGenWindow.ShowDialog();
							}
						}
						//Run-Time Optimization
						if (_SIMMode && edTransf.ArtifactType == _dataStore.Engine.CustomTransformationArtifactType)
						{
							if (_EditCustomCodeTransformation != null)
							{
								// Exactly one Custom Rule metadata property is required; zero or
								// several leave the artifact untouched and show no message.
								var customRuleMeta = edTransf.get_MetaPropertiesByTag("Custom Rule");
								if (customRuleMeta != null && customRuleMeta.Count() == 1)
								{
									var meta = customRuleMeta.FirstOrDefault();
									// A property of another value type, or one without a rule
									// value, is reported as corrupted.
									if (meta != null && meta.ValueType == CAKEValueType.Rule && meta.ValueAsRBSRule != null)
									{
										if (!_dataStore.Engine.IsRBSContentLoadedforTransformation)
										{
											RBS_Rule.LoadAllRBSRulesForTransformation(_dataStore.Engine);
										}
										var rule = meta.ValueAsRBSRule;
										if (rule != null)
										{
											Mouse.OverrideCursor = null;
											// The callback works on the rule object; true keeps
											// the result: the artifact takes the rule's name, the
											// Author and Description entries are updated, the
											// Custom Rule entry is set to the rule and the
											// artifact is saved incrementally.
											if (_EditCustomCodeTransformation(rule))
											{
												Mouse.OverrideCursor = Cursors.Wait;
												// if successfuly edit, then edit meta on artifact
												edTransf.Name = rule.Name;
												Meta metaUser = edTransf.get_MetaDatasByTag("Author").FirstOrDefault();
												if (metaUser != null)
													metaUser.ValueAsString = this._ActiveUser;
												Meta metaRBSRule = edTransf.get_MetaDatasByTag("Custom Rule").FirstOrDefault();
												if (metaRBSRule != null)
													metaRBSRule.ValueAsRBSRule = rule;
												Meta metaDescription = edTransf.get_MetaDatasByTag("Description").FirstOrDefault();
												if (metaDescription != null)
													metaDescription.ValueAsString = rule.Description;
												if (edTransf != null)
													edTransf.SaveIncremental();
											}
											else
											{
												// On false the artifact's contents are loaded again.
												CakeIntegerDictionary<Artifact> loadedArtifacts = null;
												edTransf.LoadContents(true, false, ref loadedArtifacts);
											}
										}
										else
										{
											Mouse.OverrideCursor = null;
											MessageBox.Show(string.Format(TransformationResources.RuleNotFound, meta.ValueAsInteger), _AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
										}
									}
									else
									{
										Mouse.OverrideCursor = null;
										MessageBox.Show(TransformationResources.RuleCorrupted, _AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
									}
								}
							}
							else if (_SIMMode && edTransf.ArtifactType == _dataStore.Engine.CustomTransformationArtifactType && _EditCustomCodeTransformation == null)
							{
								// Reached when SIM mode meets a custom transformation but Init was
								// given no edit callback.
								throw new ArgumentNullException("_EditCustomCodeTransformation");
							}
						}
						//Model Generation
						if (edTransf.ArtifactType == _dataStore.Engine.ModelGenerationArtifactType)
						{
							bool CanDoThis = false;
							CanDoThis = this.ShowToSaveChangesSIMMode();
							if (_dataStore.ChangesInEngine(ref NewRBSDataCreatedIn, ref ListUnsavedChangesErrors))
							{
								if (!_SIMMode)
								{
									Mouse.OverrideCursor = null;
									MessageBox.Show(TransformationResources.CannotEditTransformation, _AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
								}
							}
							else if (CanDoThis)
							{
								AddEditTransformationWindow ATransGenWindow = new AddEditTransformationWindow();
								ATransGenWindow.InitForModelGeneration(_dataStore, ref edTransf, _InitialIndexerConfiguration, _AssemblyTitle, this._ActiveUser, this._app);

								Mouse.OverrideCursor = null;
								ATransGenWindow.ShowDialog();
							}
						}
					}
				}

			}
			// Runs even when nothing was edited or the user lacks AdminRights; it clears and
			// reloads the list and empties the selection.
			RefreshTransformationImplementation(null);
			Mouse.OverrideCursor = null;
		}

		#endregion

		#region Methods RemoveTransformationImplementation

		/// <summary>
		/// Asks for confirmation on the selected transformations, deletes each through
		/// DeleteTransformation and clears the selection at the end, whatever the individual
		/// outcomes.
		/// </summary>
		private void RemoveTransformationImplementation(object obj)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			List<EntityName> NewRBSDataCreatedIn = null;
			List<string> ListUnsavedChangesErrors = null;
			Mouse.OverrideCursor = null;
			// The dialog is given a new Window as owner; the cursor was cleared just before, so
			// the question shows the normal cursor.
			if (StaticFunctions.InverseIndexerStaticFunctions.MessageToUserToDeleteOrNot(new Window(), this.ViewModel.SelectedTransformations.ToList(), _AssemblyTitle) == MessageBoxResult.Yes)
			{
				Mouse.OverrideCursor = Cursors.Wait;
				if (this.ViewModel.SelectedTransformations != null && this.ViewModel.SelectedTransformations.Count > 0)
				{
					// Iterates a snapshot, so the loop is not affected if SelectedTransformations
					// changes while rows are removed.
					foreach (var transformation in this.ViewModel.SelectedTransformations.ToList())
					{
						// The row is removed from the list only when its deletion went ahead.
						if (DeleteTransformation(transformation, ref NewRBSDataCreatedIn, ref ListUnsavedChangesErrors) && ViewModel.CurrentTransformations.Contains(transformation))
							ViewModel.CurrentTransformations.Remove(transformation);

						AllTransformationsProp = this.ViewModel.CurrentTransformations;
					}
					if (this.ViewModel.SelectedTransformations != null && this.ViewModel.SelectedTransformations.Count > 0)
						this.ViewModel.SelectedTransformations.Clear();
				}
			}
			Mouse.OverrideCursor = null;
		}

		/// <summary>
		/// Deletes one transformation for the remove commands; true when its deletion went ahead. A
		/// custom transformation in SIM mode is deleted through _DeleteCustomCodeTransformation; any
		/// other is deleted only if the engine has no unsaved changes and the save prompt allows it.
		/// </summary>
		private bool DeleteTransformation(Transformation transformation, ref List<EntityName> NewRBSDataCreatedIn, ref List<string> ListUnsavedChangesErrors)
		{
			bool deleted = false;
			// Verificar se é uma transformação do tipo SIP
			if (_SIMMode && transformation.Artifact.ArtifactType == _dataStore.Engine.CustomTransformationArtifactType)
			{
				// Delete returns null on success; otherwise the returned messages are appended to
				// the failure text shown to the user.
				var Messages = transformation.Delete(_DeleteCustomCodeTransformation);
				deleted = Messages == null;
				if(Messages != null)
				{
					MessageBox.Show(string.Format("{0}{1}", TransformationResources.CannNotDeleteRules, Messages.ToString()), _AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
				}
			}
			else
			{
				bool CanDoThis = false;
				// The save prompt and the change check run once per item, so
				// the user may be asked again for each one.
				CanDoThis = this.ShowToSaveChangesSIMMode();
				if (_dataStore.ChangesInEngine(ref NewRBSDataCreatedIn, ref ListUnsavedChangesErrors))
				{
					if (!_SIMMode)
					{
						Mouse.OverrideCursor = null;
						MessageBox.Show(TransformationResources.CannotEditTransformation, _AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
					}
				}
				else if (CanDoThis)
				{
					// On this path deleted becomes true as soon as Delete(null) returns.
					transformation.Delete(null);
					deleted = true;
				}
			}
			return deleted;
		}

		#endregion

		#region Methods RemoveAllTransformationImplementation

		/// <summary>
		/// Asks once for the whole list, then deletes item by item; an item refused by the save
		/// prompt or the change check stays in the list. The wait cursor stays on during the
		/// confirmation, and the selection is not cleared here.
		/// </summary>
		private void RemoveAllTransformationImplementation(object obj)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			List<EntityName> NewRBSDataCreatedIn = null;
			List<string> ListUnsavedChangesErrors = null;
			Mouse.OverrideCursor = Cursors.Wait;
			if (StaticFunctions.InverseIndexerStaticFunctions.MessageToUserToDeleteOrNot(new Window(), this.ViewModel.CurrentTransformations, _AssemblyTitle) == MessageBoxResult.Yes)
			{
				if (this.ViewModel.CurrentTransformations != null && this.ViewModel.CurrentTransformations.Count > 0)
				{
					var deletedTransformations = new List<Transformation>();
					// CurrentTransformations is not modified inside this loop; deleted items are
					// removed only afterwards, so enumerating it directly is allowed.
					foreach (var transformation in this.ViewModel.CurrentTransformations)
					{
						if (DeleteTransformation(transformation, ref NewRBSDataCreatedIn, ref ListUnsavedChangesErrors))
							deletedTransformations.Add(transformation);
					}
					// Only items whose deletion went ahead are removed from the list.
					foreach (var deletedTransformation in deletedTransformations)
						this.ViewModel.CurrentTransformations.Remove(deletedTransformation);
					AllTransformationsProp = this.ViewModel.CurrentTransformations;
				}
			}
			Mouse.OverrideCursor = null;
		}

		#endregion

		#region Methods DuplicateTransformationImplementation

		/// <summary>
		/// Duplicates each selected transformation through the engine returned by
		/// GetDuplicateFormEngine, adds each copy to the list and then shows one message with the
		/// successes and failures. Custom transformations are copied without a change check; any
		/// other needs an engine without unsaved changes, and the first one that meets such changes
		/// ends the loop. AllTransformationsProp is not reassigned; the copies go into the same
		/// collection instance.
		/// </summary>
		private void DuplicateTransformationImplementation(object obj)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			bool duplicate = false;
			String Message = System.String.Empty;
			Artifact newArtifact = null;
			Transformation newTransformation = null;
			List<EntityName> NewRBSDataCreatedIn = null;
			List<string> ListUnsavedChangesErrors = null;
			var strBuilder = new StringBuilder();
			var strBuilderErrors = new StringBuilder();

			if (this.ViewModel.SelectedTransformations != null && this.ViewModel.SelectedTransformations.Count > 0)
			{
				foreach (var transformation in this.ViewModel.SelectedTransformations)
				{
					if (transformation.Artifact.ArtifactType == _dataStore.Engine.CustomTransformationArtifactType)
					{
						duplicate = transformation.Duplicate(Cake.DomainReuser.BLL.InverseIndexer.InverseIndexerStaticFunctions.GetDuplicateFormEngine(transformation.Artifact.Engine), ref newArtifact);

						// Verificar se é uma transformação do tipo SIP

						if (duplicate == true && newArtifact != null)
						{
							strBuilder.AppendFormat("{0} - {1}: {2}", '\t', TransformationResources.Transformation, transformation.Artifact.Name);
							strBuilder.Append(Environment.NewLine);

							newTransformation = new Transformation(newArtifact);
							ViewModel.CurrentTransformations.Add(newTransformation);

						}
						else
						{
							strBuilderErrors.AppendFormat("{0} - {1}: {2}", '\t', TransformationResources.Transformation, transformation.Artifact.Name);
							strBuilderErrors.Append(Environment.NewLine);
						}
					}
					else
					{
						// No save prompt is offered on this path; pending changes only produce the
						// error entry.
						if (_dataStore.ChangesInEngine(ref NewRBSDataCreatedIn, ref ListUnsavedChangesErrors))
						{
							Mouse.OverrideCursor = null;
							strBuilderErrors.AppendFormat("{0}{1}", TransformationResources.CannotEditTransformation, Environment.NewLine);
							strBuilderErrors.AppendFormat("{0} - {1}: {2}", '\t', TransformationResources.Transformation, transformation.Artifact.Name);
							// Break leaves the loop at once; the message is built after the loop,
							// so this error is still shown.
							break;
						}

						duplicate = transformation.Duplicate(Cake.DomainReuser.BLL.InverseIndexer.InverseIndexerStaticFunctions.GetDuplicateFormEngine(transformation.Artifact.Engine), ref newArtifact);

						// A true result without a new artifact is added to neither builder.
						if (duplicate == true)
						{
							if (newArtifact != null)
							{
								newTransformation = new Transformation(newArtifact);
								ViewModel.CurrentTransformations.Add(newTransformation);
								strBuilder.AppendFormat("{0} - {1}: {2}", '\t', TransformationResources.Transformation, transformation.Artifact.Name);
								strBuilder.Append(Environment.NewLine);

							}
						}
						else
						{
							strBuilderErrors.AppendFormat("{0} - {1}: {2}", '\t', TransformationResources.Transformation, transformation.Artifact.Name);
							strBuilderErrors.Append(Environment.NewLine);
						}
					}
				}
				// The message is built from both builders after the loop, so it holds the
				// successes followed by the failures. Example: one copied and one
				// failed gives the success header, one line, a blank line, the error header
				// and one line.
				if (!String.IsNullOrWhiteSpace(strBuilder.ToString()))
				{
					Message = String.Format("{0}{1}", TransformationResources.SuccessDuplicateTransformations, Environment.NewLine);
					Message = String.Format("{0}{1}", Message, strBuilder.ToString());
				}
				if (!String.IsNullOrWhiteSpace(strBuilderErrors.ToString()))
				{
					Message = String.Format("{0}{1}{2}{3}", Message, Environment.NewLine, TransformationResources.ErrorDuplicateTransformations, Environment.NewLine);
					Message = String.Format("{0}{1}", Message, strBuilderErrors.ToString());
				}
				Mouse.OverrideCursor = null;
				// Shown whenever the selection was not empty, even if Message is still empty.
				MessageBox.Show(Message, _AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
			}
			Mouse.OverrideCursor = null;
		}

		#endregion

		#region Methods SelectAllClickCommandImplementation

		/// <summary>
		/// Replaces SelectedTransformations with a new collection holding every current item, then
		/// selects every grid row; the previous selection collection is replaced, not cleared.
		/// </summary>
		private void SelectAllClickCommandImplementation(object obj)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			if (this.ViewModel.CurrentTransformations != null)
			{
				ObservableCollection<Transformation> newlist = new ObservableCollection<Transformation>(this.ViewModel.CurrentTransformations.ToList());
				this.ViewModel.SelectedTransformations = newlist;
				this.TransformationsWPFDataGrid.SelectAll();
			}
			Mouse.OverrideCursor = null;
		}

		#endregion

		#region Methods SelectNoneClickCommandImplementation

		/// <summary>
		/// Empties the selection list in place, unselects every grid row and drops the current row.
		/// </summary>
		private void SelectNoneClickCommandImplementation(object obj)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			if (this.ViewModel.SelectedTransformations != null)
			{
				this.ViewModel.SelectedTransformations.Clear();
			}
			this.TransformationsWPFDataGrid.UnselectAll();
			this.TransformationsWPFDataGrid.CurrentItem = null;
			Mouse.OverrideCursor = null;
		}

		#endregion

		#region Methods InverseSelectionClickCommandImplementation

		/// <summary>
		/// Works on grid row handles: the selected handles are saved, every row is selected, then
		/// the saved ones are unselected. Example: with five rows and handles 0 and 2 selected,
		/// rows 1, 3 and 4 end up selected and the first of them becomes the current item. The view
		/// model selection is then rebuilt from the grid's SelectedItems as a new collection.
		/// </summary>
		private void InverseSelectionClickCommandImplementation(object obj)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			int[] indexes = this.TransformationsWPFDataGrid.GetSelectedRowHandles();

			this.TransformationsWPFDataGrid.SelectAll();

			foreach (int index in indexes)
			{
				this.TransformationsWPFDataGrid.UnselectItem(index);
			}

			if (this.TransformationsWPFDataGrid.SelectedItems != null)
			{
				this.ViewModel.SelectedTransformations = new ObservableCollection<Transformation>(this.TransformationsWPFDataGrid.SelectedItems.Cast<Transformation>().ToList());
			}
			if (this.ViewModel.SelectedTransformations?.Count > 0)
			{
				if (this.ViewModel.SelectedTransformations?.First() != null)
				{
					this.TransformationsWPFDataGrid.CurrentItem = this.ViewModel.SelectedTransformations.First();
				}
			}
			// When no rows are left selected, for example after all were selected, no row stays
			// current.
			if (this.ViewModel.SelectedTransformations?.Count == 0)
			{
				this.TransformationsWPFDataGrid.CurrentItem = null;
			}
			Mouse.OverrideCursor = null;
		}

		#endregion

		#region Methods CopyToClipboardCommandImplementation

		private void CopyToClipboardCommandImplementation(object obj)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			this.TransformationsWPFDataGrid.CopySelectedItemsToClipboard();
			Mouse.OverrideCursor = null;
		}

		#endregion

		#region Methods ExportToExcelCommandImplementation

		private void ExportToExcelCommandImplementation(object obj)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			this.TransformationsWPFDataGrid.ExportXLS(null);
			Mouse.OverrideCursor = null;
		}

		#endregion

		#region Methods RefreshTransformationCommandImplementation

		/// <summary>
		/// Refresh gridControl Transformations
		/// </summary>
		public void RefreshTransformationImplementation(object obj)
		{
			// Rebuilds the list in place: the same collection instance is cleared and refilled, so
			// the collection-changed handler sees the clear and each add. The engine's current
			// artifact lists are read without calling LoadArtifacts again.
			Mouse.OverrideCursor = Cursors.Wait;
			if (ViewModel.CurrentTransformations != null)
			{
				ViewModel.CurrentTransformations.Clear();
			}
			var ArtifactsTextGeneration = _dataStore.Engine.SlotsGenerationAndTranslationArtifactType.Artifacts();
			var ArtifactsCustomTransformation = _dataStore.Engine.CustomTransformationArtifactType.Artifacts();
			var ArtifactsModelGeneration = _dataStore.Engine.ModelGenerationArtifactType.Artifacts();
			LoadAllTransformation(ArtifactsTextGeneration, ArtifactsCustomTransformation, ArtifactsModelGeneration);
			AllTransformationsProp = this.ViewModel.CurrentTransformations;
			this.TransformationsWPFDataGrid.CurrentItem = null;
			// The selection is either created empty or emptied, so nothing is selected after a
			// refresh.
			if (this.ViewModel.SelectedTransformations == null)
			{
				this.ViewModel.SelectedTransformations = new ObservableCollection<Transformation>();
			}
			else
			{
				this.ViewModel.SelectedTransformations.Clear();
			}

			Mouse.OverrideCursor = null;
		}

		#endregion

		#region MouseDoubleClickCommandImplementation

		/// <summary>
		/// A double click edits exactly as the edit command does, including the refresh afterwards.
		/// </summary>
		private void MouseDoubleClickCommandImplementation(object obj)
		{
			this.EditTransformationImplementation(null);
		}

		#endregion

		#region Create Unsaved Changes Log

		/// <summary>
		/// Create the unsaved changes log dialog.
		/// </summary>
		/// <param name="textChangesEngine"></param>
		/// <returns>True if the log is generated, false otherwise.</returns>
		private bool CreateUnsavedChangesLog(ref string textChangesEngine)
		{
			// Returns true whenever the engine reports changes, even when no error texts came
			// back, in which case textChangesEngine is empty; without changes it returns false and
			// leaves textChangesEngine as it was passed in.
			bool retVal = false;
			List<string> ListUnsavedChangesErrors = null;
			List<EntityName> NewRBSDataCreatedIn = null;

			bool clearedFirst, clearedSecond;
			// Testing artifacts are cleared before the change check, so the check sees the engine
			// after that clearing; the two out flags are not used.
			this._dataStore.ClearTestingArtifacts(out clearedFirst, out clearedSecond, false);

			if (_dataStore.ChangesInEngine(ref NewRBSDataCreatedIn, ref ListUnsavedChangesErrors))
			{
				textChangesEngine = string.Empty;

				if (ListUnsavedChangesErrors != null && ListUnsavedChangesErrors.Count > 0)
				{
					StringBuilder strBuilderLog = new StringBuilder();
					// Joins the texts with CR LF; example: entries a and b give a, CR LF, b, with
					// no trailing line break.
					strBuilderLog.Append(string.Join(LineFeedCharacter, ListUnsavedChangesErrors.ToArray()));
					textChangesEngine = strBuilderLog.ToString();
				}
				retVal = true;

			}
			return retVal;
		}

		#endregion

		/// <summary>
		/// Ask if the user want to save the changes in engine before send to the method
		/// If the method returns true, its necessary to send the dataStore with the EDIT artifacts
		/// </summary>
		/// <returns>True if the user want to save the changes before got the method.</returns>
		private bool ShowToSaveChangesSIMMode()
		{
			// Outside SIM mode returns true at once without checking anything. In SIM mode no
			// pending changes gives true; with changes the exit question dialog lists them, Yes
			// writes the log file, saves the engine and gives true, while No, Cancel or any other
			// result gives false.
			bool retVal = false;
			if (this._SIMMode)
			{
				//criar um warning para mandar gravar engine
				// verificar se existe alteraçoes na engine
				string textChangesEngine = string.Empty;
				if (this.CreateUnsavedChangesLog(ref textChangesEngine))
				{
					ExitApplicationQuestion window = new ExitApplicationQuestion(false);
					window.Init(this._dataStore, textChangesEngine, false, string.Empty, this.allowCancelling);

					Mouse.OverrideCursor = null;
					var dialogResult = window.ShowDialog();

					if (dialogResult == System.Windows.Forms.DialogResult.Yes)
					{
						// Generate a log
						FileUtils.CreateFile_UnsavedChangesOrCopyToVerbose(textChangesEngine, KM_LogFileTypeToCreate.ErrorLgp);

						// The callers run ChangesInEngine after this returns, and that check
						// decides whether their action goes ahead after this save.
						this._dataStore.Engine.Save();

						retVal = true;
					}
					else if (dialogResult == System.Windows.Forms.DialogResult.No)
					{
						retVal = false;
					}
					else if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
					{
						retVal = false;
					}
				}
				else
				{
					retVal = true;
					Mouse.OverrideCursor = null;
				}
			}
			else
			{
				retVal = true;
			}
			return retVal;
		}

		private void TransformationsWPFDataGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
		{
			// Publishes the last item of the view model selection, or null when it is empty,
			// through LinkSelectedProp before raising SelectionChanged; the grid's event args are
			// not read.
			if (this.ViewModel.SelectedTransformations != null && this.ViewModel.SelectedTransformations.Count > 0)
			{
				this.LinkSelectedProp = this.ViewModel.SelectedTransformations.Last();
			}
			else
				this.LinkSelectedProp = null;

			if (SelectionChanged != null)
				SelectionChanged(this, null);

		}

		/// <summary>
		/// Gets all defined transformations
		/// </summary>
		/// <returns></returns>
		public ObservableCollection<Transformation> GetCurrentTransformations()
		{
			// Returns the live collection, not a copy, so a caller that changes it changes the
			// grid's list.
			return this.ViewModel.CurrentTransformations;
		}

		private void TableView_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Enter edits the selection. With an empty selection the current row is added first so
			// the edit has an item; a null selection skips that step because the null-conditional
			// comparison is false. The key is marked handled so the grid does not process it as
			// well.
			if (e.Key == Key.Return)
			{
				// Ensure there is an item selected.
				if (this.ViewModel.SelectedTransformations?.Count == 0 && this.TransformationsWPFDataGrid.CurrentItem != null)
				{
					this.ViewModel.SelectedTransformations.Add((Transformation)(this.TransformationsWPFDataGrid.CurrentItem));
				}

				this.EditTransformationImplementation(null);
				e.Handled = true;
			}
		}

		private void SearchControlFocus(object obj)
		{
			// Called from the constructor; when the search control does not exist yet, the search
			// panel is shown instead of focused.
			if (this.TransformationsWPFTableView.SearchControl != null)
			{
				this.TransformationsWPFTableView.SearchControl.Focus();
			}
			else
			{
				this.TransformationsWPFTableView.ShowSearchPanel(true);
			}
		}

		#endregion
	}
}
