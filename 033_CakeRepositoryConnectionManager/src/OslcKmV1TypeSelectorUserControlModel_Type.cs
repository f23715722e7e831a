/*
 * Supplies one selectable entry of the version-one type picker. A base item holds the parent
 * picker model and a select command. The derived item adds a type, an optional subtype, a
 * selection flag, and the description and image paths shown for it. Select clears the parent's
 * current item, marks this one and hands it to the parent, whose setter announces the change and
 * runs the parent's command. The name and the shown image are computed on read, so the setters
 * they depend on raise notices for them too.
 */
using System;
using Privara.Windows.MVVM.ViewModels;
using Cake.Engine;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// Shared base for picker entries: a parent link and a select command, each raising its change
    /// notice when set.
    /// </summary>
    public class OslcKmV1TypeSelectorUserControlModel_BaseItem : ViewModelBase
    {
        #region Properties
        
        private OslcKmV1TypeSelectorUserControlModel _parentViewModel;
        private const string ParentViewModelPropertyName = "ParentViewModel";

        private Privara.Windows.MVVM.Commands.DelegateCommand<object> _selectCommand;
        private const string SelectCommandPropertyName = "SelectCommand";
        
        #endregion Properties

        #region Presented Properties

        public OslcKmV1TypeSelectorUserControlModel ParentViewModel
        {
            get
            {
                return _parentViewModel;
            }
            set
            {
                _parentViewModel = value;
                OnPropertyChanged(ParentViewModelPropertyName);
            }
        }

        public Privara.Windows.MVVM.Commands.DelegateCommand<object> SelectCommand
        {
            get
            {
                return _selectCommand;
            }
            set
            {
                _selectCommand = value;
                OnPropertyChanged(SelectCommandPropertyName);
            }
        }

        #endregion Presented Properties
    }

    public class OslcKmV1TypeSelectorUserControlModel_Type : OslcKmV1TypeSelectorUserControlModel_BaseItem
    {
        #region Properties
        
        private bool _isSelected;
        private const string IsSelectedPropertyName = "IsSelected";

        private OslcKmType _oslcKmType;
        private const string OslcKmTypePropertyName = "OslcKmType";

        /// <summary>
        /// Only Peripheral entries carry a value here; the picker builds every other type with
        /// null.
        /// </summary>
        private OslcKmSubType? _oslcKmSubType;
        private const string OslcKmSubTypePropertyName = "OslcKmSubType";

        private const string OslcKmTypeNamePropertyName = "OslcKmTypeName";

        private object _oslcKmTypeDescription;
        private const string OslcKmTypeDescriptionPropertyName = "OslcKmTypeDescription";

        private const string OslcKmTypeImageSourcePropertyName = "OslcKmTypeImageSource";

        private string _OslcKmTypeRegularImageSource;
        private const string OslcKmTypeRegularImageSourcePropertyName = "OslcKmTypeRegularImageSource";

        private string _oslcKmTypeNeutralImageSource;
        private const string OslcKmTypeNeutralImageSourcePropertyName = "OslcKmTypeNeutralImageSource";

        #endregion Properties

        #region Object Creation

        public OslcKmV1TypeSelectorUserControlModel_Type(OslcKmType oslcKmType, OslcKmSubType? oslcKmSubType, OslcKmV1TypeSelectorUserControlModel parentViewModel)
        {
            OslcKmType = oslcKmType;
            OslcKmSubType = oslcKmSubType;

            // Non-Peripheral types supply their own description and images. Peripheral uses its
            // subtype, and a Peripheral with no subtype falls back to Unknown. These values are
            // set once here and are not recomputed if OslcKmType or OslcKmSubType change later.
            if (oslcKmType != Cake.Engine.OslcKmType.Peripheral)
            {
                OslcKmTypeDescription = oslcKmType.GetDescription();
                OslcKmTypeRegularImageSource = oslcKmType.GetImagePath();
                OslcKmTypeNeutralImageSource = oslcKmType.GetNeutralImagePath();
            }
            else if (oslcKmSubType.HasValue)
            {
                OslcKmTypeDescription = oslcKmSubType.Value.GetDescription();
                OslcKmTypeRegularImageSource = oslcKmSubType.Value.GetImagePath();
                OslcKmTypeNeutralImageSource = oslcKmSubType.Value.GetNeutralImagePath();
            }
            else
            {
                OslcKmTypeDescription = Cake.Engine.OslcKmSubType.Unknown.GetDescription();
                OslcKmTypeRegularImageSource = Cake.Engine.OslcKmSubType.Unknown.GetImagePath();
                OslcKmTypeNeutralImageSource = Cake.Engine.OslcKmSubType.Unknown.GetNeutralImagePath();
            }

            IsSelected = false;
            ParentViewModel = parentViewModel;
            // The command argument is ignored; running the command is the same as calling Select.
            SelectCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) =>
                                                                                   {
                                                                                       Select();
                                                                                   });
            
        }
        #endregion Object Creations

        #region Presented Properties

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                OnPropertyChanged(IsSelectedPropertyName);
                // OslcKmTypeImageSource depends on this flag, so its notice is raised as well,
                // letting bindings swap the image.
                OnPropertyChanged(OslcKmTypeImageSourcePropertyName);
            }
        }

        public OslcKmType OslcKmType
        {
            get
            {
                return _oslcKmType;
            }
            set
            {
                _oslcKmType = value;
                OnPropertyChanged(OslcKmTypePropertyName);
                // OslcKmTypeName is derived from both type and subtype, so this setter and the
                // subtype setter both announce it.
                OnPropertyChanged(OslcKmTypeNamePropertyName);
            }
        }

        public OslcKmSubType? OslcKmSubType
        {
            get
            {
                return _oslcKmSubType;
            }
            set
            {
                _oslcKmSubType = value;
                OnPropertyChanged(OslcKmSubTypePropertyName);
                OnPropertyChanged(OslcKmTypeNamePropertyName);
            }
        }

        public string OslcKmTypeName
        {
            get
            {
                // Starts from the type's friendly name and, for Peripheral, swaps in the
                // subtype's. For example, Peripheral with Input yields Input's friendly name, and
                // Peripheral with null yields Unknown's.
                string retString = _oslcKmType.GetFriendlyName();

                if (_oslcKmType == Cake.Engine.OslcKmType.Peripheral)
                {
                    if (_oslcKmSubType.HasValue)
                    {
                        retString = OslcKmSubType.Value.GetFriendlyName();
                    }
                    else
                    {
                        retString = Cake.Engine.OslcKmSubType.Unknown.GetFriendlyName();
                    }
                }
                
                return retString;
            }
        }
        
        public object OslcKmTypeDescription
        {
            get
            {
                return _oslcKmTypeDescription;
            }
            set
            {
                _oslcKmTypeDescription = value;
                OnPropertyChanged(OslcKmTypeDescriptionPropertyName);
            }
        }

        public object OslcKmTypeImageSource
        {
            get
            {
                string retString;

                // Selected entries show the neutral image and all others the regular one. Whatever
                // path was stored, null included, is returned as it is.
                if (IsSelected)
                {
                    retString = OslcKmTypeNeutralImageSource;
                }
                else
                {
                    retString = OslcKmTypeRegularImageSource;
                }
                return retString;
            }
        }

        public string OslcKmTypeRegularImageSource
        {
            get
            {
                return _OslcKmTypeRegularImageSource;
            }
            set
            {
                _OslcKmTypeRegularImageSource = value;
                OnPropertyChanged(OslcKmTypeRegularImageSourcePropertyName);
            }
        }

        public string OslcKmTypeNeutralImageSource
        {
            get
            {
                return _oslcKmTypeNeutralImageSource;
            }
            set
            {
                _oslcKmTypeNeutralImageSource = value;
                OnPropertyChanged(OslcKmTypeNeutralImageSourcePropertyName);
            }
        }

        #endregion Presented Properties

        #region Helper Methods

        /// <summary>
        /// Needs ParentViewModel, which the constructor sets. The old item has to be cleared here
        /// because the parent setter does not unset the previous selection. If this entry is
        /// already the selection, it is cleared, marked again, and the parent still runs its change
        /// command.
        /// </summary>
        public void Select()
        {
            if (ParentViewModel.SelectedOslcKmV1TypeSelectorUserControlModel_Type != null)
            {
                ParentViewModel.SelectedOslcKmV1TypeSelectorUserControlModel_Type.IsSelected = false;
            }

            IsSelected = true;
            ParentViewModel.SelectedOslcKmV1TypeSelectorUserControlModel_Type = this;
        }

        #endregion Helper Methods
    }
}
