/*
 * Declares a view model with no members of its own beyond an empty constructor, so all its
 * behavior comes from its base class.
 */
namespace Garravik.RmsConnectionManager
{
	public class  IntegrityConnectionViewModel: Privara.Windows.MVVM.ViewModels.ViewModelBase
    {
		public IntegrityConnectionViewModel()
		{
		}
	}
}
