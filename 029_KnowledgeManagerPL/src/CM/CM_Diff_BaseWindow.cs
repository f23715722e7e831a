using Cake.Engine;
using Cake.SpecialSentenceManager.UI;
using Cake.Utilities.Utilities;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace KnowledgeManager.PL.CM
{
  /// <summary>
  /// Class for comparing purposes
  /// </summary>
  /// <seealso cref="System.Windows.Window" />
  public class CM_Diff_BaseWindow : Window
  {
    #region Fields

    /// <summary>
    /// The added elements
    /// </summary>
    protected static HashSet<CMElement> _addedElements;

    /// <summary>
    /// The removed elements
    /// </summary>
    protected static HashSet<CMElement> _removedElements;

    /// <summary>
    /// The modified elements as dictionary
    /// </summary>
    protected static Dictionary<int, ModifiedCMElement> _modifiedElementsAsDictionary;

    /// <summary>
    /// The modified comparing items as dictionary
    /// </summary>
    protected static Dictionary<int, CMElement> _modifiedComparingItemsAsDictionary;

    /// <summary>
    /// The added special sentences
    /// </summary>
    protected static HashSet<string> _addedSpecialSentences;

    /// <summary>
    /// The removed special sentences
    /// </summary>
    protected static HashSet<string> _removedSpecialSentences;

    /// <summary>
    /// The modified special sentences
    /// </summary>
    protected static HashSet<string> _modifiedSpecialSentences;

    #endregion    

    #region Public Methods
    /// <summary>
    /// On row loading... paint rows according to the following criteria:
    /// - If a cake element is NEW in the KM then paint green
    /// - If the cake element is MODIFIED then paint yellow
    /// - if the cake element is DELETED in the KM then paint red
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="DataGridRowEventArgs"/> instance containing the event data.</param>
    public static void WPFDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
    {
      // All diff sets are static, so every window derived from this class shares one comparison
      // state.
      if (e.Row.Item != null)
      {
        //Prepare colours according with the behaviors included
        //If this is a CakeElement insert background
        if (e.Row.Item is CAKEElement)
        {
          // Knowledge-base elements are coloured by identity in the added and removed sets and by
          // InternalCode in the modified dictionaries.
          var cake = e.Row.Item as CAKEElement;
          if (cake != null)
            e.Row.Background = GetBackgroundColorForCakeElement(cake);
        }
        //If this is a SpecialSentence insert background
        else if (e.Row.Item is System.Data.DataRowView &&
                  ((System.Data.DataRowView)e.Row.Item).Row is SpecialSentencesGUIDataSet.SpecialSentenceTypeRow)
        {
          // Special sentences are matched by Name only, so two rows with the same name get the
          // same colour.
          var special = ((System.Data.DataRowView)e.Row.Item).Row as SpecialSentencesGUIDataSet.SpecialSentenceTypeRow;
          if (special != null)
            e.Row.Background = GetBackgroundColorForSpecialSentence(special);
        }
      }
    }

    /// <summary>
    /// Marks as modified.
    /// </summary>
    /// <param name="cakeElement">The cake element.</param>
    /// <returns><c>true</c> if changed and <c>false</c> if not</returns>
    private static bool MarkAsModified(CAKEElement cakeElement)
    {
      // Any exception during the lookup is swallowed and the element is treated as unchanged.
      var result = false;
      try
      {
        //If the element is from this Knowledge Manager and it was modified
        //or the element belongs to the comparison KM and comparison modification found then ...
        result = (cakeElement.Engine != null && cakeElement.Engine.IsConnectedInKM && _modifiedElementsAsDictionary != null && _modifiedElementsAsDictionary.ContainsKey(cakeElement.InternalCode))
                  || (cakeElement.Engine != null && !cakeElement.Engine.IsConnectedInKM && _modifiedComparingItemsAsDictionary != null && _modifiedComparingItemsAsDictionary.ContainsKey(cakeElement.InternalCode));
      }
      catch (Exception)
      {
        // just catch.
      }
      return result;
    }

    /// <summary>
    /// Gets the color of the background for cake element.
    /// </summary>
    /// <param name="cakeElement">The cake element.</param>
    /// <returns>SolidColorBrush.</returns>
    protected static SolidColorBrush GetBackgroundColorForCakeElement(CAKEElement cakeElement)
    {
      // Precedence is added, then modified, then removed, then loaded; an element in several sets
      // takes the first colour that applies.
      var result = Brushes.Transparent;
      if (cakeElement != null)
      {
        //In case the element is NEW
        if (_addedElements != null && _addedElements.Contains(cakeElement))
        {
          result = StateToColorConverter.NewCakeElementColor;
        }
        //In case it was MODIFIED (test both cases)
        else if (MarkAsModified(cakeElement))
        {
          result = StateToColorConverter.UpdatedCakeElementColor;
        }
        //In case the element is DELETED
        else if (_removedElements != null && _removedElements.Contains(cakeElement))
        {
          result = StateToColorConverter.DeletedCakeElementColor;
        }
        //In any other case return HIGH GRAY
        else
        {
          // Transparent remains only for a null element; every other element gets at least the
          // loaded colour.
          result = StateToColorConverter.DbLoadedCakeElementColor;
        }
      }
      return result;
    }

    /// <summary>
    /// Gets the color of the background for special sentence.
    /// </summary>
    /// <param name="specialSentence">The special sentence.</param>
    /// <returns>SolidColorBrush.</returns>
    private static SolidColorBrush GetBackgroundColorForSpecialSentence(SpecialSentencesGUIDataSet.SpecialSentenceTypeRow specialSentence)
    {
      // A null, missing or blank name leaves the row transparent.
      var result = Brushes.Transparent;
      if (specialSentence != null
          && !specialSentence.IsNameNull()
          && !string.IsNullOrWhiteSpace(specialSentence.Name))
      {
        //In case the element is NEW
        if (_addedSpecialSentences != null && _addedSpecialSentences.Contains(specialSentence.Name))
        {
          // Same precedence as knowledge-base elements: added, modified, removed, then loaded.
          result = StateToColorConverter.NewCakeElementColor;
        }
        //In case it was MODIFIED
        else if (_modifiedSpecialSentences != null && _modifiedSpecialSentences.Contains(specialSentence.Name))
        {
          result = StateToColorConverter.UpdatedCakeElementColor;
        }
        //In case the element is DELETED
        else if (_removedSpecialSentences != null && _removedSpecialSentences.Contains(specialSentence.Name))
        {
          result = StateToColorConverter.DeletedCakeElementColor;
        }
        //In any other case return HIGH GRAY
        else
        {
          result = StateToColorConverter.DbLoadedCakeElementColor;
        }
      }
      return result;
    }

    #endregion
  }
}
