/*
 * Ribbon view model that holds the command buttons, the commands they trigger and the user control
 * currently displayed. Each button's control is cached in StackControls the first time it is
 * shown, so a caller can later fetch that same control through GetWpfUserControlFromStack.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Privara.Windows.Controls;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
	public class ThesaurusRibbonViewModel : ViewModelBase
	{
		#region Public members

		public ThesaurusRibbonViewModel()
		{
			CommandButtons = new ObservableCollection<ButtonImage>();
		}

		#region To handle the options

		public ObservableCollection<ButtonImage> CommandButtons { get; set; }

		public UserControl CurrentControl {get; set; }

		public Dictionary<ButtonImage, UserControl> StackControls { get; set; }

		public System.Windows.Input.ICommand TermCommand { get; set; }

		public System.Windows.Input.ICommand SynonymsCommand { get; set; }

		public System.Windows.Input.ICommand RelationshipsCommand { get; set; }

		public System.Windows.Input.ICommand PropertiesCommand { get; set; }

		public System.Windows.Input.ICommand ModelsCommand { get; set; }

		public System.Windows.Input.ICommand ImagesCommand { get; set; }

		public System.Windows.Input.ICommand AdvancedCommand { get; set; }

		public System.Windows.Input.ICommand TranslationsCommand { get; set; }

		public System.Windows.Input.ICommand MetadataInstancesCommand { get; set; }

		public void ChangeUserControl<T>(ButtonImage bImage, UserControl userControlToBeAdded) where T : UserControl
		 {
            // A null control is ignored, and CurrentControl and the cache stay as they were.
            if (userControlToBeAdded != null)
			{
				if (StackControls == null)
				{ StackControls = new Dictionary<ButtonImage, UserControl>(); }

				  CurrentControl = null;
				  CurrentControl = userControlToBeAdded;
                // Only the first control shown for a button is cached. A later, different control
                // for the same button is displayed but does not replace the cached entry.
                if (bImage != null && StackControls.ContainsKey(bImage) == false)
                  { StackControls.Add(bImage, userControlToBeAdded); }
               
                 // CurrentControl is an auto-property, so this explicit notification is what makes
                 // the view switch.
                 OnPropertyChanged("CurrentControl");
            }
		}

		public T GetWpfUserControlFromStack<T>(ButtonImage button) where T : UserControl
		{
			T result = default(T);

			UserControl temp = null;
			// The stored control's runtime type must equal T exactly; a derived type, a null
			// button or a missing entry all give null.
			if ((StackControls != null) &&
                 (button != null) &&
				  (StackControls.TryGetValue(button, out temp)) &&
				  (temp.GetType() == typeof(T)))
			{ result = (T)temp; }
			 
			  return result;
		}

		#endregion
		#endregion
	}
}
