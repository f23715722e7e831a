/*
 * A dialog that creates or edits one Active Directory rule, made of a permission, a kind and an
 * item. If Init is given a rule, the fields are filled from it on load; otherwise the first
 * permission and the first kind are selected. The item is picked through
 * ActiveDirectorySearchWindow, and its key and name are kept in a ValueText in the item combo's
 * Tag. A non-null Tag is the only validation check. On OK, the combo indices are cast to
 * ADRulePermission and ADRuleKind and exposed, with the item's name and key, as properties for the
 * caller to read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Cake.DomainReuser.BLL;
using System.Windows.Forms;
using Cake.Utilities;
using Cake.Utilities.Utilities;
using System.Windows.Interop;
using Privara.Windows;

namespace Cake.DomainReuser.Configuration.Configuration.ActiveDirectoryIntegration
{
    /// <summary>
    /// Interaction logic for ValidationRuleWindow.xaml
    /// </summary>
    public partial class ValidationRuleWindow : Window
    {
        /// <summary>
        /// The rule being edited; null means a new rule.
        /// </summary>
        ADRule rule;
        /// <summary>
        /// Set only by InitForXqs. It makes the search dialog use InitForXqs and receive
        /// windowIcon.
        /// </summary>
        bool isForXqs = false;
        System.Drawing.Icon windowIcon;

        public ValidationRuleWindow()
        {
            InitializeComponent();

            this.Icon = WindowExtension.GetCurrentExeIconForWPF();
        }

        /// <summary>
        /// To initialize the window with data
        /// </summary>
        public void Init(Form owner)
        {
            Init(null, owner);
        }

        /// <summary>
        /// To initialize the window with data
        /// </summary>
        public void Init(ADRule editionRule, Form owner)
        {
            rule = editionRule;

            if (owner != null)
            {
                // The owner is a Windows Forms form, so it is attached through SetOwner instead of
                // the WPF Owner property.
                this.SetOwner(owner);
            }
        }

        /// <summary>
        /// To initialize the window with data
        /// </summary>
        public void InitForXqs(Window owner, System.Drawing.Icon windowIcon)
        {
            isForXqs = true;
            this.windowIcon = windowIcon;

            if(owner != null)
            {
                this.Owner = owner;
            }

            if(windowIcon != null)
            {
                this.Icon = windowIcon.ToImageSource();
            }
        }

        #region PROPERTIES

        public ADRulePermission Permission { get; private set; }
        public ADRuleKind Type { get; private set; }
        public string ItemName { get; private set; }
        public string ItemKey { get; private set; }

        #endregion PROPERTIES

        #region BUTTONS

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            DoCancel();
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            DoAccept();
        }

        private void typeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.Cursor = System.Windows.Input.Cursors.Wait;

            itemComboBox.Clear();

            this.Cursor = null;
        }

        private void searchButton_Click(object sender, RoutedEventArgs e)
        {
            DoShowSearch();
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
                DialogResult = true;
                this.Close();
            }
        }

        /// <summary>
        /// To cancel changes in the edit operation.
        /// </summary>
        public void DoCancel()
        {
            DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// To show the window to search item
        /// </summary>
        public void DoShowSearch()
        {
            try
            {
                ActiveDirectorySearchWindow adSearchWindow = new ActiveDirectorySearchWindow();

                if (!isForXqs)
                {
                    // The kind comes from the type combo's index by a plain cast. The owner passed
                    // is null, so this window is not hidden while the search is open.
                    adSearchWindow.Init((ADRuleKind)typeComboBox.SelectedIndex, null);
                }
                else
                {
                    adSearchWindow.InitForXqs((ADRuleKind)typeComboBox.SelectedIndex, null, windowIcon);
                }
                
                // A false or null dialog result is treated as a cancel, and the current item is
                // kept.
                if (adSearchWindow.ShowDialog().GetValueOrDefault())
                {
                    itemComboBox.Clear();

                    // The Tag keeps both key and name while the text shows the name. The message
                    // is cleared because the item now passes ValidateUI.
                    ValueText valuetext = new ValueText();
                    valuetext.Value = adSearchWindow.ItemKey;
                    valuetext.Text = adSearchWindow.ItemName;

                    itemComboBox.Text = valuetext.Text;
                    itemComboBox.Tag = valuetext;
                    itemComboBoxMessage.Text = String.Empty;
                }
            }
            catch (Exception e)
            {
                LogV15.GetInstance().WriteException(e);

                System.Windows.MessageBox.Show(ValidationRuleWindowResources.UnableShowADSearchMessage, 
                    this.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// To update model's data from GUI.
        /// </summary>
        public void UpdateData()
        {
            // Indices are cast straight to the enums, the reverse of UpdateUI, so the combo items
            // must follow enum order.
            Permission = (ADRulePermission)permissionComboBox.SelectedIndex;
            Type = (ADRuleKind)typeComboBox.SelectedIndex;

            ItemName = itemComboBox.Text;
            ItemKey = itemComboBox.Text;

            // ItemKey ends up as the key held in Tag; only ItemName comes from the visible text.
            // DoAccept calls this method only after ValidateUI has found a Tag.
            ItemKey = ((ValueText)itemComboBox.Tag).Value;
        }

        /// <summary>
        /// To updates the windows data presented on GUI.
        /// </summary>
        public void UpdateUI()
        {
            if (rule == null)
            {
                // A new rule starts on the first permission and the first kind, with the item left
                // empty.
                permissionComboBox.SelectedIndex = 0;
                typeComboBox.SelectedIndex = 0;
                return;
            }

            permissionComboBox.SelectedIndex = (int)rule.Permission;
            typeComboBox.SelectedIndex = (int)rule.Type;

            itemComboBox.Clear();

            ValueText valuetext = new ValueText();
            valuetext.Value = rule.ItemKey;
            valuetext.Text = rule.ItemName;

            // The text shows the name, and the Tag keeps the key and name, as after a search.
            itemComboBox.Text = valuetext.Text;
            itemComboBox.Tag = valuetext;
        }

        /// <summary>
        /// To validate all the fields in the dialog. It drives the validation ui.
        /// </summary>
        public bool ValidateUI()
        {
            
            bool isValid = true;

            // An item counts as chosen only when the Tag is set, either by a search or by UpdateUI
            // from an existing rule.
            if (itemComboBox.Tag == null)
            {
                itemComboBoxMessage.Text = ValidationRuleWindowResources.NoItemSelectedMessage;
                isValid = false;
            }
            else
            {
                itemComboBoxMessage.Text = String.Empty;
            }

            return isValid;
        }

        /// <summary>
        /// Pairs an Active Directory key with its display name. ToString returns the name, so that
        /// is what the combo shows.
        /// </summary>
        private class ValueText
        {
            public String Value { get; set; }

            public String Text { get; set; }

            public override String ToString()
            {
                return Text;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs after Init has stored the rule, so an edited rule's values appear once the
            // window loads.
            UpdateUI();
        }
    }
}
