/*
 * Backing view model for the rules grid. It exposes the rule collection and four commands as
 * properties whose setters raise change notifications, so the control can assign them after
 * construction and bindings still pick them up. ReevaluateCommands asks every command to re-query
 * whether it can run.
 */
using Cake.DomainReuser.BLL;
using System.Collections.ObjectModel;
using Privara.Windows.MVVM.Commands;

namespace Cake.DomainReuser.Configuration.Configuration.ActiveDirectoryIntegration
{
    class ActiveDirectoryRulesDatagridViewModel : Privara.Windows.MVVM.ViewModels.ViewModelBase
    {
		private ObservableCollection<ADRule> _Rules;
		/// <summary>
		/// Each name constant must match its property name exactly, or the notification will not
		/// refresh the bound value.
		/// </summary>
		private const string RulesPropertyName = "Rules";
		public ObservableCollection<ADRule> Rules
		{
			get
			{
				return _Rules;
			}
			set
			{
				_Rules = value;
				OnPropertyChanged(RulesPropertyName);
			}
		}

		private DelegateCommand<object> _AddRuleCommand;
		private const string AddRuleCommandPropertyName = "AddRuleCommand";
        public DelegateCommand<object> AddRuleCommand
        {
			get
			{
				return _AddRuleCommand;
			}
			set
			{
				_AddRuleCommand = value;
				OnPropertyChanged(AddRuleCommandPropertyName);
			}
		}

		private DelegateCommand<object> _EditRuleCommand;
		private const string EditRuleCommandPropertyName = "EditRuleCommand";
		public DelegateCommand<object> EditRuleCommand
		{
			get
			{
				return _EditRuleCommand;
			}
			set
			{
				_EditRuleCommand = value;
				OnPropertyChanged(EditRuleCommandPropertyName);
			}
		}

		private DelegateCommand<object> _DeleteRuleCommand;
		private const string DeleteRuleCommandPropertyName = "DeleteRuleCommand";
		public DelegateCommand<object> DeleteRuleCommand
		{
			get
			{
				return _DeleteRuleCommand;
			}
			set
			{
				_DeleteRuleCommand = value;
				OnPropertyChanged(DeleteRuleCommandPropertyName);
			}
		}
        private DelegateCommand<object> _ContextMenuOpeningCommand;
        private const string ContextMenuOpeningCommandPropertyName = "ContextMenuOpeningCommand";
        public DelegateCommand<object> ContextMenuOpeningCommand
        {
            get
            {
                return this._ContextMenuOpeningCommand;
            }
            set
            {
                this._ContextMenuOpeningCommand = value;
                this.OnPropertyChanged(ContextMenuOpeningCommandPropertyName);
            }
        }
        /// <summary>
        /// Null-conditional calls keep this harmless before the control's Init has assigned the
        /// commands.
        /// </summary>
        public void ReevaluateCommands()
        {
            this.AddRuleCommand?.RaiseCanExecuteChanged();
            this.EditRuleCommand?.RaiseCanExecuteChanged();
            this.DeleteRuleCommand?.RaiseCanExecuteChanged();
            this.ContextMenuOpeningCommand?.RaiseCanExecuteChanged();
        }
    }
}
