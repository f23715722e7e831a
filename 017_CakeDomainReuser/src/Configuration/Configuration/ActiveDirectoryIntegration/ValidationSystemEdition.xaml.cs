/*
 * Lets the user pick the user-validation system, shown as "KM" at combo index 0 and "AD" at index
 * 1, and applies the choice. When loaded, the control reads the current setting into the combo box
 * and shows the shield image only for non-administrators. Apply changes the setting in-process
 * when already elevated, or otherwise launches an elevated process with a built command line. Any
 * non-blank process output is treated as failure.
 */
using Cake.Utilities;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Resources = Cake.DomainReuser.Properties.Resources;

namespace Cake.DomainReuser.Configuration.Configuration.ActiveDirectoryIntegration
{
    /// <summary>
    /// Interaction logic for ValidationSystemEdition.xaml
    /// </summary>
    public partial class ValidationSystemEdition : System.Windows.Controls.UserControl
    {
        public ValidationSystemEdition()
        {
            InitializeComponent();
        }

        public void Init()
        {
            this.InitializeComponent();
            this.viewModel = new ValidationSystemEditionViewModel();
            // The selection and shield icon are set once the combo box has loaded, not in Init.
            validateUsersUsingComboBox.Loaded += ValidationSystemEdition_Load;
            
            this.ImgApply.Source = Privara.Windows.ShieldHelper.GetShieldIcon();
        }

        #region private methods
        /// <summary>
        /// Returns a format template, not a finished command. DoApply fills the {0} placeholder,
        /// for example producing "-af 1 -vs AD".
        /// </summary>
        private string BuildCommandLine()
        {
            StringBuilder sbCommand = new StringBuilder();
            sbCommand.AppendFormat("{0} 1 ", "-af");
            sbCommand.Append("-vs");
            sbCommand.Append(" {0}");

            return (sbCommand.ToString());
        }

        private void DoApply()
        {
            string commandLine = this.BuildCommandLine();
            string vs = "KM";

            // Only index 1 maps to "AD". Index 0, or -1 with nothing selected, keeps "KM".
            if (1 == this.validateUsersUsingComboBox.SelectedIndex)
            {
                vs = "AD";
            }

            string processOutput = string.Empty;
            if (AdministrativeRightsProcessInvoker.IsAdmin())
            {
                Program.ChangeValidationSystem(vs, out processOutput);
            }else
            {
                AdministrativeRightsProcessInvoker.ExecuteActionWithAdministrativeRights(
                                                            string.Format(commandLine, vs),
                                                            ref processOutput);
            }

            // Empty or whitespace output means success. Any other text is logged along with a
            // generic error entry, and a warning is shown.
            if (!string.IsNullOrWhiteSpace(processOutput))
            {
                LogV15.GetInstance().WriteEntry(Properties.Resources.ERROR_CHANGING_VALIDATIONSYSTEM_MSG);
                LogV15.GetInstance().WriteEntry(processOutput);
                System.Windows.MessageBox.Show(
                    Properties.Resources.UNABLE_CHANGE_VALIDATIONSYSTEM_MSG, Application.ProductName,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                System.Windows.MessageBox.Show(
                        Properties.Resources.VALIDATIONSYSTEM_CHANGED_OK_MSG, Application.ProductName,
                        MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void UpdateUI()
        {
            string vs = Program.ReadValidationSystemConfigurationValue();

            // The comparison ignores case, so "ad" also selects index 1. Any other value,
            // including null, selects index 0.
            if (0 == string.Compare(vs, "AD",true))
            {
                this.validateUsersUsingComboBox.SelectedIndex = 1;
            }
            else
            {
                this.validateUsersUsingComboBox.SelectedIndex = 0;
            }
        }

        private void SetAdministrativeApplyButton()
        {
            // The shield marks that pressing Apply will trigger an elevation prompt, which
            // administrators do not get.
            if (Cake.Utilities.AdministrativeRightsProcessInvoker.IsAdmin())
            {
                this.ImgApply.Visibility = Visibility.Collapsed;
            } else
            {
                this.ImgApply.Visibility = Visibility.Visible;
            }
        }
        #endregion

        private void ValidationSystemEdition_Load(object sender, System.EventArgs e)
        {
            this.UpdateUI();
            this.SetAdministrativeApplyButton();
        }

        private void applyButton_Click(object sender, System.EventArgs e)
        {
            this.DoApply();
        }
    }
}
