/*
 * Holds the run order being entered in the edit-order dialog and the code of the item it belongs
 * to. It checks that order through a callback supplied by the owner. The window sets the item
 * code, the starting order, the callback and the three commands. Field validation then checks
 * RunOrder against the callback and returns a resource message when it fails. The value setters
 * raise property-change notifications so bindings refresh, while the callback property raises
 * none.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using System;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Display = Cake.DomainReuser.Properties.Resources;

namespace Cake.DomainReuser.Libraries.v17.Edit {
    public class EditOrderViewModel : ValidatableViewModelBase {
        #region Fields
        private int? _currentItemCode;
        private int _runOrder;
        /// <summary>
        /// Receives the candidate order and the edited item's code, which is null when there is
        /// none; returning false marks the order as already taken. While this is unset, RunOrder is
        /// not validated at all, so even zero passes.
        /// </summary>
        private Func<int, int?, bool> _validateNewOrderFunc;
        private CommandBase _okCommand;
        private CommandBase _cancelCommand;
        private CommandBase _nextOrderCommand;
        #endregion // Fields

        #region Properties
        public int? CurrentItemCode {
            get { return _currentItemCode; }
            set { _currentItemCode = value; OnPropertyChanged(CurrentItemCodePropertyName); }
        }
        public int RunOrder {
            get { return _runOrder; }
            set { _runOrder = value; OnPropertyChanged(RunOrderPropertyName); }
        }
        internal Func<int, int?, bool> ValidateNewOrderFunc {
            get { return _validateNewOrderFunc; }
            set { _validateNewOrderFunc = value; }
        }
        public CommandBase OkCommand { get { return _okCommand; } set { _okCommand = value; OnPropertyChanged("OkCommand"); } }
        public CommandBase CancelCommand { get { return _cancelCommand; } set { _cancelCommand = value; OnPropertyChanged("CancelCommand"); } }
        public CommandBase NextOrderCommand { get { return _nextOrderCommand; } set { _nextOrderCommand = value; OnPropertyChanged("NextOrderCommand"); } }

        #endregion // Properties

        #region Operations
        /// <summary>
        /// Only RunOrder is checked, matched case-insensitively, and only while a callback is set;
        /// every other field yields an empty message. A positive order goes to the callback: an
        /// order of 3 on item 7 calls it with (3, 7). Zero or any negative value yields the
        /// cannot-be-zero message without calling the callback.
        /// </summary>
        override protected string OnValidateField(string fieldName) {
            string retValue = string.Empty;
            if (string.Compare(fieldName, RunOrderPropertyName, true) == 0 && _validateNewOrderFunc != null) {
                if (_runOrder > 0) {
                    if (!_validateNewOrderFunc.Invoke(_runOrder, _currentItemCode)) {
                        retValue = Display.ORDER_ALREADY_EXISTS;
                    }
                }
                else {
                    retValue = Display.ORDER_CANNOT_BE_ZERO;
                }
            }
            return retValue;
        }

        #endregion

        #region Private
        /// <summary>
        /// These strings must match the property names exactly, since they are passed to
        /// OnPropertyChanged and compared in OnValidateField.
        /// </summary>
        private const string RunOrderPropertyName = "RunOrder";
        private const string CurrentItemCodePropertyName = "CurrentItemCode";

        #endregion
    }
}
