/*
 * View model behind the KE selector window. It holds the chosen semantic view and KE, exposes each
 * one also as display text, and carries the six commands that the window assigns in its Init. Each
 * setter raises change notifications for both the object and its text form, so bound text boxes
 * update together.
 */
using Cake.Engine;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Cake.DomainReuser.Properties;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
	/// <summary>
	/// ViewModul for the KESelectorForKnowledgeInterface
	/// </summary>
	public class KESelectorForKnowledgeInterfaceViewModel : ValidatableViewModelBase
	{
		//---------------------------------------------------------------------
		#region Commands

		public CommandBase SelectViewCommand { get; set; }

		public CommandBase CancelViewCommand { get; set; }

		public CommandBase SelectKECommand { get; set; }

		public CommandBase CancelKECommand { get; set; }

		public CommandBase OKCommand { get; set; }

		public CommandBase CancelCommand { get; set; }

		#endregion

		//---------------------------------------------------------------------
		#region Public properties

		private KE _SelectedKE;
		private const string SelectedKEPropertyName = "SelectedKE";
		private const string SelectedKEAsStringPropertyName = "SelectedKEAsString";

		private SemanticItem _SelectedView;
		private const string SelectedViewPropertyName = "SelectedView";
		private const string SelectedViewAsStringPropertyName = "SelectedViewAsString";

		public SemanticItem SelectedView
		{
			get { return _SelectedView; }
			set
			{
				{
					_SelectedView = value;
					// Raising both names keeps SelectedViewAsString in step, since it has no
					// setter and is computed from _SelectedView.
					OnPropertyChanged(SelectedViewPropertyName);
					OnPropertyChanged(SelectedViewAsStringPropertyName);
				}
			}
		}

		/// <summary>
		/// Selected View 
		/// </summary>
		public string SelectedViewAsString
		{
			get
			{
				// An unset view shows as an empty string rather than null.
				string result = string.Empty;
				if (_SelectedView != null)
				{
					result = _SelectedView.NameFormat;
				}

				return result;
			}
		}

		public KE SelectedKE
		{
			get { return _SelectedKE; }
			set
			{
				{
					_SelectedKE = value;
					OnPropertyChanged(SelectedKEPropertyName);
					OnPropertyChanged(SelectedKEAsStringPropertyName);
				}
			}
		}

		/// <summary>
		/// Selected KE 
		/// </summary>
		public string SelectedKEAsString
		{
			get
			{
				string result = string.Empty;
				if (_SelectedKE != null)
				{
					// With no KE the text is empty, but a KE whose Term is null yields null.
					result = _SelectedKE.Term?.NormalizedName;
				}

				return result;
			}
		}

		#endregion

		//---------------------------------------------------------------------
		#region Protected override methods

		/// <summary>
		/// 
		/// </summary>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		protected override string OnValidateField(string fieldName)
		{
			// Every field name gets an empty string back, whatever the current values are.
			string result = string.Empty;

			return result;
		}

		#endregion
	}
}
