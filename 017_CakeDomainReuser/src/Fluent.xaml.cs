/*
 * Drives the main ribbon window: it loads the data store views at startup, reacts to ribbon tab
 * changes and opens the tool windows behind individual ribbon buttons. LoadWindow creates nine
 * dictionaries that the rest of the file shares: six map a toggle button, split button or menu
 * item to the WinForms or WPF user control created for it, and three map each tab to the item last
 * chosen in it. When a tab is selected, SelectedTabChanged reads that tab's remembered items, or
 * picks a fallback, and replays a click so the tab shows its view again. The firstClick flag set
 * by LoadWindow makes the next tab-change notification a no-op, unless a transformation tab flag
 * was set. Most button actions come in pairs: a routed-event handler that forwards to a
 * parameterless overload, so the same action can also be started from code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using Fluent;
using KnowledgeManager.PL.Thesaurus;
using System.Windows.Media.Animation;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using ListBox = System.Windows.Controls.ListBox;
using ToggleButton = Fluent.ToggleButton;
using SplitButton = Fluent.SplitButton;
using MenuItem = Fluent.MenuItem;
using System.ComponentModel.Design;
using System.Windows.Controls.Primitives;

namespace Cake.DomainReuser
{
    /// <summary>
    /// Interaction logic for Fluent.xaml
    /// </summary>
    public partial class FluentRibbonKnowledgeMANAGERMenu : Fluent.RibbonWindow
    {

        /// <summary>
        /// Puts the window in Idle mode. 
        /// I.e. sets status to "Ready"
        /// </summary>

        public void SetIdle()
        {
            SetStatus(Cake.DomainReuser.Properties.Resources.Status_Ready);
        }

        /// <summary>
        /// Returns the WinForms control stored for a toggle button only when its runtime type is
        /// exactly T; a control of a subclass of T, or no entry at all, yields default(T), which is
        /// null for these class types. A null button makes the dictionary lookup throw
        /// ArgumentNullException.
        /// </summary>
        private T GetUserControlFromStack<T>(ToggleButton button) where T : System.Windows.Forms.UserControl
        {
            T retVal = default(T);
            System.Windows.Forms.UserControl usercontrolFound = null;
            if (stackUserControl.TryGetValue(button, out usercontrolFound) && usercontrolFound.GetType() == typeof(T))
            {
                retVal = (T)usercontrolFound;
            }
            return retVal;
        }

        /// <summary>
        /// Same exact-type lookup, but against the WPF map for toggle buttons; the WinForms and WPF
        /// maps are separate, so one button can hold one control of each kind at the same time.
        /// </summary>
        private T GetWpfUserControlFromStack<T>(ToggleButton button) where T : System.Windows.Controls.UserControl
        {
            T retVal = default(T);
            System.Windows.Controls.UserControl usercontrolFound = null;
            if (stackWpfUserControl.TryGetValue(button, out usercontrolFound) && usercontrolFound.GetType() == typeof(T))
            {
                retVal = (T)usercontrolFound;
            }
            return retVal;
        }

        /// <summary>
        /// Split-button counterpart of the WinForms lookup, reading its own map, so entries never
        /// mix with those of toggle buttons.
        /// </summary>
        private T GetUserControlFromStack<T>(SplitButton button) where T : System.Windows.Forms.UserControl
        {
            T retVal = default(T);
            System.Windows.Forms.UserControl usercontrolFound = null;
            if (stackUserControlInSplitButton.TryGetValue(button, out usercontrolFound) && usercontrolFound.GetType() == typeof(T))
            {
                retVal = (T)usercontrolFound;
            }
            return retVal;
        }

        /// <summary>
        /// Split-button counterpart of the WPF lookup; a type mismatch returns null just like a
        /// missing entry.
        /// </summary>
        private T GetWpfUserControlFromStack<T>(SplitButton button) where T : System.Windows.Controls.UserControl
        {
            T retVal = default(T);
            System.Windows.Controls.UserControl usercontrolFound = null;
            if (stackWpfUserControlInSplitButton.TryGetValue(button, out usercontrolFound) && usercontrolFound.GetType() == typeof(T))
            {
                retVal = (T)usercontrolFound;
            }
            return retVal;
        }

        /// <summary>
        /// Menu-item counterpart of the WinForms lookup, keyed by the menu item instance.
        /// </summary>
        private T GetUserControlFromStack<T>(MenuItem menuItem) where T : System.Windows.Forms.UserControl
        {
            T retVal = default(T);
            System.Windows.Forms.UserControl usercontrolFound = null;
            if (stackUserControlInMenuItemButton.TryGetValue(menuItem, out usercontrolFound) && usercontrolFound.GetType() == typeof(T))
            {
                retVal = (T)usercontrolFound;
            }
            return retVal;
        }

        /// <summary>
        /// Menu-item counterpart of the WPF lookup, keyed by the menu item instance.
        /// </summary>
        private T GetWpfUserControlFromStack<T>(MenuItem menuItem) where T : System.Windows.Controls.UserControl
        {
            T retVal = default(T);
            System.Windows.Controls.UserControl usercontrolFound = null;
            if (stackWpfUserControlInMenuItemButton.TryGetValue(menuItem, out usercontrolFound) && usercontrolFound.GetType() == typeof(T))
            {
                retVal = (T)usercontrolFound;
            }
            return retVal;
        }

        /// <summary>
        /// Stores or replaces the control for a button. Removing an existing key first keeps
        /// Dictionary.Add from throwing ArgumentException on a duplicate key, so the latest control
        /// wins: adding control A and then control B for the same button leaves only B.
        /// </summary>
        private void AddUserControlToStack(ToggleButton button, System.Windows.Forms.UserControl usercontrol)
        {
            if (stackUserControl.ContainsKey(button))
            {
                stackUserControl.Remove(button);
            }

            stackUserControl.Add(button, usercontrol);
        }

        /// <summary>
        /// Overload chosen by the WPF parameter type; it fills the WPF toggle-button map with the
        /// same replace-then-add rule.
        /// </summary>
        private void AddUserControlToStack(ToggleButton button, System.Windows.Controls.UserControl usercontrol)
        {
            if (stackWpfUserControl.ContainsKey(button))
            {
                stackWpfUserControl.Remove(button);
            }

            stackWpfUserControl.Add(button, usercontrol);
        }

        /// <summary>
        /// Same replace-then-add rule for WinForms controls owned by split buttons.
        /// </summary>
        private void AddUserControlToStack(SplitButton button, System.Windows.Forms.UserControl usercontrol)
        {
            if (stackUserControlInSplitButton.ContainsKey(button))
            {
                stackUserControlInSplitButton.Remove(button);
            }

            stackUserControlInSplitButton.Add(button, usercontrol);
        }

        /// <summary>
        /// Named separately from the WinForms overload but follows the same rule for the WPF
        /// split-button map.
        /// </summary>
        private void AddWpfUserControlToStack(SplitButton button, System.Windows.Controls.UserControl usercontrol)
        {
            if (stackWpfUserControlInSplitButton.ContainsKey(button))
            {
                stackWpfUserControlInSplitButton.Remove(button);
            }

            stackWpfUserControlInSplitButton.Add(button, usercontrol);
        }

        /// <summary>
        /// Same replace-then-add rule for WinForms controls owned by menu items.
        /// </summary>
        private void AddUserControlToStack(MenuItem button, System.Windows.Forms.UserControl usercontrol)
        {
            if (stackUserControlInMenuItemButton.ContainsKey(button))
            {
                stackUserControlInMenuItemButton.Remove(button);
            }

            stackUserControlInMenuItemButton.Add(button, usercontrol);
        }

        /// <summary>
        /// Same replace-then-add rule for WPF controls owned by menu items.
        /// </summary>
        private void AddWpfUserControlToStack(MenuItem button, System.Windows.Controls.UserControl usercontrol)
        {
            if (stackWpfUserControlInMenuItemButton.ContainsKey(button))
            {
                stackWpfUserControlInMenuItemButton.Remove(button);
            }

            stackWpfUserControlInMenuItemButton.Add(button, usercontrol);
        }

        /// <summary>
        /// Records what was last chosen in a tab. All three per-tab entries are cleared first and
        /// only non-null arguments are stored again, so a tab keeps at most one item of each kind
        /// and passing null for a kind forgets it. For example, (tab, null, splitButton, null)
        /// leaves only a split button, which later makes SelectedTabChanged skip its toggle-button
        /// fallbacks.
        /// </summary>
        private void AddLastSelectedButtonToStack(RibbonTabItem tabItem, ToggleButton button, SplitButton splitButton, MenuItem menuItem)
        {
            if (lastSelectedToggleButtonsInTheTab.ContainsKey(tabItem)) lastSelectedToggleButtonsInTheTab.Remove(tabItem);
            if (lastSelectedSplitButtonsInTheTab.ContainsKey(tabItem)) lastSelectedSplitButtonsInTheTab.Remove(tabItem);
            if (lastSelectedMenuItemInTheTab.ContainsKey(tabItem)) lastSelectedMenuItemInTheTab.Remove(tabItem);

            if (button != null)
            {
                lastSelectedToggleButtonsInTheTab.Add(tabItem, button);
            }

            if (splitButton != null)
            {
                lastSelectedSplitButtonsInTheTab.Add(tabItem, splitButton);
            }

            if (menuItem != null)
            {
                lastSelectedMenuItemInTheTab.Add(tabItem, menuItem);
            }
        }

        //Map Selected tab...
        private void RibbonMenu_SelectedTabChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // SelectionChanged is a bubbling routed event, so it also arrives here from selectors
            // nested inside the ribbon; the original source is passed on so the tab control's own
            // change can be told apart.
            SelectedTabChanged(e.OriginalSource);
        }

        private void SelectedTabChanged(object originalSource)
        {
            // Acts only when the change comes from the ribbon tab control itself (exact type, not
            // a subclass) and firstClick is false. Any other notification falls to the else
            // branch, which clears firstClick, so even a change from a nested list uses up the
            // skip.
            if (originalSource != null && originalSource.GetType() == typeof(RibbonTabControl) && !firstClick)
            {
                RibbonTabItem tabSelected = (RibbonTabItem)((RibbonTabControl)originalSource).SelectedItem;
                ToggleButton toggleButtonToClick = null;
                SplitButton splitButtonToClick = null;
                MenuItem menuItemToClick = null;
                bool terminologyGalleryShouldBeUpdated = false;
                bool conceptualModelGalleryShouldBeUpdated = false;
                bool geminiGuiSelected = false;
                // Flags gathered while choosing what to replay; after the clicks they decide which
                // gallery refresh runs at the end.
                bool newThesaurusSelectedCreated = false;

                //To click on the last toggle button selected
                if (tabSelected != null)
                {
                    // The remembered split button is read first because its presence alone
                    // suppresses the fallback search below, even when no toggle button was
                    // remembered for the tab.
                    lastSelectedSplitButtonsInTheTab.TryGetValue(tabSelected, out splitButtonToClick);
                    if (!lastSelectedToggleButtonsInTheTab.TryGetValue(tabSelected, out toggleButtonToClick) && splitButtonToClick == null)
                    {
                        // Tabs are identified by comparing header strings, ignoring case.
                        // Configuration management always gets its baseline list; the conceptual
                        // model and quality-check defaults also need a setting or the user's
                        // validation privilege, and when those fail the generic first-button rule
                        // applies instead.
                        if (String.Compare(tabSelected.Header.ToString(), ConfigurationManagementRTI.Header.ToString(), true) == 0)
                        {
                            toggleButtonToClick = CM_BaselineListnButton;
                        }
                        else if (String.Compare(tabSelected.Header.ToString(), ConceptualModelRTI.Header.ToString(), true) == 0
                            && Cake.DomainReuser.Properties.Settings.Default.SCM_ClustersIsMainView)
                        {
                            // Clusters are the Main Thesaurus View.
                            toggleButtonToClick = PatternsTBSemanticClustersWPF;
                        }
                        else if (String.Compare(tabSelected.Header.ToString(), TerminologyQualityChecksRTI.Header.ToString(), true) == 0
                            && dataStore.Engine.ActiveUser != null && dataStore.Engine.ActiveUser.Privileges.CanValidateTerms)
                        {
                            toggleButtonToClick = PendingQualityRevisionsToggleButton;
                        }
                        else if (tabSelected.Groups != null && tabSelected.Groups.Count > 0 && tabSelected.Groups[0] != null &&
                            tabSelected.Groups[0].Items != null && tabSelected.Groups[0].Items[0] != null && tabSelected.Groups[0].Items[0] is ToggleButton)
                        {
                            //Get first togglebuton on the group and make a fake click...
                            toggleButtonToClick = (ToggleButton)tabSelected.Groups[0].Items[0];
                            // When the first item of the first group is hidden, the next visible
                            // toggle button in that group is used; if none is visible, the hidden
                            // first button stays chosen and is still clicked.
                            if (toggleButtonToClick.Visibility != System.Windows.Visibility.Visible)
                            {
                                foreach (var item in tabSelected.Groups[0].Items)
                                {//Needed to avoid selecting items hidden by the active profile
                                    if (item is ToggleButton && item != toggleButtonToClick && ((System.Windows.UIElement)item).Visibility == System.Windows.Visibility.Visible)
                                    {
                                        toggleButtonToClick = (ToggleButton)item;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // For the conceptual model tab, a remembered relationship-type split button
                    // replays the selected item of its viewpoint gallery; otherwise, or when that
                    // gallery has nothing selected, the non-symmetric thesaurus gallery is rebuilt
                    // and its reselected item is used.
                    if (String.Compare(tabSelected.Header.ToString(), ConceptualModelRTI.Header.ToString(), true) == 0)
                    {
                        conceptualModelGalleryShouldBeUpdated = true;
                        if (splitButtonToClick != null && splitButtonToClick == RelationshipTypeViewSplitButton)
                        {
                            geminiGuiSelected = true;
                            menuItemToClick = GetSelectedMenuItem(RelationshipTypesGalleryViewpoints);
                        }

                        if (menuItemToClick == null)
                        {
                            newThesaurusSelectedCreated = true;
                            // The rebuild refreshes the gallery contents as well, so semantics
                            // added or deleted since the last visit are reflected before an item
                            // is replayed.
                            menuItemToClick = CreateThesaurusViewMenuItemsWithNotSymetricalSemantics();
                        }
                    }
                    else if (String.Compare(tabSelected.Header.ToString(), TerminologyRTI.Header.ToString(), true) == 0)
                    {
                        menuItemToClick = GetSelectedMenuItem(TerminologyGalleryViewpoints);
                        terminologyGalleryShouldBeUpdated = true;
                    }

                    if (toggleButtonToClick != null)
                    {
                        // A click flips a toggle button's checked state, so clearing IsChecked
                        // first makes the simulated click end with the button checked, even when
                        // it was still checked from the last visit.
                        toggleButtonToClick.IsChecked = false;
                        toggleButtonToClick.InvokeClick();
                    }

                    // Users whose role equals this text, ignoring case, get the quality revisions
                    // administration view on every handled tab change; with no active user the
                    // role is null, String.Compare returns non-zero and the step is skipped.
                    if (String.Compare(dataStore.Engine.ActiveUser?.Role, "quality check admin", true) == 0)
                    {
                        QualityRevisionsAdministrationButton_Click(null, null);
                    }

                    // Menu-item views are replayed only when the tab also remembered a split
                    // button, and the item is checked before its handler runs. A freshly rebuilt
                    // thesaurus item is resolved back to its semantic and opened, while a
                    // relationship-type selection reopens that view instead.
                    if (splitButtonToClick != null && menuItemToClick != null)
                    {
                        menuItemToClick.IsChecked = true;
                        if (conceptualModelGalleryShouldBeUpdated)
                        {
                            if (newThesaurusSelectedCreated)
                            {
                                SemanticItem semantic = null;
                                semantic = GetSemanticFromThesaurusViewMenuItem(menuItemToClick);
                                if (semantic != null)
                                {
                                    ConceptualModelTBThesaurusViewpoint_Click(semantic, null, ConceptualModelTBOtherThesaurusViewpoints, true);
                                }
                            }
                            else if (geminiGuiSelected)
                            {
                                RelationshipTypeViewSplitButton_Click();
                            }
                        }

                        // The terminology view refresh sits inside the same condition, so it also
                        // needs a remembered split button and a selected gallery item.
                        if (terminologyGalleryShouldBeUpdated)
                        {
                            ViewTerminologyButton_Click();
                        }
                    }
                }
            }
            else
            {
                // Skips this notification; in this file firstClick becomes true again only when
                // LoadWindow runs.
                firstClick = false;
            }
        }

        /// <summary>
        /// This method makes the load and indexing of data
        /// </summary>
        private bool NeedsUserControlReCreateIndexing(bool recalculateDistances = false)
        {
            Exception ex;
            bool retVal = false;

            // Rebuilds the data store indexer and returns whether that succeeded. A failure
            // carrying a DbException, or any subclass of it, is reported as a connection problem;
            // other exceptions get the generic message, and a failure without an exception shows
            // nothing. In every failure case the caller receives false.
            retVal = dataStore.ReCreateIndexer(out ex);
            if (!retVal && ex != null)
            {
                if (ex.GetType() == typeof(DbException) || ex.GetType().IsSubclassOf(typeof(DbException)))
                {
                    System.Windows.MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CANNOT_RECREATE_INDEXER_CONNECTION_PROBLEM_TRY_AGAIN, Program.AssemblyTitle,
                        System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                }
                else
                {
                    System.Windows.MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CANNOT_RECREATE_INDEXER_UNKNOWN_PROBLEM_TRY_AGAIN, Program.AssemblyTitle,
                        System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                }
            }
            return retVal;
        }

        private MenuItem CreateThesaurusViewMenuItemsWithNotSymetricalSemantics()
        {
            // Forwards an empty name to the main overload, which rebuilds the gallery and returns
            // the reselected item or null.
            return CreateThesaurusViewMenuItemsWithNotSymetricalSemantics(string.Empty);
        }

        private MenuItem CreateThesaurusViewMenuItemsWithNotSymetricalSemantics(string semanticName)
        {
            MenuItem updatedSemanticMenuItem = null;
            // The gallery's current selection is captured before the gallery is cleared, so the
            // same semantic can be reselected after the rebuild; its Description holds the raw
            // semantic name used for the lookup.
            updatedSemanticMenuItem = GetSelectedMenuItem(ConceptualModelGalleryOtherThesaurusViewpoints);
            if (updatedSemanticMenuItem != null)
            {
                // Look for semantic.
                SemanticItem updatedSemantic = null;
                updatedSemantic = dataStore.Engine.SemanticItemFromName(updatedSemanticMenuItem.Description, true);
                // If deleted, apply fallback and remove menu item reference.
                if (updatedSemantic != null && updatedSemantic.State == CAKEElementState.Deleted)
                {
                    updatedSemanticMenuItem = null;
                    ConceptualModelTBOtherThesaurusViewpoints.Header = Cake.DomainReuser.Properties.RibbonMenuResources.ConceptualModelTBOtherThesaurusViewpoints;
                }
            }

            var otherThesaurusViewpoints = new List<object>();
            // The gallery is emptied before repopulating, and only semantics returned for symmetry
            // false are listed.
            ConceptualModelGalleryOtherThesaurusViewpoints.Items.Clear();
            var checkPerformed = false;
            var horRelSemantics = dataStore.Semantics.GetSemanticsBySymmetry(false, checkPerformed);
            if (horRelSemantics != null && horRelSemantics.Count > 0)
            {
                MenuItem newSemanticMenuItem;
                // Items are added in name order and deleted semantics are skipped. Header shows
                // the formatted name while Description keeps the raw name, which menuItem_Click
                // and the reselection step use for lookups.
                foreach (var relSemantic in horRelSemantics.OrderBy(s => s.Name))
                {
                    if (relSemantic.State != CAKEElementState.Deleted)
                    {
                        newSemanticMenuItem = new MenuItem();

                        // Compose Header.
                        newSemanticMenuItem.Header = relSemantic.Name.GetFormattedSemantic();
                        newSemanticMenuItem.Description = relSemantic.Name;

                        // Look for updated semantic in removed menu item description.
                        if (updatedSemanticMenuItem != null)
                        {
                            // Matching on Description, ignoring case, swaps the remembered
                            // reference for the newly built item, so when the semantic is still
                            // listed the item checked and returned belongs to the rebuilt gallery.
                            if (string.Compare(updatedSemanticMenuItem.Description, newSemanticMenuItem.Description, true) == 0)
                            {
                                updatedSemanticMenuItem = newSemanticMenuItem;
                            }
                        }

                        // Set Click.
                        newSemanticMenuItem.Click += new RoutedEventHandler(menuItem_Click);

                        // Add to control.
                        ConceptualModelGalleryOtherThesaurusViewpoints.Items.Add(newSemanticMenuItem);
                    }
                }
            }

            // If Semantic menu item was found, reselect it.
            if (updatedSemanticMenuItem != null)
            {
                // Null is returned when nothing was selected before the rebuild or the selected
                // semantic was deleted.
                updatedSemanticMenuItem.IsChecked = true;
            }

            return updatedSemanticMenuItem;
        }

        private void menuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            MenuItem relationshipMenuItem = null;
            // The exact-type check on OriginalSource ignores clicks routed from elements of any
            // other type.
            if (e.OriginalSource.GetType() == typeof(MenuItem))
            {
                relationshipMenuItem = (MenuItem)e.OriginalSource;
                if (relationshipMenuItem != null)
                {
                    // Only one viewpoint stays checked: every item in the gallery is unchecked
                    // before this one is checked.
                    DeselectMenuItemsChecked(ConceptualModelGalleryOtherThesaurusViewpoints);
                    relationshipMenuItem.IsChecked = true;

                    // The split button's header is rebuilt from a format resource so it shows the
                    // chosen semantic's displayed header.
                    ConceptualModelTBOtherThesaurusViewpoints.Header = string.Format(Cake.DomainReuser.Properties.RibbonMenuResources.ConceptualModelTBNotSymetricSemantics, relationshipMenuItem.Header);

                    // The raw name in Description is resolved as a horizontal semantic; if nothing
                    // matches, no view opens, although the header and check mark have already
                    // changed.
                    SemanticItem semantic = dataStore.Engine.SemanticItemFromNameAndType(relationshipMenuItem.Description, SemanticType.Horizontal, true);
                    if (semantic != null)
                    {
                        ConceptualModelTBThesaurusViewpoint_Click(semantic, null, ConceptualModelTBOtherThesaurusViewpoints, false);
                    }
                }
            }
        }

        private void RibbonWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The server connection check runs before LoadWindow, and only when the Program flag
            // for either server-backed build is set.
            if (Program.ZaldatixOrRalsaren)
            {
                CheckServerConnection();
            }

            LoadWindow();

            if (Program.Zaldatix)
            {
                // Follow-up steps need a loaded active user whose permission is not
                // RequestToAdmin; the null-conditional chain also covers a missing data store or
                // engine.
                if (dataStore?.Engine?.ActiveUser != null && dataStore.Engine.ActiveUser.Permission != Permission.RequestToAdmin)
                {
                    CheckNewVersion();

                    if (string.IsNullOrWhiteSpace(Cake.DomainReuser.Properties.Settings.Default.AuthorId))
                    {
                        // A new GUID author id is generated only when the setting is blank, so an
                        // existing id is kept.
                        Cake.DomainReuser.Properties.Settings.Default.AuthorId = Guid.NewGuid().ToString();
                    }

                    // ContextIdle priority defers the quality-checker check until the dispatcher
                    // has finished higher-priority work such as layout and rendering, so its
                    // message boxes appear over a drawn window.
                    Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(this.CheckIfQualityCheckerExist));
                }
                // The window icon is the first frame decoded from one of three embedded .ico
                // files, chosen by the same Program flags.
                System.Windows.Media.Imaging.IconBitmapDecoder ibd = new IconBitmapDecoder(new Uri("pack://application:,,,/knowledgeMANAGER;component\\New Images\\knowledgeMANAGERZaldatix.ico", UriKind.RelativeOrAbsolute), BitmapCreateOptions.None, BitmapCacheOption.Default);
                Icon = ibd.Frames[0];
            }
            else if (Program.Ralsaren)
            {
                System.Windows.Media.Imaging.IconBitmapDecoder ibd = new IconBitmapDecoder(new Uri("pack://application:,,,/knowledgeMANAGER;component\\New Images\\knowledgeMANAGERRalsaren.ico", UriKind.RelativeOrAbsolute), BitmapCreateOptions.None, BitmapCacheOption.Default);
                Icon = ibd.Frames[0];
            }
            else
            {
                System.Windows.Media.Imaging.IconBitmapDecoder ibd = new IconBitmapDecoder(new Uri("pack://application:,,,/knowledgeMANAGER;component\\New Images\\knowledgeMANAGER.ico", UriKind.RelativeOrAbsolute), BitmapCreateOptions.None, BitmapCacheOption.Default);
                Icon = ibd.Frames[0];
            }
        }

        private void CheckIfQualityCheckerExist()
        {
            // Only users whose role equals this text, ignoring case, are checked; every other user
            // returns at once.
            if (String.Compare(dataStore.Engine.ActiveUser?.Role, "quality check contact point", true) == 0)
            {
                // A positive Id is treated as an existing registration and verified against the
                // service list; a null QualityChecker makes the lifted comparison false and takes
                // the else branch, as does an Id of zero or less.
                if (QualityChecker?.Id > 0)
                {
                    var zaldatixQualityChecker = dataStore.ZaldatixSoapClient.Zaldatix_GetQualityCheckers();
                    if (zaldatixQualityChecker != null && zaldatixQualityChecker.Length > 0)
                    {
                        // A registered entry must have the same JCLanguage and a name equal under
                        // an invariant, case-insensitive comparison; with no match the user is
                        // warned (the box offers only OK) and registration runs.
                        var qualityChecker = zaldatixQualityChecker.Cast<Cake.DomainReuser.BLL.ZaldatixServiceReference.QualityChecker>().Where(qc => qc.JCLanguage == QualityChecker.JCLanguage && string.Compare(qc.QualityCheckerName, QualityChecker.QualityCheckerName, true, System.Globalization.CultureInfo.InvariantCulture) == 0).FirstOrDefault();
                        if (qualityChecker == null && System.Windows.MessageBox.Show(Cake.DomainReuser.Properties.Resources.NEEDREGISTERASQUALITYCHECKER, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning) == MessageBoxResult.OK)
                        {
                            RegisterOrUpdateQualityChecker();
                        }
                    }
                    else
                    {
                        // An empty or null list from the service resets the Id to -1 before
                        // registering again, moving it out of the positive range tested above.
                        if (System.Windows.MessageBox.Show(Cake.DomainReuser.Properties.Resources.NEEDREGISTERASQUALITYCHECKERAGAIN, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning) == MessageBoxResult.OK)
                        {
                            QualityChecker.Id = -1;
                            RegisterOrUpdateQualityChecker();
                        }
                    }
                }
                else
                {
                    // An unregistered checker is asked to register only when the service answers
                    // the ping; any exception from the ping or the registration is caught and
                    // ignored, so an unreachable service shows nothing.
                    var ping = false;
                    try
                    {
                        ping = dataStore.ZaldatixSoapClient.Ping();
                        if (ping)
                        {
                            if (System.Windows.MessageBox.Show(Cake.DomainReuser.Properties.Resources.NEEDREGISTERASQUALITYCHECKER, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning) == MessageBoxResult.OK)
                            {
                                RegisterOrUpdateQualityChecker();
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private void LoadWindow()
        {

            // The wait cursor covers the whole load and is cleared in both the catch and the
            // finally block.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            try
            {
                // Fresh maps discard every control and selection from an earlier load; the stack
                // helpers and SelectedTabChanged read these fields.
                stackUserControl = new Dictionary<ToggleButton, System.Windows.Forms.UserControl>();
                stackUserControlInSplitButton = new Dictionary<SplitButton, System.Windows.Forms.UserControl>();
                stackUserControlInMenuItemButton = new Dictionary<MenuItem, System.Windows.Forms.UserControl>();
                stackWpfUserControl = new Dictionary<ToggleButton, System.Windows.Controls.UserControl>();
                stackWpfUserControlInSplitButton = new Dictionary<SplitButton, System.Windows.Controls.UserControl>();
                stackWpfUserControlInMenuItemButton = new Dictionary<MenuItem, System.Windows.Controls.UserControl>();
                lastSelectedToggleButtonsInTheTab = new Dictionary<RibbonTabItem, ToggleButton>();
                lastSelectedSplitButtonsInTheTab = new Dictionary<RibbonTabItem, SplitButton>();
                lastSelectedMenuItemInTheTab = new Dictionary<RibbonTabItem, MenuItem>();

                GetLanguageGUIName();

                // The terminology view is opened during the load, then the special-sentences split
                // button copies its header and icons from the matching button.
                ViewTerminologyButton_Click();
                TerminologyTBSpecialSentencesButtons.Header = TerminologyTBSpecialSentences.Header;
                TerminologyTBSpecialSentencesButtons.Icon = SpecialSentenceIcon;
                TerminologyTBSpecialSentencesButtons.LargeIcon = SpecialSentenceIcon;
                
                // The repository tab is hidden for non-admin users before the privilege settings
                // are applied.
                if (!IsAdminUser)
                {
                    RepositoryRTI.Visibility = System.Windows.Visibility.Collapsed;
                }
                ManageImolaPrivileges();

                // When the transformation tab flag is set it is consumed and firstClick stays
                // false, so the next tab change is handled; otherwise firstClick makes
                // SelectedTabChanged skip the next one.
                if (TransformationTabSelected)
                {
                    TransformationTabSelected = false;
                    firstClick = false;
                }
                else
                {
                    firstClick = true;
                }

                // Closing the splash screen and hiding the progress bar are the last steps of a
                // successful load.
                SplashScreen.SplashScreen_v18.SplashScreen.CloseForm();
                ProgressBarVisibility = System.Windows.Visibility.Hidden;               
            }
            catch (Exception ex)
            {
                // A failure is logged and shown as a warning; the steps after the try block still
                // run.
                LogV15.GetInstance().WriteException(ex);
                Mouse.OverrideCursor = null;
                System.Windows.MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CANNOT_ACCESS_KM, Program.AssemblyTitle,
                                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            // The warning needs a count strictly above the threshold: with a threshold of 1000,
            // 1001 suggestions warn and 1000 do not. UpdateLayout arranges the window before the
            // modal box appears.
            if (dataStore.Engine.Suggestions.Values.Count > Cake.DomainReuser.Properties.Settings.Default.SuggestionWarningThreshold)
            {
                UpdateLayout();
                System.Windows.MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.TOO_MANY_SUGGESTIONS_IN_THE_SKB, Program.AssemblyTitle,
                                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information, System.Windows.MessageBoxResult.OK);
            }

            CheckIfNeedToLoadKnowledgeInterfaces();

            if (Program.DbMigrationVerbose != null)
            {
                // The migration verbose value is cleared once loading and the knowledge-interface
                // prompt are done.
                Program.DbMigrationVerbose = null;
            }
        }

        private void CheckIfNeedToLoadKnowledgeInterfaces()
        {
            // The flag is reset on each call and set true only when the user accepts and the load
            // call returns.
            Program.AnyKnowledgeInterfaceHasBeenLoaded = false;
            var knowledgeInterfacesAvailableForLoad = Libraries.LibrariesUserControl_v17.GetKnowledgeInterfacesToLoad(dataStore.Engine);
            if (knowledgeInterfacesAvailableForLoad != null && knowledgeInterfacesAvailableForLoad.Count > 0)
            {
                string questionToAskTheUser = string.Empty;
                // One interface uses its own sentence; any larger count is formatted into the
                // plural question, e.g. 3 gives the text for three interfaces.
                if (knowledgeInterfacesAvailableForLoad.Count == 1)
                {
                    questionToAskTheUser = Cake.DomainReuser.Properties.Resources.LOAD_1_KNOWLEDGE_INTERFACE_QUESTION;
                }
                else
                {
                    questionToAskTheUser = String.Format(Cake.DomainReuser.Properties.Resources.LOAD_N_KNOWLEDGE_INTERFACE_QUESTION_FORMAT, knowledgeInterfacesAvailableForLoad.Count);
                }

                // Yes is the default result; answering No leaves nothing loaded and the flag
                // false.
                if (System.Windows.MessageBox.Show(this, questionToAskTheUser, Program.AssemblyTitle,
                                                    System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question, System.Windows.MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    Stopwatch stopwatch = new Stopwatch();
                    stopwatch.Start();
                    Program.KnowledgeInterfacesLoadingResult = Libraries.LibrariesUserControl_v17.LoadKnowledgeFromKnowledgeInterfaces(dataStore.Engine, dataStore);
                    // Elapsed is read while the stopwatch still runs, so the logged time covers
                    // the load call itself.
                    GenericLog.GetInstance().WriteCustomEntry($"Fluent.LoadKnowledgeInterfaces: Elapsed time {stopwatch.Elapsed}s");
                    stopwatch.Stop();

                    Program.AnyKnowledgeInterfaceHasBeenLoaded = true;
                }
            }
        }

        private void TerminologyButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Forwards to the overload so the terminology selection window can also be opened from
            // code.
            TerminologyButton_Click_Wpf();
        }

        private void TerminologyButton_Click_Wpf()
        {
            // The wait cursor covers construction and Init only; it is cleared before the
            // non-modal Show.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            KnowledgeManager.PL.Terminology.SelectTermsWindow selectTermsWindow = new KnowledgeManager.PL.Terminology.SelectTermsWindow();
            // Subscribing here makes the main window's NeedsRefreshingIntegrity run whenever the
            // selection window raises needRefreshIntegrity.
            selectTermsWindow.needRefreshIntegrity += new System.EventHandler(NeedsRefreshingIntegrity);
            selectTermsWindow.Init(dataStore);
            AddNewOtherKnowledgeManagerOwnedWindow(selectTermsWindow);
            Mouse.OverrideCursor = null;
            selectTermsWindow.Show();
        }

        private void TermsIntegrityButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Forwards to the overload so the terms integrity form can also be opened from code.
            TermsIntegrityButton_Click();
        }

        private void TermsIntegrityButton_Click()
        {
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                Cake.DomainReuser.Domain.Terminology.NormalizationConflictiveTerms.NormalizationConflictiveTermsForm termsIntegrity = new Cake.DomainReuser.Domain.Terminology.NormalizationConflictiveTerms.NormalizationConflictiveTermsForm();
                // Assigning, rather than adding, the callback replaces any handler the form
                // already held.
                termsIntegrity.needRefreshIntegrity = this.NeedsRefreshingIntegrity;
                // Init receives this window as its last argument, alongside the data store and
                // four null arguments.
                termsIntegrity.Init(dataStore, null, null, null, null, this);
                AddNewOtherKnowledgeManagerOwnedForm(termsIntegrity);
                termsIntegrity.Show();
                Mouse.OverrideCursor = null;
            }
        }

        private void TermTagsButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Forwards to the overload so the term tags window can also be opened from code.
            TermTagsButton_Click();
        }

        private void TermTagsButton_Click()
        {
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                // Unlike the terminology and integrity windows, the term tags window gets no
                // integrity-refresh callback.
                Cake.DomainReuser.Domain.LightOntology.TermTags.TermTagWindow termTagWindow = new Cake.DomainReuser.Domain.LightOntology.TermTags.TermTagWindow();
                termTagWindow.Init(dataStore);
                AddNewOtherKnowledgeManagerOwnedWindow(termTagWindow);
                Mouse.OverrideCursor = null;
                termTagWindow.Show();
            }
        }

        private void TokenizationRulesButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Forwards to the overload so the tokenization rules form can also be opened from
            // code.
            TokenizationRulesButton_Click();
        }

        private void TokenizationRulesButton_Click()
        {
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                Cake.DomainReuser.Domain.Tokenization.TextTransformations.SelectTokenizationRulesForm tokenizationRulesForm = null;
                tokenizationRulesForm = new Cake.DomainReuser.Domain.Tokenization.TextTransformations.SelectTokenizationRulesForm();
                tokenizationRulesForm.Init(dataStore);
                // WinForms forms are registered through the form variant, WPF windows through the
                // window variant.
                AddNewOtherKnowledgeManagerOwnedForm(tokenizationRulesForm);
                Mouse.OverrideCursor = null;
                tokenizationRulesForm.Show();
            }
        }

        private void NormalizationRulesButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Forwards to the overload so the normalization rules window can also be opened from
            // code.
            NormalizationRulesButton_Click();
        }

        private void NormalizationRulesButton_Click()
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            KnowledgeManager.PL.Stemming.Rules.SelectRuleWindow selectNormalizationRulePanel = new KnowledgeManager.PL.Stemming.Rules.SelectRuleWindow();
            selectNormalizationRulePanel.Init(dataStore, false, false, true, true);
            AddNewOtherKnowledgeManagerOwnedWindow(selectNormalizationRulePanel);
            // Here the cursor is cleared after Show, so the wait cursor also covers showing the
            // window.
            selectNormalizationRulePanel.Show();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void DesambiguationRulesButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Forwards to the overload so the disambiguation rules form can also be opened from
            // code.
            DesambiguationRulesButton_Click();
        }

        private void DesambiguationRulesButton_Click()
        {

            Cake.DomainReuser.Domain.Tagging.TaggingRules.SelectDisambiguationRulesForm tokenizationRulesForm = null;

            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                // The local variable holds the disambiguation rules form despite its name; it
                // follows the same open-and-register sequence.
                tokenizationRulesForm = new Cake.DomainReuser.Domain.Tagging.TaggingRules.SelectDisambiguationRulesForm();
                tokenizationRulesForm.Init(dataStore);
                AddNewOtherKnowledgeManagerOwnedForm(tokenizationRulesForm);
                Mouse.OverrideCursor = null;
                tokenizationRulesForm.Show();
            }
        }

        private void SCMOrganizationalButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Forwards to the overload so the organizational thesaurus view can also be opened
            // from code.
            SCMOrganizationalButton_Click();
        }

        private void SCMOrganizationalButton_Click()
        {

            Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.ThesaurusSelection.ThesaurusSelectorWindow thesaurusView = null;

            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                thesaurusView = new Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.ThesaurusSelection.ThesaurusSelectorWindow();
                thesaurusView.needRefreshIntegrity += this.NeedsRefreshingIntegrity;
                // The selector window opens on the engine's generalization/specialization
                // semantics; the breakdown handler below differs only in passing the composition
                // semantics.
                thesaurusView.Init(dataStore, dataStore.Engine.Semantics_GeneralizationSpecialization);
                AddNewOtherKnowledgeManagerOwnedWindow(thesaurusView);
                Mouse.OverrideCursor = null;
                thesaurusView.Show();
            }
        }

        private void SCMPBSButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Forwards to the overload so the breakdown thesaurus view can also be opened from
            // code.
            SCMPBSButton_Click();
        }

        private void SCMPBSButton_Click()
        {

            Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.ThesaurusSelection.ThesaurusSelectorWindow thesaurusView = null;

            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                thesaurusView = new Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.ThesaurusSelection.ThesaurusSelectorWindow();
                thesaurusView.needRefreshIntegrity += this.NeedsRefreshingIntegrity;
                // Passing the composition semantics is the only difference from the organizational
                // view handler.
                thesaurusView.Init(dataStore, dataStore.Engine.Semantics_Composition);
                AddNewOtherKnowledgeManagerOwnedWindow(thesaurusView);
                Mouse.OverrideCursor = null;
                thesaurusView.Show();
            }
        }




        private void RelationshipTypesButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Forwards to the parameterless overload so the relationship types action can also be
            // started from code.
            RelationshipTypesButton_Click();
        }
    }
}
