using System;
using System.Globalization;
using System.Windows.Data;
using Cake.Engine;

namespace KnowledgeManager.PL.Converters
{
  /// <summary>
  /// Multi-binding that shows a role when one is available and otherwise the semantic item's name.
  /// </summary>
  public class SemanticItemAndRoleToStringConverter : IMultiValueConverter
  {
    #region Public Methods
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      string synonimToReturn = string.Empty;

      if (targetType == typeof (string)
          && values != null
          && values.Length > 0)
      {
        // en values[0] va un SemanticItem o un string de Role
        // en values[1] hay un role cuando values[0] = RelationshipType.
        // la asignacion seria:
        // Si values[1] es diferente de vacio, values[0], es el nombre del SemanticItem y values[1] el role elegido.
        // Si values[1] es vacio, entonces values[0] vendria a ser el role.

        // Logica adicional, determina si la cadena a mostrar corresponde a un role o el nombre de la relacion
        // Este en caso de No native
        string theRole = string.Empty;
        SemanticItem ssemitem = null;
        object theNextValue = null;

        // Recorro values para obtener lo valores en caso de que vengan por navegacion o directos
        theNextValue = values[0];

        // Either slot may hold the SemanticItem or the role string; when both slots hold the same
        // kind, the second slot overwrites the first.
        if (theNextValue is SemanticItem)
        {
          ssemitem = (SemanticItem)theNextValue;
        }
        else if (theNextValue is string)
        {
          theRole = (string)theNextValue;
        }

        if (values.Length > 1)
        {
          theNextValue = values[1];

          if (theNextValue is SemanticItem)
          {
            ssemitem = (SemanticItem)theNextValue;
          }
          else if (theNextValue is string)
          {
            theRole = (string)theNextValue;
          }
        }

        // The item name is the default text.
        synonimToReturn = ssemitem?.Name;

        if (string.IsNullOrWhiteSpace(theRole))
        {
          // With no explicit role, the item's RoleA is used instead.
          theRole = ssemitem?.RoleA;
        }

        // A non-blank role always wins over the name, e.g. item "X" with RoleA "Y" shows "Y".
        if (!(string.IsNullOrWhiteSpace(theRole)))
        {
          synonimToReturn = theRole;
        }
      }
      // Empty when targetType is not string or values is empty; null when neither slot yields a
      // name or role.
      return synonimToReturn;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
    #endregion
  }
}
