/*
 * Window that lets the user pick a KE for a library item. A semantic view must be chosen first,
 * and the KE is then picked within that view through a thesaurus selector. Init must run before
 * the window is shown: it stores the data store whose engine both child dialogs use, preselects
 * the item's container KE and wires the view model's commands to the handlers below. Selections
 * live only on ViewModel, and callers read the result through SelectedKE.
 */
using Cake.Engine;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Privara.Windows.MVVM.Commands;
using Cake.DomainReuser.Properties;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using KnowledgeManager.PL.Thesaurus;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.ThesaurusSelection;
using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
	/// <summary>
	/// Interaction logic for SelectorForKnowledgeInterface.xaml
	/// </summary>
	public partial class KESelectorForKnowledgeInterface : Window
	{
		//---------------------------------------------------------------------
		#region Private members

		private Library _editingItem;
        private DataStore _dataStore;
        #endregion

		//---------------------------------------------------------------------
		#region Public properties

		/// <summary>
		/// Returns the selected KE
		/// </summary>
		internal KE SelectedKE { get { return ViewModel.SelectedKE; } }

		#endregion

		//---------------------------------------------------------------------
		#region ctors

		public KESelectorForKnowledgeInterface()
		{
			InitializeComponent();
		}

		#endregion

		//---------------------------------------------------------------------
		#region Public methods

		public bool Init(DataStore dataStore, Library editingItem)
		{
         
		    _dataStore = dataStore;

			_editingItem = editingItem;
			if (_editingItem?.ContainerKE != null)
            {
                // The KE is preselected only when the item already has a container KE; a null
                // editingItem leaves SelectedKE as it was.
                ViewModel.SelectedKE = editingItem.ContainerKE;
			}

			ViewModel.OKCommand = new DelegateCommand<object>((param) => OnAccept(param));
			ViewModel.CancelCommand = new DelegateCommand<object>((param) => OnCancel(param));

			ViewModel.SelectViewCommand = new DelegateCommand<object>((param) => OnSelectView(param));
			ViewModel.CancelViewCommand= new DelegateCommand<object>((param) => OnCancelView(param));

			ViewModel.SelectKECommand = new DelegateCommand<object>((param) => OnSelectKE(param));
			ViewModel.CancelKECommand = new DelegateCommand<object>((param) => OncancelKE(param));

			// setup the data context
			DataContext = null;
			// DataContext is cleared first so that assigning the same ViewModel again still counts
			// as a change and the bindings are refreshed, for example when Init runs a second
			// time.
			DataContext = ViewModel;

			return true;
		}

		#endregion

		//---------------------------------------------------------------------
		#region Event handlers

		private void scmViewTextBox_GotFocus(object sender, RoutedEventArgs e)
		{
			// Focusing the text box opens the view picker directly, so the box acts like a button.
			OnSelectView(null);
		}

		private void selectedKETextBox_GotFocus(object sender, RoutedEventArgs e)
		{
			OnSelectKE(null);
		}

		#endregion

		//---------------------------------------------------------------------
		#region Private methods
		private void OnAccept(object param)
		{
			// If validation fails, DialogResult stays unset and the window remains open.
			if (ViewModel.IsValid())
            {
				DialogResult = true;
			}
		}

		private void OnCancel(object param)
		{
			DialogResult = false;
		}

		private void OnSelectView(object param)
		{
			SelectSemanticWindow selectScmViewWindow = new SelectSemanticWindow();
			selectScmViewWindow.Owner = this;


			 selectScmViewWindow.Init(_dataStore.Engine, string.Empty, true, false, true, true, false, false, false, true, false, false, false, true, false, null, true);
			// Cancelling the picker leaves the current view unchanged.
			if (selectScmViewWindow.ShowDialog() == true)
			{
				ViewModel.SelectedView = selectScmViewWindow.Semantic;
			}
		}

		private void OnCancelView(object param)
		{
			ViewModel.SelectedView = null;
		}

		private void OnSelectKE(object param)
		{
			// A KE can only be searched inside a view, so without one the user is warned and no
			// selector opens.
			if (ViewModel.SelectedView == null)
			{
				MessageBox.Show(Cake.DomainReuser.Properties.Resources.SELECT_SCM_VIEW_FIRST, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
			    return;
            }
    
			// The current KE, if any, is the only mandatory KE, and the same set is passed twice
			// to the selector below.
			var mandatoryKes = new System.Collections.Generic.HashSet<KE>();
			if (ViewModel.SelectedKE != null)
			{
				mandatoryKes.Add(ViewModel.SelectedKE);
			}

            // Collects the terms of the mandatory KEs, skipping any KE whose Term is null.
            var mandatoryTerms = new System.Collections.Generic.HashSet<Cake.Engine.Term>();
			if ((mandatoryKes != null) && (mandatoryKes.Count > 0))
            {
                 foreach (var ke in mandatoryKes)
                 { if (ke.Term != null) { mandatoryTerms.Add(ke.Term);} }
            }

            var selector = new ThesaurusSelectorWindow();
			var icon = (System.Drawing.Icon)null;
			selector.Init(_dataStore.Engine, ViewModel.SelectedView, EnumThesaurusSelector.TemporalInstances, null, null, null, mandatoryKes, mandatoryTerms, mandatoryKes,false, true, icon, true);

            if (selector.ShowDialog() == true)
			{
                // Only the first selected KE is kept. If the selector returns no list or an empty
                // one, the selection is cleared to null.
                KE ke = selector.SelectedKEs?.FirstOrDefault();
				ViewModel.SelectedKE = ke;
			}
        }

		private void OncancelKE(object param)
		{
			ViewModel.SelectedKE = null;
		}

		#endregion
    }
}
