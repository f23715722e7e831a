/*
 * Empty view model that ValidationSystemEdition.Init instantiates; it adds no members.
 */
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser.Configuration.Configuration.ActiveDirectoryIntegration
{
    class ValidationSystemEditionViewModel : Privara.Windows.MVVM.ViewModels.ViewModelBase
    {
    }
}
