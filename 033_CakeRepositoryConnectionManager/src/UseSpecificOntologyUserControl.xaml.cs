/*
 * Code-behind for a control where the user chooses whether to use a non-active connection server
 * and which quality database to use; the values live in its view model. Init must run first: it
 * stores a selection callback, copies the initial values and wires the view model's two commands
 * to the private handlers. Choosing a database through the callback, or unchecking the option,
 * updates the view model. SelectedQualityDatabaseChanged is raised when the selected id actually
 * changes or is cleared, and callers then read the output properties.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.VisualBasic.CompilerServices;
using Cake.Engine;

namespace Cake.RepositoryConnectionManager
{
    public partial class UseSpecificOntologyUserControl
    {

        #region Event Declaration: SelectedQualityDatabaseChanged

        public delegate void SelectedQualityDatabaseChangedEventHandler();

        private event SelectedQualityDatabaseChangedEventHandler SelectedQualityDatabaseChangedEvent;

        public event SelectedQualityDatabaseChangedEventHandler SelectedQualityDatabaseChanged
        {
            // Lock-free subscription. The code reads the current delegate, builds a combined one,
            // and publishes it with CompareExchange only if the field still holds what was read.
            // If another thread changed the field in between, the loop retries with the newer
            // value, so no subscription is lost.
            add
            {
                var oldHandler = SelectedQualityDatabaseChangedEvent;
                SelectedQualityDatabaseChangedEventHandler comparand;
                do
                {
                    comparand = oldHandler;
                    SelectedQualityDatabaseChangedEventHandler newHandler =
                        (SelectedQualityDatabaseChangedEventHandler)Delegate.Combine(comparand, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref SelectedQualityDatabaseChangedEvent, newHandler, comparand);
                }
                while ((object)oldHandler != (object)comparand);
            }

            // Same retry loop for unsubscribing. Removing a handler that was never added leaves
            // the list as it was.
            remove
            {
                var oldHandler = SelectedQualityDatabaseChangedEvent;
                SelectedQualityDatabaseChangedEventHandler comparand;
                do
                {
                    comparand = oldHandler;
                    SelectedQualityDatabaseChangedEventHandler newHandler =
                        (SelectedQualityDatabaseChangedEventHandler)Delegate.Remove(comparand, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref SelectedQualityDatabaseChangedEvent, newHandler, comparand);
                }
                while ((object)oldHandler != (object)comparand);
            }
        }

        #endregion

        #region output properties

        /// <summary>
        /// These output properties read the view model live, so they reflect the latest selection,
        /// not the Init values.
        /// </summary>
        public bool UseNonActiveConnectionServer
        {
            get
            {
                return ViewModel.UseNonActiveConnectionServer;
            }
        }

        public string SelectedQualityDatabaseName
        {
            get
            {
                return ViewModel.SelectedQualityDatabaseName;
            }
        }

        public int? SelectedQualityDatabaseId
        {
            get
            {
                return ViewModel.SelectedQualityDatabaseId;
            }
        }

        #endregion

        #region Input initialization 

        private Func<bool, Tuple<int?, string, bool>> selectionFunction;

        public UseSpecificOntologyUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes control
        /// </summary>
        /// <param name="useNonActiveConnectionServer"></param>
        /// <param name="selectedQualityDatabaseName"></param>
        /// <param name="selectedQualityDatabaseId"></param>
        /// <param name="selectionFunction">function used to select another quality database</param>
        public bool Init(bool useNonActiveConnectionServer, string selectedQualityDatabaseName, int selectedQualityDatabaseId, Func<bool, Tuple<int?, string, bool>> selectionFunction)
        {
            bool result = true;

            this.selectionFunction = selectionFunction;

            ViewModel.UseNonActiveConnectionServer = useNonActiveConnectionServer;
            ViewModel.SelectedQualityDatabaseName = selectedQualityDatabaseName;
            ViewModel.SelectedQualityDatabaseId = selectedQualityDatabaseId;
            ViewModel.UseNonActiveConnectionChangedCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<bool>(isCancel => UseNonActiveConnectionChanged(isCancel));
            ViewModel.SelectQualityDataBaseCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<bool>(isCancel => SelectQualityDataBase(isCancel));

            return result;
        }

        #endregion

        #region Action methods

        /// <summary>
        /// Lets user select another quality database through the selection function
        /// </summary>
        private void SelectQualityDataBase(bool isCancel)
        {
            try
            {
                if (selectionFunction != null)
                {
                    Tuple<int?, string, bool> result = selectionFunction(isCancel);

                    // A null result, or one whose Item3 is true, leaves the selection untouched.
                    if (result != null && result.Item3==false)
                    {
                        // Null ids become -1 for the comparison. Old null and new 5 differ, so the
                        // selection updates; old null and new null are equal, so nothing happens.
                        // A real id of -1 compares equal to no id.
                        int newSelectedRepositoryConnectionId = result.Item1.GetValueOrDefault(-1);
                        int oldSelectedRepositoryConnectionId = ViewModel.SelectedQualityDatabaseId.GetValueOrDefault(-1);
                        if (oldSelectedRepositoryConnectionId != newSelectedRepositoryConnectionId)
                        {
                            // The id goes before the name. A null Item1 makes the id setter clear
                            // the name, and the next line then sets the name to Item2, so the name
                            // always ends up as Item2.
                            ViewModel.SelectedQualityDatabaseId = result.Item1;
                            ViewModel.SelectedQualityDatabaseName = result.Item2;
                            if (SelectedQualityDatabaseChangedEvent != null)
                                SelectedQualityDatabaseChangedEvent();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the callback or from an event handler is stored in the Visual
                // Basic Err state, logged through GenericLog, then cleared, so it never reaches
                // the command's caller.
                ProjectData.SetProjectError(ex);
                GenericLog.GetInstance().WriteException(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void UseNonActiveConnectionChanged(bool isChecked)
        {
            // Only unchecking does anything: the id is cleared, which also clears the name in the
            // view model, and listeners are told. Checking waits for an explicit database choice.
            if (!isChecked)
            {
                ViewModel.SelectedQualityDatabaseId = null;
                if (SelectedQualityDatabaseChangedEvent != null)
                    SelectedQualityDatabaseChangedEvent();
            }
        }

        #endregion
    }
}
