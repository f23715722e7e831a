/*
 * Lets the user move column names between an available list and a to-load list, both held as
 * string collections on ViewModel. Init fills both collections and wires the add and remove
 * commands to the private move methods, so it must run before those commands or
 * SelectedAdditionalColumnsToLoad are used. Each command reads the highlighted rows of one grid
 * and moves those strings into the other collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.Utilities;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using Privara.Windows.MVVM.Commands;

namespace Garravik.RmsConnectionManager
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class AdditionalColumnsUserControl : UserControl
    {
        public HashSet<string> SelectedAdditionalColumnsToLoad
        {
            get
            {
                // Returns a copy, so duplicate names collapse and edits to the returned set do not
                // reach the view model; if the collection is still null because Init has not run,
                // the HashSet constructor throws.
                return new HashSet<string>(ViewModel.SelectedAdditionalColumnsToLoad);
            }
        }

        public AdditionalColumnsUserControl()
        {
            InitializeComponent();
            // Context menus sit outside the control's visual tree and get no name scope of their
            // own, so sharing this control's scope lets named elements referenced inside the menus
            // resolve.
            NameScope.SetNameScope(availableColumnsContextMenu, NameScope.GetNameScope(this));
            NameScope.SetNameScope(selectedColumnsContextMenu, NameScope.GetNameScope(this));
        }

        private IEnumerable<string> AvailableColumns_CurrentItems
        {
            get
            {
                return availableColumnsGrid.GetSelectedItemsIncludingCurrenItem<string>();
            }
        }

        private IEnumerable<string> SelectedColumnsToLoad_CurrentItems
        {
            get
            {
                return selectedColumnsGrid.GetSelectedItemsIncludingCurrenItem<string>();
            }
        }

        /// <summary>
        /// Always returns true. Null or empty input gives an empty collection. Calling it again
        /// replaces both collections and both commands, which discards earlier moves. The commands
        /// ignore their parameter.
        /// </summary>
        public bool Init(IEnumerable<string> additionalColumnsAvailableToBeLoaded, IEnumerable<string> selectedAdditionalColumnsToLoad)
        {
            bool returnValue = true;

            if ((additionalColumnsAvailableToBeLoaded != null) && (additionalColumnsAvailableToBeLoaded.Count() > 0))
            {
                ViewModel.AdditionalColumnsAvailableToBeLoaded = new ObservableCollection<string>(additionalColumnsAvailableToBeLoaded);
            }
            else
            {
                ViewModel.AdditionalColumnsAvailableToBeLoaded = new ObservableCollection<string>();
            }
            if ((selectedAdditionalColumnsToLoad != null) && (selectedAdditionalColumnsToLoad.Count() > 0))
            {
                ViewModel.SelectedAdditionalColumnsToLoad = new ObservableCollection<string>(selectedAdditionalColumnsToLoad);
            }
            else
            {
                ViewModel.SelectedAdditionalColumnsToLoad = new ObservableCollection<string>();
            }

            ViewModel.AddToAttributesToLoadCommand = new DelegateCommand<object>((object o) =>
            {
                AddToAttributesToLoad();
            });
            ViewModel.RemoveFromAttributesToLoadCommand = new DelegateCommand<object>((object o) =>
            {
                RemoveFromAttributesToLoad();
            });

            return returnValue;
        }

        private void AddToAttributesToLoad()
        {
            // The selection is copied to a list first because the loop removes those items from
            // the collection the grid shows. For example, with available [A, B, C] and B
            // highlighted, B is removed from available and appended to the end of the to-load
            // list.
            List<string> selectedAdditionalColumnsGridItems = AvailableColumns_CurrentItems.ToList();
            if (selectedAdditionalColumnsGridItems?.Count > 0)
            {
                foreach (var selectedAdditionalColumnsGridItem in selectedAdditionalColumnsGridItems)
                {
                    ViewModel.AdditionalColumnsAvailableToBeLoaded.Remove(selectedAdditionalColumnsGridItem);
                    ViewModel.SelectedAdditionalColumnsToLoad.Add(selectedAdditionalColumnsGridItem);
                }
            }
        }

        private void RemoveFromAttributesToLoad()
        {
            // Works like AddToAttributesToLoad in the other direction, and the name goes to the
            // end of the available list, not back to its old position.
            List<string> selectedAdditionalColumnsGridItems = SelectedColumnsToLoad_CurrentItems.ToList();
            if (selectedAdditionalColumnsGridItems?.Count > 0)
            {
                foreach (var selectedAdditionalColumnsGridItem in selectedAdditionalColumnsGridItems)
                {
                    ViewModel.SelectedAdditionalColumnsToLoad.Remove(selectedAdditionalColumnsGridItem);
                    ViewModel.AdditionalColumnsAvailableToBeLoaded.Add(selectedAdditionalColumnsGridItem);
                }
            }
        }
    }
}
