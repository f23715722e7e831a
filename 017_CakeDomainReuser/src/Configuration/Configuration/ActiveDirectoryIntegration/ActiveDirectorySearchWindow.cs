/*
 * Searches Active Directory for groups, users or computers and lets the user pick one result. The
 * rule kind given to Init or InitForXqs decides which search runs, which image is shown and what
 * the label says. Results are key/name pairs shown in a grid. On OK the selected pair is copied to
 * ItemKey and ItemName and DialogResult becomes true, so callers read those properties after
 * ShowDialog returns true. On load the message row's designed height is saved and the row
 * collapsed; the row is reopened to that height to show an error or a missing-selection message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Cake.DomainReuser.BLL;
using Cake.Utilities;
using Cake.Utilities.Utilities;

namespace Cake.DomainReuser.Configuration.Configuration.ActiveDirectoryIntegration
{
    /// <summary>
    /// Interaction logic for ActiveDirectorySearchWindow.xaml
    /// </summary>
    public partial class ActiveDirectorySearchWindow : Window
    {
        /// <summary>
        /// Set by Init or InitForXqs; it chooses the search call, the item image and the label
        /// text.
        /// </summary>
        ADRuleKind searchType;
        /// <summary>
        /// The designed height of the message row, saved on load so the row can be collapsed and
        /// reopened later.
        /// </summary>
        GridLength resultMessageRowHeight;

        public ActiveDirectorySearchWindow()
        {
            InitializeComponent();

            // Starts with the executable's icon; InitForXqs can replace it.
            this.Icon = WindowExtension.GetCurrentExeIconForWPF();
        }

        /// <summary>
        /// To initialize the window with data
        /// </summary>
        public void Init(ADRuleKind ruleType, Window owner)
        {
            searchType = ruleType;

            if (owner != null)
            {
                this.Owner = owner;
                // The owner is hidden while this dialog is open; it is shown again when the
                // dialog closes, whichever way it is closed.
                this.Owner.Hide();
                // If no owner is passed, nothing is hidden and no handler is added.
                this.Closed += (sender, args) => owner.Show();
            }
        }

        /// <summary>
        /// To initialize the window with data
        /// </summary>
        public void InitForXqs(ADRuleKind ruleType, Window owner, System.Drawing.Icon windowIcon)
        {
            // Same as Init, except that a given icon replaces the executable icon set in the
            // constructor.
            searchType = ruleType;

            if (owner != null)
            {
                this.Owner = owner;
                this.Owner.Hide();
                this.Closed += (sender, args) => owner.Show();
            }

            if (windowIcon != null)
            {
                this.Icon = windowIcon.ToImageSource();
            }
        }

        #region BUTTONS

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            DoCancel();
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            DoAccept();
        }

        private void searchButton_Click(object sender, RoutedEventArgs e)
        {
            // The search runs synchronously on the UI thread, so the wait cursor stays until
            // DoSearch returns.
            this.Cursor = System.Windows.Input.Cursors.Wait;

            DoSearch();

            this.Cursor = null;
        }

        #endregion

        /// <summary>
        /// To accept changes in the edit operation.
        /// </summary>
        public void DoAccept()
        {
            if (ValidateUI())
            {
                UpdateData();
                this.DialogResult = true;

                this.Close();
            }
        }

        /// <summary>
        /// To cancel changes in the edit operation.
        /// </summary>
        public void DoCancel()
        {
            this.DialogResult = false;

            this.Close();
        }

        /// <summary>
        /// To search in AD the set of entries by key
        /// </summary>
        public void DoSearch()
        {
            // Blank or whitespace-only text never reaches Active Directory; a prompt is shown
            // instead.
            if (!String.IsNullOrWhiteSpace(searchTextBox.Text))
            {
                Dictionary<string, string> entries = null;

                try
                {
                    // Each known kind maps to one helper call; any other kind leaves entries null.
                    switch (searchType)
                    {
                        case ADRuleKind.Group:
                            entries = ActiveDirectoryHelper.GetADGroups(searchTextBox.Text);
                            break;
                        case ADRuleKind.User:
                            entries = ActiveDirectoryHelper.GetADUsers(searchTextBox.Text);
                            break;
                        case ADRuleKind.Computer:
                            entries = ActiveDirectoryHelper.GetADComputers(searchTextBox.Text);
                            break;
                        default:
                            entries = null;
                            break;
                    }               
                }
                catch (Exception e)
                {
                    // The failure is logged and the message row is reopened. Entries stays null,
                    // so the grid below is cleared.
                    LogV15.GetInstance().WriteException(e);

                    resultMessageRow.Height = resultMessageRowHeight;
                    resultMessage.Text = ActiveDirectorySearchWindowResources.UnableToLoadMessage;
                }

                // Results replace any previous ones. The message is hidden only when a dictionary
                // came back, so after a failed search the error text stays visible.
                resultDatagrid.ItemsSource = entries;
                if(entries != null)
                {
                    resultMessageRow.Height = new GridLength(0);
                    resultMessage.Text = String.Empty;
                }
            }
            else
            {
                MessageBox.Show(ActiveDirectorySearchWindowResources.RefineQueryMessage, 
                    ActiveDirectorySearchWindowResources.Window_Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        #region PROPERTIES

        /// <summary>
        /// Returns the icon for the current kind, or null for any other kind.
        /// </summary>
        public ImageSource ItemImage
        {
            get
            {                
                ImageSource image = null;

                switch (searchType)
                {
                    case ADRuleKind.Group:
                        image = Cake.Utilities.My.Resources.Resources.Group.ToImageSource();
                        break;
                    case ADRuleKind.User:
                        image = Cake.Utilities.My.Resources.Resources.User.ToImageSource();
                        break;
                    case ADRuleKind.Computer:
                        image = Cake.Utilities.My.Resources.Resources.Laptop.ToImageSource();
                        break;
                }

                return image;
            }
        }

        /// <summary>
        /// Both values are set only by UpdateData, from the selected grid row, and stay null until
        /// an accepted selection.
        /// </summary>
        public string ItemKey { get; private set; }
        public string ItemName { get; private set; }

        #endregion PROPERTIES

        #region LOAD DATA

        void SaveResultMessageRowHeight()
        {
            // The height is saved before the row is collapsed, so later code can restore the row
            // to its designed size.
            resultMessageRowHeight = resultMessageRow.Height;

            resultMessageRow.Height = new GridLength(0);
        }

        #endregion LOAD DATA

        #region VALIDATE DATA

        /// <summary>
        /// To validate all the fields in the dialog. It drives the validation ui.
        /// </summary>
        public bool ValidateUI()
        {
            bool isValid = false;

            // Any earlier message is cleared first, so a valid selection leaves no stale text
            // behind.
            resultMessageRow.Height = new GridLength(0);
            resultMessage.Text = String.Empty;

            if (resultDatagrid.SelectedItem != null)
            {
                isValid = true;
            }
            else
            {
                resultMessageRow.Height = resultMessageRowHeight;
                resultMessage.Text = ActiveDirectorySearchWindowResources.NoItemSelectedMessage;
            }

            return isValid;
        }

        #endregion VALIDATE DATA

        #region UPDATE DATA

        /// <summary>
        /// To update model's data from GUI.
        /// </summary>
        public void UpdateData()
        {
            // Grid rows are the KeyValuePair entries of the search dictionary: the key becomes
            // ItemKey and the value becomes ItemName. An item of any other type leaves both
            // properties unchanged.
            if (resultDatagrid.SelectedItem != null && resultDatagrid.SelectedItem is KeyValuePair<string, string>)
            {
                KeyValuePair<string, string> entry = (KeyValuePair<string, string>)resultDatagrid.SelectedItem;

                ItemKey = entry.Key;
                ItemName = entry.Value;
            }
        }

        #endregion UPDATE DATA

        #region UPDATE UI

        /// <summary>
        /// To updates the windows data presented on GUI.
        /// </summary>
        public void UpdateUI()
        {
            // If the kind has no matching text, the label keeps its XAML content.
            string searchForText = String.Empty;

            switch (searchType)
            {
                case ADRuleKind.Group:
                    searchForText = ValidationRuleWindowResources.GroupItem;
                    break;
                case ADRuleKind.User:
                    searchForText = ValidationRuleWindowResources.UserItem;
                    break;
                case ADRuleKind.Computer:
                    searchForText = ValidationRuleWindowResources.ComputerItem;
                    break;
            }

            if (!String.IsNullOrWhiteSpace(searchForText))
            {
                searchForLabel.Content = searchForText;
            }
        }

        #endregion UPDATE UI

        #region EVENTS

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The row height has to be saved here, before any search or validation collapses or
            // reopens the row.
            SaveResultMessageRowHeight();
            UpdateUI();
        }

        #endregion EVENTS



    }
}
