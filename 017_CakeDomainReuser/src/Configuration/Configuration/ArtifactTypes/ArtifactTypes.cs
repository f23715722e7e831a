/*
 * Hosts a WPF tree of artifact types inside a Windows Forms user control and fills it from the
 * data store's artifact type collection. Init runs the base initialisation first. Only if that
 * succeeds does it store the selector flag, pick the item template, initialise the hierarchy
 * control and load the tree. Loading builds a sorted collection view over the observable
 * collection and then filters it down to root types. The selector flag must be set before the
 * template lookup, because the lookup reads it.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Forms;
using System;

using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Base;

using WPF = System.ComponentModel;
using System.Collections.Generic;

namespace Cake.DomainReuser.Configuration.Configuration.ArtifactTypes {
  public partial class ArtifactTypes : KnowledgeManagerBaseUserControl {
	  #region Properties
	  private WPF.ICollectionView myArtifactTypesView = null;
	  /// <summary>
	  /// Read from the hosted hierarchy control on each access; this control keeps no copy of the
	  /// selection.
	  /// </summary>
	  public HashSet<Cake.Engine.ArtifactType> SelectArtifactTypes {
		  get {
			  return this.artifactTypesHierarchy1.getSelectedArtifactTypes();
		  }
	  }
	  /// <summary>
	  /// Chooses between the two-state tree template and the plain view template; it is set in Init
	  /// just before GetDataTemplateForHierarchy reads it.
	  /// </summary>
	  private bool selector = false;

	  /// <summary>
	  /// Passed to the tree loader as the sort key for the artifact types.
	  /// </summary>
	  private string SortColumn = "NameFormat";
	  #endregion

	  public ArtifactTypes() {
			InitializeComponent();
			LoadLocalizedErrorMessagesForControlCollection( Controls );
			ClearErrorMessagesForControlCollection( Controls );
		}

    /// <summary>
    /// Returns false and leaves the tree unloaded when base.Init fails; LoadTree reads dataStore,
    /// so it runs only after base.Init has succeeded.
    /// </summary>
    public bool Init ( DataStore dataStore, bool selector ) {
			bool returnValue = false;
			returnValue = base.Init( dataStore );
			if( returnValue ) {
			  this.selector = selector;
				this.artifactTypesHierarchy1.ArtifactsHierarchyWPF.ItemTemplate = GetDataTemplateForHierarchy();
				this.artifactTypesHierarchy1.Init( dataStore, selector );
				LoadTree();
			}
			return returnValue;
		}

		#region Methods
		private void LoadTree() {
			this.LoadTree(false);
		}
		
		/// <summary>
		/// Each call replaces the stored view with a new one, so the root filter has to be applied
		/// again afterwards.
		/// </summary>
		private void LoadTree(bool loadState) {
			this.myArtifactTypesView = DatagridWPFExtensions.LoadDatasInTree<Cake.Engine.ArtifactType>(
				this.artifactTypesHierarchy1.ArtifactsHierarchyWPF, 
				dataStore.Engine.ArtifactTypes.ObservableCollection, SortColumn );

			ApplyFilterRootInArtifactTypesView();
		}

		private void ApplyFilterRootInArtifactTypesView() {
      // A null view leaves both the filter and the counter untouched; the counter is read after
      // the filter is set, so it counts roots only.
      if( this.myArtifactTypesView != null ) {
		// Only root artifact types (those that are their own generic type) are shown at the first level of the tree.
        this.myArtifactTypesView.Filter = delegate(object obj){
          Cake.Engine.ArtifactType actualArtifactType = obj as Cake.Engine.ArtifactType;
          // For example, a type whose GenericType_Simple is itself passes, while one pointing at
          // another type, or an item that is not an ArtifactType, is rejected.
          return ( actualArtifactType != null && ( actualArtifactType.GenericType_Simple == actualArtifactType ));
        };
		// Updates the count of the first level items.
		this.artifactTypesHierarchy1.ArtifactTypesHierarchyCounter = ((ListCollectionView)this.myArtifactTypesView).Count;
      }
    }
  #endregion

		#region Events
		void addArtifactTypeToolStripMenuItem_Click(object sender, EventArgs e) {		
			ArtifactType artifactType = new ArtifactType();
			artifactType.ShowDialog();
		}

		private void editArtifactTypeToolStripMenuItem_Click(object sender, EventArgs e) {
			ArtifactType artifactType = new ArtifactType();
			artifactType.ShowDialog();
		}

		private void deleteArtifactTypesToolStripMenuItem_Click(object sender, EventArgs e) {
		}

        /// <summary>
        /// Forwards to the hierarchy control; nothing held by this control changes.
        /// </summary>
        public void ClearPropertiesCheckboxAllArtifactTypes() {
            artifactTypesHierarchy1.ClearPropertiesCheckboxAllArtifactTypes();
        }

		/// <summary>
		/// The resource lookup throws if the key is missing, and the as-cast gives null if the key
		/// resolves to something that is not a HierarchicalDataTemplate.
		/// </summary>
		private System.Windows.HierarchicalDataTemplate GetDataTemplateForHierarchy() {
			System.Windows.HierarchicalDataTemplate returnValue = null;
			if( selector ) {
				returnValue = this.artifactTypesHierarchy1.ArtifactsHierarchyWPF.FindResource( "HierachicalDataTemplateTreeView_TwoState" ) as System.Windows.HierarchicalDataTemplate;
			}
			else {
				returnValue = this.artifactTypesHierarchy1.ArtifactsHierarchyWPF.FindResource( "HierachicalDataTemplateView" ) as System.Windows.HierarchicalDataTemplate;
			}
			return returnValue;
		}
		#endregion
    }
	}
