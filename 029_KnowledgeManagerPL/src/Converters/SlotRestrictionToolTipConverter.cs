using Cake.DomainReuser.BLL;
using Cake.Engine.Enums;
using Cake.Utilities.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace KnowledgeManager.PL.Converters
{
  /// <summary>
  /// Converter for to convert a value in string that represents its
  /// corresponding tooltip.
  /// </summary>
  internal class SlotRestrictionToolTipConverter : IValueConverter
  {
    #region Constants

    /// <summary>
    /// The slot restriction setup metaProperty information table string
    /// </summary>
    private const string SlotRestrictionSetup_MetapropertyInfo_TABLE_STRING = "SlotRestrictionSetup_MetapropertyInfo_AS_TABLE";

    /// <summary>
    /// The slot restriction setup metaProperty information simple string
    /// </summary>
    private const string SlotRestrictionSetup_MetapropertyInfo_SIMPLE_STRING = "SlotRestrictionSetup_MetapropertyInfo_AS_SIMPLE";

    #endregion

    #region Public Methods

    /// <summary>
    /// Converters the specified value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      List<SlotRestrictionSetup_MetapropertyInfo> metainfoList;
      String theString = String.Empty;
      //Codification to decide for the string ... and the parameter ... parameter are two things:
      // Case 1: There is a token type element
      // Case 2: There is a token class
      // The other cases are not considered ATM     
      if (value != null)
      {
        //case general list of meta info
        metainfoList = value as List<SlotRestrictionSetup_MetapropertyInfo>;
        // The null-conditional makes a non-list value, a null list and an empty list all take the
        // else branch.
        if (metainfoList?.Count > 0)
        {
          //Case of token classes
          if(metainfoList[0].ComplexType == MetadataType.TokenClass)
          {
            // theString is a resource key name handed to TooltipConverter as its parameter, not
            // text shown to the user.
            theString = $"{SlotRestrictionSetup_MetapropertyInfo_TABLE_STRING}";
          }
          else
          {
            theString = $"{SlotRestrictionSetup_MetapropertyInfo_TABLE_STRING}";
          }
        }
        else
        {
          //There is no meta info ... it is only a Token class / Token element e.g.
          theString = $"{SlotRestrictionSetup_MetapropertyInfo_TABLE_STRING}";
        }
      }
      // For a null value the parameter stays an empty string; TooltipConverter receives the
      // original value either way.
      return new TooltipConverter().Convert(value, null, theString, null);
    }

    /// <summary>
    /// Converts the back.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    /// <exception cref="System.NotImplementedException"></exception>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // One-way converter; only Convert is meant to be used.
      throw new NotImplementedException();
    }

    #endregion
  }
}
