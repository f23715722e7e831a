using System;
using System.Windows;
using System.Windows.Controls;
using Cake.Engine;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// Interaction logic for OslcKmV1TypeSelectorUserControl.xaml
    /// </summary>
    public partial class OslcKmV1TypeSelectorUserControl : OslcKmTypeSelectorUserControl
    {
        #region public properties
        /// <summary>
        /// Gets or sets the selected OSLC-KM sub type
        /// </summary>
        public OslcKmSubType? SelectedOslcKmSubType { get; set; }

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the OslcKmV1TypeSelectorUserControl class
        /// </summary>
        public OslcKmV1TypeSelectorUserControl()
        {
            InitializeComponent();

            // The view model's command is wired here so type changes in the view reach this
            // control's SelectedOslcKmTypeChanged.
            ViewModel.SelectedOslcKmTypeChanged = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(obj => SelectedOslcKmTypeChanged(obj));
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Initializes object with selected configuration options
        /// </summary>
        /// <param name="oslcKmConfigurationOptions">selected configuration options</param>
        /// <returns>true if initialization succeeds</returns>
        public override bool Init(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions)
        {
            // A null options object makes initialization fail without touching the view model.
            bool result = (oslcKmConfigurationOptions != null);

            if (result)
            {
                OslcKmSource selectedOslcKmSource = oslcKmConfigurationOptions.SelectedOslcKmSource;

                //We do not support initializing V1 selector for V3 as types are not the same
                if (selectedOslcKmSource == OslcKmSource.V3)
                    result = false;
                else
                {
                    // A source other than V3 still needs a selected type; without one
                    // initialization fails and the view model keeps its previous state.
                    result = oslcKmConfigurationOptions.SelectedOslcKmType.HasValue;
                    if (result)
                    {
                        // Db-sourced configurations are shown but cannot be edited.
                        bool isReadOnly = oslcKmConfigurationOptions.SelectedOslcKmSource == OslcKmSource.Db;
                        result = Init_Internal(oslcKmConfigurationOptions.SelectedOslcKmType.Value, oslcKmConfigurationOptions.SelectedOslcKmSubType, isReadOnly);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Initializes object with selected OSLC-KM Type and SubType
        /// </summary>
        /// <param name="defaultOslcKmType"></param>
        /// <param name="defaultOslcKmSubType"></param>
        /// <param name="isReadOnly"></param>
        /// <returns>true if initialization succeeds</returns>
        private bool Init_Internal(OslcKmType defaultOslcKmType, OslcKmSubType? defaultOslcKmSubType, bool isReadOnly)
        {
            bool result = true;

            // When a sub type is given it alone is pushed and the type is not set here; the type
            // is set only when there is no sub type.
            if (defaultOslcKmSubType.HasValue)
            {
                ViewModel.SelectedOslcKmSubType = defaultOslcKmSubType;
            }
            else
            {
                ViewModel.SelectedOslcKmType = defaultOslcKmType;
            }

            ViewModel.IsEnabled = !isReadOnly;

            return result;
        }

        /// <summary>
        /// Updates configuration options with selected OSLC-KM Type and SubType
        /// </summary>
        /// <param name="oslcKmConfigurationOptions">option object to fill</param>
        public override void UpdateConfiguration(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions)
        {
            if (oslcKmConfigurationOptions != null)
            {
                // Writes the type in the form the parsers expect, combining the type with the
                // selected sub type; null options are ignored.
                oslcKmConfigurationOptions.SelectedOslcKmTypeV1 = ViewModel.SelectedOslcKmType.GetOslcKmTypeForParsers(ViewModel.SelectedOslcKmSubType);
            }
        }

        #endregion
    }
}
