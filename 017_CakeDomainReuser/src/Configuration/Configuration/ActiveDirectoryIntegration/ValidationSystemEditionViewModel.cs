using Trc.Windows.MVVM.Commands;
using Trc.Windows.MVVM.ViewModels;
using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser.Configuration.Configuration.ActiveDirectoryIntegration
{
    /// <summary>
    /// Holds no state; the page works directly on its controls.
    /// </summary>
    class ValidationSystemEditionViewModel : Trc.Windows.MVVM.ViewModels.ViewModelBase
    {
    }
}
