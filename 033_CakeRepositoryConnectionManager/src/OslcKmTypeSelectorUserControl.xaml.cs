using System;
using System.Windows.Controls;
using Cake.Engine;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// User control to select OSLC KM supported types and subtypes.
    /// </summary>
    public class OslcKmTypeSelectorUserControl : UserControl
    {

        /// <summary>
        /// Type of event involved when OSLC KM selected value changed in combobox
        /// </summary>
        /// <param name="oslcKmType">OSLC KM type</param>
        /// <param name="oslcKmSubType">OSLC KM subtype</param>
        public delegate void SelectedItemChangedEventHandler(OslcKmType? oslcKmType, OslcKmSubType? oslcKmSubType);

        /// <summary>
        /// User controls OSLC KM selected value changed event
        /// </summary>
        public event SelectedItemChangedEventHandler SelectedItemChanged;

        /// <summary>
        /// Methods which must be called when <see cref="OslcKmType"/> or <see cref="OslcKmSubType"/> values are changed in this UserControl.
        /// This method will raise the event <see cref="SelectedItemChanged"/>
        /// </summary>
        protected void SelectedOslcKmTypeChanged(object obj)
        {
            // The exact type is compared, so only a Tuple<OslcKmType?, OslcKmSubType?> raises the
            // event. A null or any other object is silently ignored.
            if (obj != null && obj.GetType() == typeof(Tuple<OslcKmType?, OslcKmSubType?>))
            {
                Tuple<OslcKmType?, OslcKmSubType?> t = (Tuple<OslcKmType?, OslcKmSubType?>)obj;

                // Either item may be null, for example when a type without a subtype is selected,
                // and handlers must accept that.
                SelectedItemChanged?.Invoke(t.Item1, t.Item2);
            }

        }

        /// <summary>
        /// Initialize controls with configuration given in parameter <paramref name="oslcKmConfigurationOptions"/>.
        /// </summary>
        /// <param name="oslcKmConfigurationOptions">OSLC KM configuration options to use to init the control</param>
        /// <returns>True if the control has been initialized, False elsewhere</returns>
        public virtual bool Init(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions)
        {
            // The base implementation ignores the options and reports success. Derived selectors
            // fill their lists here.
            return true;
        }

        /// <summary>
        /// Update the given configuration with modified parameters.
        /// </summary>
        public virtual void UpdateConfiguration(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions)
        {

        }

    }
}
