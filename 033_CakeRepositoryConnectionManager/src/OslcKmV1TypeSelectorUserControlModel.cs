/*
 * Backs the version-one type picker by turning a fixed, ordered list of type and subtype pairs
 * into one item view model per pair. The static list is filled once, on the first construction,
 * and is shared by every instance. Each instance then builds its own items and passes itself to
 * them as parent. An item that is picked calls back into
 * SelectedOslcKmV1TypeSelectorUserControlModel_Type, which raises change notices and runs
 * SelectedOslcKmTypeChanged with the current type and subtype. The SelectedOslcKmType and
 * SelectedOslcKmSubType setters search the items and send their matches through that same setter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Cake.Engine;


namespace Cake.RepositoryConnectionManager
{
    public class OslcKmV1TypeSelectorUserControlModel : ValidatableViewModelBase
    {
                
        #region Properties

        private ObservableCollection<OslcKmV1TypeSelectorUserControlModel_Type> _oslcKmTypeViewModels;
        private const string OslcKmTypeViewModelsPropertyName = "OslcKmTypeViewModels";

        private OslcKmV1TypeSelectorUserControlModel_Type _selectedOslcKmV1TypeSelectorUserControlModel_Type;
        private const string SelectedOslcKmV1TypeSelectorUserControlModel_TypePropertyName = "SelectedOslcKmV1TypeSelectorUserControlModel_Type";
                                
        private const string SelectedOslcKmTypePropertyName = "SelectedOslcKmType";

        private DelegateCommand<object> _selectedOslcKmTypeChanged;
        private const string SelectedOslcKmTypeChangedPropertyName = "SelectedOslcKmTypeChanged";

        private const string SelectedOslcKmSubTypePropertyName = "SelectedOslcKmSubType";
     
        private bool _isEnabled;
        private const string IsEnabledPropertyName = "IsEnabled";

        /// <summary>
        /// Display order of the picker, shared by all instances and filled by the first constructor
        /// call. Peripheral appears five times, once per subtype; every other type appears once
        /// with a null subtype.
        /// </summary>
        private static List<Tuple<OslcKmType, OslcKmSubType?>> SortedOslcKmV1Types = new List<Tuple<OslcKmType, OslcKmSubType?>>();

        #endregion Properties

        #region Object Creation

        public OslcKmV1TypeSelectorUserControlModel()
        {
            _isEnabled = true;
            
            // The lock around the Count check keeps the list from being filled twice when two
            // instances are built at once. A later construction finds 17 entries and skips the
            // adds.
            lock (SortedOslcKmV1Types)
            {
                if (SortedOslcKmV1Types.Count == 0)
                {
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.Constant, null));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.Parameter, null));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.Array, null));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.Matrix, null));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.Peripheral, OslcKmSubType.Array));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.Peripheral, OslcKmSubType.Element));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.Calculation, null));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.Peripheral, OslcKmSubType.Input));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.Function, null));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.Peripheral, OslcKmSubType.Output));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.State, null));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.Call, null));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.Feedback, null));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.Logic, null));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.Transition, null));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.Peripheral, OslcKmSubType.Unknown));
                    SortedOslcKmV1Types.Add(new Tuple<OslcKmType, OslcKmSubType?>(OslcKmType.FunctionCall, null));
                }
            }
            
            // Each instance gets its own items, in list order. The ordering is shared between
            // instances, but selection flags are not.
            OslcKmTypeViewModels = new ObservableCollection<OslcKmV1TypeSelectorUserControlModel_Type>();
            
            if (SortedOslcKmV1Types?.Count > 0)
            {
                foreach (Tuple<OslcKmType, OslcKmSubType?> sortedOslcKmType in SortedOslcKmV1Types)
                {
                    OslcKmTypeViewModels.Add(new OslcKmV1TypeSelectorUserControlModel_Type(sortedOslcKmType.Item1, sortedOslcKmType.Item2, this));
                }
            }
        }
                
        #endregion Object Creation

        #region Presented Properties

        public ObservableCollection<OslcKmV1TypeSelectorUserControlModel_Type> OslcKmTypeViewModels
        {
            get
            {
                return _oslcKmTypeViewModels;
            }
            set
            {
                _oslcKmTypeViewModels = value;
                OnPropertyChanged(OslcKmTypeViewModelsPropertyName);
            }
        }

        /// <summary>
        /// Every selection path ends here: an item's Select, and both the SelectedOslcKmType and
        /// SelectedOslcKmSubType setters.
        /// </summary>
        public OslcKmV1TypeSelectorUserControlModel_Type SelectedOslcKmV1TypeSelectorUserControlModel_Type
        {
            get
            {
                return _selectedOslcKmV1TypeSelectorUserControlModel_Type;
            }
            set
            {
                _selectedOslcKmV1TypeSelectorUserControlModel_Type = value;
                                
                // Keeps the item's own flag in step when the selection is assigned from outside
                // Select. The previously selected item is not cleared here.
                if (_selectedOslcKmV1TypeSelectorUserControlModel_Type != null && !_selectedOslcKmV1TypeSelectorUserControlModel_Type.IsSelected)
                {
                    _selectedOslcKmV1TypeSelectorUserControlModel_Type.IsSelected = true;
                }

                OnPropertyChanged(SelectedOslcKmV1TypeSelectorUserControlModel_TypePropertyName);
                OnPropertyChanged(SelectedOslcKmTypePropertyName);
                                
                // Runs on every assignment, null included. With null, the pair sent is (Constant,
                // null), because SelectedOslcKmType falls back to Constant and the subtype getter
                // to null. Only the selection and SelectedOslcKmType get change notices here;
                // SelectedOslcKmSubType does not.
                SelectedOslcKmTypeChanged?.Execute(new Tuple<OslcKmType?, OslcKmSubType?>(SelectedOslcKmType, SelectedOslcKmSubType));
            }
        }
        
        public OslcKmType SelectedOslcKmType
        {
            get
            {
                // Constant is reported when nothing is selected, so this property alone cannot
                // tell "no selection" from a selected Constant item.
                var retVal = OslcKmType.Constant;

                if (_selectedOslcKmV1TypeSelectorUserControlModel_Type != null)
                {
                    retVal = _selectedOslcKmV1TypeSelectorUserControlModel_Type.OslcKmType;
                }

                return retVal;
            }
            set
            {
                // With no items, nothing changes, not even the current selection.
                if (OslcKmTypeViewModels?.Count > 0)
                {
                    // Now set the user control to reflect the viewmodel
                    SelectedOslcKmV1TypeSelectorUserControlModel_Type = null;
                    // Clearing first fires the command once with (Constant, null). The loop then
                    // rewrites every item's flag, and each match becomes the selection in turn,
                    // firing the command again. Peripheral matches five items, so all five end
                    // with IsSelected true, and the selection lands on the last of them,
                    // Peripheral with Unknown.
                    foreach (OslcKmV1TypeSelectorUserControlModel_Type oslcKmTypeViewModel in OslcKmTypeViewModels)
                    {
                        oslcKmTypeViewModel.IsSelected = (oslcKmTypeViewModel.OslcKmType == value);

                        if (oslcKmTypeViewModel.IsSelected)
                        {
                            SelectedOslcKmV1TypeSelectorUserControlModel_Type = oslcKmTypeViewModel;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Supplied by the owner. It is executed with a Tuple&lt;OslcKmType?, OslcKmSubType?&gt; on
        /// each selection assignment and skipped while null.
        /// </summary>
        public DelegateCommand<object> SelectedOslcKmTypeChanged
        {
            get
            {
                return _selectedOslcKmTypeChanged;
            }
            set
            {
                _selectedOslcKmTypeChanged = value;
                OnPropertyChanged(SelectedOslcKmTypeChangedPropertyName);
            }
        }

        public OslcKmSubType? SelectedOslcKmSubType
        {
            get
            {
                // Null when nothing is selected, and for every non-Peripheral item, since their
                // subtype is null.
                OslcKmSubType? retType = null;

                if (_selectedOslcKmV1TypeSelectorUserControlModel_Type != null)
                {
                    retType = _selectedOslcKmV1TypeSelectorUserControlModel_Type.OslcKmSubType;
                }

                return retType;
            }
            set
            {
                // A null value is ignored entirely: the selection stays as it is and no change
                // notice is raised.
                if (value != null)
                {
                    if (OslcKmTypeViewModels?.Count > 0)
                    {
                        // Now set the user control to reflect the viewmodel
                        SelectedOslcKmV1TypeSelectorUserControlModel_Type = null;
                        // Only Peripheral items with this exact subtype match, and the ordered
                        // list holds one item per subtype; for example, Output selects the tenth
                        // item. A subtype with no item leaves the selection null after the
                        // clearing step.
                        foreach (OslcKmV1TypeSelectorUserControlModel_Type oslcKmTypeViewModel in OslcKmTypeViewModels)
                        {
                            oslcKmTypeViewModel.IsSelected = ((oslcKmTypeViewModel.OslcKmType == OslcKmType.Peripheral) && ((oslcKmTypeViewModel.OslcKmSubType.HasValue) && (oslcKmTypeViewModel.OslcKmSubType.Value == value.Value)));

                            if (oslcKmTypeViewModel.IsSelected)
                            {
                                SelectedOslcKmV1TypeSelectorUserControlModel_Type = oslcKmTypeViewModel;
                            }
                        }
                    }

                    OnPropertyChanged(SelectedOslcKmSubTypePropertyName);
                }
            }
        }

        /// <summary>
        /// Starts true from the constructor and is only stored and announced here.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                _isEnabled = value;
                OnPropertyChanged(IsEnabledPropertyName);
            }
        }

        #endregion Presented Properties

        #region Validation

        /// <summary>
        /// Returns an empty string for every field name; no field of this model has a check.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            return string.Empty;
        }
        #endregion Validation
    }
}
