/*
 * Builds a tooltip for a list of slot-restriction metaproperty infos by delegating to the
 * Cake.Utilities TooltipConverter. It forwards the value unchanged and passes a key string as the
 * converter parameter. Conversion back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Data;

using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using Cake.Utilities.Utilities;

using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser.Converters
{
    /// <summary>
    /// Converter to convert a Slot Restriction to its Metaproperties as a tooltip
    /// </summary>
    class SlotRestrictionToolTipConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Key strings handed to TooltipConverter as its parameter. Only the table key is selected
        /// by Convert below.
        /// </summary>
        const string SlotRestrictionSetup_MetapropertyInfo_TABLE_STRING = "SlotRestrictionSetup_MetapropertyInfo_AS_TABLE";
        const string SlotRestrictionSetup_MetapropertyInfo_SIMPLE_STRING = "SlotRestrictionSetup_MetapropertyInfo_AS_SIMPLE";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            List<SlotRestrictionSetup_MetapropertyInfo> visibleMetaproperties;
            string result = string.Empty;

            if (value != null)
            {
                visibleMetaproperties = value as List<SlotRestrictionSetup_MetapropertyInfo>;
                if (visibleMetaproperties != null && visibleMetaproperties.Count > 0)
                {
                    // Every branch here picks the table key, whether the value is a non-empty
                    // list, an empty list or not a list at all. Only a null value leaves the
                    // parameter as an empty string.
                    if (visibleMetaproperties[0].ComplexType == MetadataType.MT_NONE)
                        result = SlotRestrictionSetup_MetapropertyInfo_TABLE_STRING;
                    else
                        result = SlotRestrictionSetup_MetapropertyInfo_TABLE_STRING;
                }
                else
                {
                    result = SlotRestrictionSetup_MetapropertyInfo_TABLE_STRING;
                }
            }

            // A new TooltipConverter is created on each call, and the target type and culture are
            // passed to it as null.
            Cake.Utilities.Utilities.TooltipConverter converter = new Cake.Utilities.Utilities.TooltipConverter();
            return converter.Convert(value, null, result, null);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
