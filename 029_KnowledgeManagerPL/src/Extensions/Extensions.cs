using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.Engine;

namespace KnowledgeManager.PL.Extensions
{
    /// <summary>
    /// The check-box and collection helpers of the grids and trees in the form the screens call them: on the
    /// collection, the sender or the value they work on (DatagridWPFExtensions does the work).
    /// </summary>
    public static class Extensions
    {
        public static void CheckCollectionIsObservable<T>(this CakeIntegerDictionary<T> collection) where T : CAKEElement
        {
            DatagridWPFExtensions.CheckCollectionIsObservable(collection);
        }

        public static HashSet<T> GetSelectedCakeElementsForCheckBox<T>(this CakeIntegerDictionary<T> cakeElements) where T : CAKEElement
        {
            return DatagridWPFExtensions.GetSelectedCakeElementsForCheckBox(cakeElements);
        }

        public static void ClearPropertiesCheckboxInDataGrid<T>(this CakeIntegerDictionary<T> cakeElements) where T : CAKEElement
        {
            DatagridWPFExtensions.ClearPropertiesCheckboxInDataGrid(cakeElements);
        }

        public static void RecuperateCheckboxStatesDatagrid<T>(this HashSet<T> cakeElements) where T : CAKEElement
        {
            DatagridWPFExtensions.RecuperateCheckboxStatesDatagrid(cakeElements);
        }

        /// <summary>
        /// Checks the elements' boxes in a tree, as in a grid; the others keep their state.
        /// </summary>
        public static void RecuperateCheckboxStatesTreeView<T>(this HashSet<T> cakeElements, bool threeState) where T : CAKEElement
        {
            DatagridWPFExtensions.RecuperateCheckboxStatesDatagrid(cakeElements);
        }

        public static void CheckedMenuItem_Click<T>(this bool check, DataGrid datagrid) where T : CAKEElement
        {
            DatagridWPFExtensions.CheckedMenuItem_Click<T>(check, datagrid);
        }

        public static void GetCheckboxValue<T>(this object sender, DataGrid datagrid) where T : CAKEElement
        {
            DatagridWPFExtensions.GetCheckboxValue<T>(sender, datagrid);
        }

        public static TreeViewItem VisualUpwardSearch(this DependencyObject source)
        {
            return DatagridWPFExtensions.VisualUpwardSearch(source);
        }

        public static bool CanOpenElement_TakingIntoAccountLibrary(this CAKEElement cakeElement)
        {
            return DatagridWPFExtensions.CanOpenElement_TakingIntoAccountLibrary(cakeElement);
        }

        /// <summary>
        /// The check box of a tree item was clicked: the element the item shows takes the box's state (an
        /// undetermined box counts as unchecked). Senders that are not such a box change nothing.
        /// </summary>
        public static void ClickInTree_CheckBox<T>(this object sender) where T : CAKEElement
        {
            CheckBox checkBox = sender as CheckBox;
            T cakeElement = checkBox?.DataContext as T;
            if (cakeElement != null)
            {
                cakeElement.SelectedCakeElement = checkBox.IsChecked == true;
            }
        }

        /// <summary>
        /// True when the set and the other elements have none in common (no other elements: true).
        /// </summary>
        public static bool IsDisjoint<T>(this HashSet<T> set, IEnumerable<T> other)
        {
            return other == null || !set.Overlaps(other);
        }

        public static void CheckedClick_CheckBox<T>(this T cakeElement) where T : CAKEElement
        {
            if (cakeElement != null)
            {
                cakeElement.SelectedCakeElement = true;
            }
        }

        public static void UncheckedClick_CheckBox<T>(this T cakeElement) where T : CAKEElement
        {
            if (cakeElement != null)
            {
                cakeElement.SelectedCakeElement = false;
            }
        }

        /// <summary>
        /// Checks the element and every element below it in its tree.
        /// </summary>
        public static void CheckedTermAndChildrenCheckbox_Click<T>(this T cakeElement) where T : CAKEElement
        {
            if (cakeElement != null)
            {
                cakeElement.SelectedCakeElement = true;
                foreach (T child in TreeChildren(cakeElement))
                {
                    child.CheckedTermAndChildrenCheckbox_Click();
                }
            }
        }

        /// <summary>
        /// Checks the element and the elements right below it in its tree.
        /// </summary>
        public static void CheckTermAndFirstLevelChildren_Click<T>(this T cakeElement) where T : CAKEElement
        {
            if (cakeElement != null)
            {
                cakeElement.SelectedCakeElement = true;
                foreach (T child in TreeChildren(cakeElement))
                {
                    child.SelectedCakeElement = true;
                }
            }
        }

        /// <summary>
        /// The elements right below the element in its tree (a semantic item's child items, an element's sub types);
        /// none for others.
        /// </summary>
        private static IEnumerable<T> TreeChildren<T>(T cakeElement) where T : CAKEElement
        {
            CAKEElementWithSuperType elementWithSuperType = cakeElement as CAKEElementWithSuperType;
            if (elementWithSuperType != null)
            {
                return elementWithSuperType.SubTypes(false).Values.OfType<T>();
            }
            SemanticItem semanticItem = cakeElement as SemanticItem;
            return semanticItem != null ? semanticItem.SemanticChildren.OfType<T>() : Enumerable.Empty<T>();
        }
    }
}
