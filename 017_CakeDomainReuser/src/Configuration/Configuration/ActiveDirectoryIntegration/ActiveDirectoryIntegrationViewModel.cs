/*
 * Holds the Active Directory integration settings object and eight rule-list commands for binding.
 * The settings object is created lazily on first read. The commands are plain auto-properties:
 * they stay null until assigned, and setting them raises no property-change notification.
 */
using System;
using Cake.DomainReuser.BLL;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Privara.Windows.MVVM;

namespace Cake.DomainReuser.Configuration.Configuration.ActiveDirectoryIntegration
{
    class ActiveDirectoryIntegrationViewModel : Privara.Windows.MVVM.ViewModels.ViewModelBase
    {
        ADIntegration myIntegration;
        public ADIntegration integration
        {
            get
            {
                // The first read creates a new ADIntegration. Assigning null makes the next read
                // create a fresh one, so the getter never returns null.
                if (null == myIntegration)
                {
                    myIntegration = new ADIntegration();
                }
                return myIntegration;
            }
            set
            {
                myIntegration = value;
            }
        }

        public DelegateCommand<Object> AddRuleCommand { get; set; }
        public DelegateCommand<Object> EditRuleCommand { get; set; }
        public DelegateCommand<Object> DeleteRuleCommand { get; set; }
        public DelegateCommand<Object> SelectAllCommand { get; set; }
        public DelegateCommand<Object> InvertSelectionCommand { get; set; }
        public DelegateCommand<Object> SelectNoneCommand { get; set; }
        public DelegateCommand<Object> CopyToClipboardCommand { get; set; }
        public DelegateCommand<Object> RefreshCommand { get; set; }

    }
}
