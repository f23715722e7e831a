/*
 * Hosts the edit-order dialog and wires its view model to the caller's callbacks. Init must run
 * before the dialog is used, because it sets the owner, the starting order, the item code, the
 * validation callback and the OK, Cancel and next-order commands. OK sets DialogResult to true
 * only when the view model validates, and Cancel sets it to false. Next-order replaces the run
 * order with the caller's suggested value.
 */
using System;
using System.Windows;
using Cake.DomainReuser.BLL;
using System.Windows.Controls;
using Privara.Windows.MVVM.Commands;
using Cake.Utilities;
using System.Windows.Markup;

namespace Cake.DomainReuser.Libraries.v17.Edit {
    /// <summary>
    /// Interaction logic for EditOrderWindow.xaml
    /// </summary>
    public partial class EditOrderWindow : Window {
        public EditOrderWindow() {
            InitializeComponent();
        }
        public void Init(Window owner, int previousOrder, int? editingItemId, Func<int> nextOrderFunc, Func<int, int?, bool> validateNewOrderFunc) {
            this.Owner = owner;
            _nextOrderFunc = nextOrderFunc;
            ViewModel.RunOrder = previousOrder;
            ViewModel.CurrentItemCode = editingItemId;
            ViewModel.ValidateNewOrderFunc = validateNewOrderFunc;
            ViewModel.OkCommand = new DelegateCommand<object>((param) => { OnAccept(param); });
            ViewModel.CancelCommand = new DelegateCommand<object>((param) => { OnCancel(param); });
            ViewModel.NextOrderCommand = new DelegateCommand<object>((param) => { OnGetNextOrderCommand(param); });
        }

        private void OnAccept(object param) {
            // An invalid order leaves DialogResult unset, so the dialog stays open for correction.
            if (ViewModel.IsValid()) {
                DialogResult = true;
            }
        }
        private void OnCancel(object param) {
            DialogResult = false;
        }
        private void OnGetNextOrderCommand(object param) {
            // Without a callback this command does nothing; the RunOrder setter raises a change
            // notification so the bound field shows the new value.
            if (_nextOrderFunc != null) {
                ViewModel.RunOrder = _nextOrderFunc.Invoke();
            }
        }

        #region Private
        private Func<int> _nextOrderFunc;
        #endregion
    }
}
