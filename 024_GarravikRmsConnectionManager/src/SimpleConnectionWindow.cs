using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Cake.Engine;
using Cake.RepositoryConnectionManager;
using Cake.Utilities;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// A connection dialog: the connection's name and description above the fields of its
    /// repository (added by the derived window), then Accept and Cancel. The name must be given and must not
    /// name another connection (the validation function tells).
    /// </summary>
    public abstract class SimpleConnectionWindow : Window, IRmsConnectionDialog
    {
        private readonly StackPanel fields = new StackPanel { Margin = new Thickness(10) };
        private readonly TextBox nameTextBox;
        private readonly TextBox descriptionTextBox;
        private Func<string, int?, bool> validationFunction;
        private int? connectionId;

        protected SimpleConnectionWindow()
        {
            Width = 480;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Title = WindowExtension.GetCurrentExeTitle();
            nameTextBox = AddField("Connection name");
            descriptionTextBox = AddField("Description");
            Content = fields;
        }

        public string ConnectionName => nameTextBox.Text;

        public string ConnectionDescription => descriptionTextBox.Text;

        public RequirementManagementSystem RMSType { get; private set; }

        public abstract string GetSelectedServerName { get; }

        public abstract string GetSelectedProjectName { get; }

        public abstract string GetSelectedProjectInternalCode { get; }

        public abstract string GetSelectedConnectionString { get; }

        public bool IsQualityDBSelectorVisible { get; set; }

        protected bool IsExcelTemplate { get; private set; }

        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            return Init(validationFunction, rms, connectionId, null, null, null, null, null, null, null, 0, null, null, isExcelTemplate, bannerImage, bannerLogo, icon, showQualityDBSelector);
        }

        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            return Init(validationFunction, rms, connectionId, connectionName, connectionDescription, rmsConnectionString, projectInternalCode, projectName, null, null, 0, null, null, isExcelTemplate, bannerImage, bannerLogo, icon, showQualityDBSelector);
        }

        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            return Init(validationFunction, rms, connectionId, connectionName, connectionDescription, rmsConnectionString, projectInternalCode, projectName, userName, password, 0, null, null, isExcelTemplate, bannerImage, bannerLogo, icon, showQualityDBSelector);
        }

        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, int validationSystem, string server, string domain, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            this.validationFunction = validationFunction;
            this.connectionId = connectionId;
            RMSType = rms;
            IsExcelTemplate = isExcelTemplate;
            IsQualityDBSelectorVisible = showQualityDBSelector;
            if (icon != null)
            {
                Icon = icon;
            }
            nameTextBox.Text = connectionName ?? string.Empty;
            descriptionTextBox.Text = connectionDescription ?? string.Empty;
            return Init(rmsConnectionString, projectInternalCode, projectName, userName, password, server);
        }

        /// <summary>
        /// Fills the repository's fields from the saved connection (empty for a new one).
        /// </summary>
        protected abstract bool Init(string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, string server);

        /// <summary>
        /// The message telling what is missing in the repository's fields, or null when they are complete.
        /// </summary>
        protected abstract string ValidateFields();

        public System.Windows.Forms.DialogResult ShowDialog(Window owner)
        {
            if (fields.Children.Count == 0 || !(fields.Children[fields.Children.Count - 1] is StackPanel))
            {
                AddButtons();
            }
            Owner = owner;
            return ShowDialog() == true ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Adds a labelled text box to the window's fields.
        /// </summary>
        protected TextBox AddField(string label)
        {
            TextBox textBox = new TextBox { Margin = new Thickness(0, 0, 0, 6) };
            fields.Children.Add(new Label { Content = label, Padding = new Thickness(0, 2, 0, 2) });
            fields.Children.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// Adds a button under the fields.
        /// </summary>
        protected Button AddButton(string text, Action click)
        {
            Button button = new Button { Content = text, HorizontalAlignment = HorizontalAlignment.Left, Padding = new Thickness(8, 2, 8, 2), Margin = new Thickness(0, 0, 0, 6) };
            button.Click += (sender, e) => click();
            fields.Children.Add(button);
            return button;
        }

        private void AddButtons()
        {
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            Button accept = new Button { Content = "Accept", IsDefault = true, MinWidth = 75, Margin = new Thickness(2) };
            accept.Click += (sender, e) => Accept();
            buttons.Children.Add(accept);
            buttons.Children.Add(new Button { Content = "Cancel", IsCancel = true, MinWidth = 75, Margin = new Thickness(2) });
            fields.Children.Add(buttons);
        }

        private void Accept()
        {
            string error = null;
            if (string.IsNullOrWhiteSpace(ConnectionName))
            {
                error = "The connection needs a name.";
            }
            else if (validationFunction != null && validationFunction(ConnectionName, connectionId))
            {
                error = string.Format("A connection named '{0}' exists already.", ConnectionName);
            }
            else
            {
                error = ValidateFields();
            }

            if (error == null)
            {
                DialogResult = true;
            }
            else
            {
                MessageBox.Show(this, error, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
