/*
 * Holds the command objects and one fixed visibility value that the connection window binds to,
 * with no logic of its own. Each of the nineteen ICommand values lives in a private field and is
 * exposed through a public property with a plain getter and setter. Whoever builds the window must
 * create the command objects and assign them, because the constructor leaves every one null. No
 * property raises a change notification, so order matters: a command assigned after the view has
 * read its bindings is not picked up by those bindings. ShowDebugOptions does not depend on any
 * state.
 */
using Cake.Engine;
using System.Windows;
using System.Windows.Input;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Derives from ViewModelBase, but no property here calls into that base, so any notification
    /// support it offers goes unused by these members.
    /// </summary>
    public class GarravikConnectionWindowViewModel : Privara.Windows.MVVM.ViewModels.ViewModelBase
    {

        #region constructor

                /// <summary>
                /// main view model for the connection window
                /// </summary>
                public GarravikConnectionWindowViewModel()
                {
                    
                }

		#endregion


        #region widow visibility

                /// <summary>
                /// Always returns Collapsed, so any element bound to it stays hidden and takes no
                /// layout space. There is no setter and no backing field, so showing the debug
                /// options means changing this getter.
                /// </summary>
                public Visibility ShowDebugOptions { get { return Visibility.Collapsed; } }
        #endregion

        #region Commands

                /// <summary>
                /// close command
                /// </summary>
                private ICommand _CloseCommand;

                /// <summary>
                /// accept command
                /// </summary>
                private ICommand _AcceptCommand;

                /// <summary>
                /// command that on selection and deselection RMS checboxes makes Connection area visible and invisible
                /// </summary>
                private ICommand _ChangevisibilityRMSConnectionsCommand;

                /// <summary>
                /// open log file
                /// </summary>
                private ICommand _OpenLogFileCommand;

                /// <summary>
                /// about us 
                /// </summary>
                private ICommand _AboutUsCommand;

                /// <summary>
                /// help
                /// </summary>
                private ICommand _HelpCommand;

                /// <summary>
                /// changes application language
                /// </summary>
                private ICommand _ChangeLanguageCommand;

                /// <summary>
                /// license setup window
                /// </summary>
                private ICommand _LicenseSetupCommand;

                /// <summary>
                /// command dedicated to setupping Monthly / Daily options when switchwing the mode
                /// </summary>
                private ICommand _ChangeLicenseModeCommand;

                /// <summary>
                /// command dedicated to testing license
                /// </summary>
                private ICommand _TestLicenseCommand;

            //commands for IRQA2013 operating

                /// <summary>
                /// create new empty view in IRQA2013
                /// </summary>
                private ICommand _CreateNewEmptyViewCommand;

                /// <summary>
                /// show quality snapshot
                /// </summary>
                private ICommand _ShowQualitySnapshotCommand;

                /// <summary>
                /// show quality evolution
                /// </summary>
                private ICommand _ShowQualityEvolutionCommand;

                /// <summary>
                /// Backing field for ShowVerificationSnapshotCommand. Like every command field
                /// here, it is null until the matching property setter runs.
                /// </summary>
                private ICommand _ShowVerificationSnapshotCommand;

                /// <summary>
                /// Backing field for ShowValidationSnapshotCommand, read and written only through
                /// its property.
                /// </summary>
                private ICommand _ShowValidationSnapshotCommand;

                /// <summary>
                /// Backing field for ShowVerificationViewCommand, null until assigned through the
                /// property.
                /// </summary>
                private ICommand _ShowVerificationViewCommand;

                /// <summary>
                /// Backing field for ShowValidationViewCommand, null until assigned through the
                /// property.
                /// </summary>
                private ICommand _ShowValidationViewCommand;

                /// <summary>
                /// Backing field for CreateNewEmptyVerificationViewCommand, read and written only
                /// through its property.
                /// </summary>
                private ICommand _CreateNewEmptyVerificationViewCommand;

                /// <summary>
                /// Backing field for CreateNewEmptyValidationViewCommand, read and written only
                /// through its property.
                /// </summary>
                private ICommand _CreateNewEmptyValidationViewCommand;

        #endregion

        #region properties

                                        /// <summary>
                                        /// The getter returns whatever was last stored, including
                                        /// null. The setter stores any value with no check and no
                                        /// notification; every command property below follows this
                                        /// same pattern.
                                        /// </summary>
                                        public ICommand CloseCommand
                                        {
                                            get { return _CloseCommand; }
                                            set { _CloseCommand = value; }
                                        }

                                        /// <summary>
                                        /// A binding reads this once when it is set up; replacing
                                        /// the command later does not reach an already-bound
                                        /// control, because nothing signals the change.
                                        /// </summary>
                                        public ICommand AcceptCommand
                                        {
                                            get { return _AcceptCommand; }
                                            set { _AcceptCommand = value; }
                                        }

                                        /// <summary>
                                        /// Binding paths must use this exact casing,
                                        /// ChangevisibilityRMSConnectionsCommand, because WPF
                                        /// resolves binding paths by exact property name.
                                        /// </summary>
                                        public ICommand ChangevisibilityRMSConnectionsCommand
                                        {
                                            get { return _ChangevisibilityRMSConnectionsCommand; }
                                            set { _ChangevisibilityRMSConnectionsCommand = value; }
                                        }

                                        public ICommand OpenLogFileCommand
                                        {
                                            get { return _OpenLogFileCommand; }
                                            set { _OpenLogFileCommand = value; }
                                        }

                                        public ICommand AboutUsCommand
                                        {
                                            get { return _AboutUsCommand; }
                                            set { _AboutUsCommand = value; }
                                        }

                                        public ICommand HelpCommand
                                        {
                                            get { return _HelpCommand; }
                                            set { _HelpCommand = value; }
                                        }

                                        public ICommand ChangeLanguageCommand
                                        {
                                            get { return _ChangeLanguageCommand; }
                                            set { _ChangeLanguageCommand = value; }
                                        }

                                        public ICommand LicenseSetupCommand
                                        {
                                            get { return _LicenseSetupCommand; }
                                            set { _LicenseSetupCommand = value; }
                                        }

                                        /// <summary>
                                        /// Plain storage for the command that switches license
                                        /// mode. Any enable or disable logic belongs to the
                                        /// assigned ICommand's CanExecute, not to this property.
                                        /// </summary>
                                        public ICommand ChangeLicenseModeCommand
                                        {
                                            get { return _ChangeLicenseModeCommand; }
                                            set { _ChangeLicenseModeCommand = value; }
                                        }

                                        public ICommand TestLicenseCommand
                                        {
                                            get { return _TestLicenseCommand; }
                                            set { _TestLicenseCommand = value; }
                                        }

                                        /// <summary>
                                        /// This property and the commands below it are exposed in
                                        /// the same way as the general window commands. Nothing in
                                        /// this class calls them; they only carry values between
                                        /// whoever assigns them and the view.
                                        /// </summary>
                                        public ICommand CreateNewEmptyViewCommand
                                        {
                                            get { return _CreateNewEmptyViewCommand; }
                                            set { _CreateNewEmptyViewCommand = value; }
                                        }

                                        public ICommand ShowQualitySnapshotCommand
                                        {
                                            get { return _ShowQualitySnapshotCommand; }
                                            set { _ShowQualitySnapshotCommand = value; }
                                        }

                                        public ICommand ShowQualityEvolutionCommand
                                        {
                                            get { return _ShowQualityEvolutionCommand; }
                                            set { _ShowQualityEvolutionCommand = value; }
                                        }

                                        /// <summary>
                                        /// Returns the field declared without a summary above.
                                        /// Assign a value before the window binds, or the control
                                        /// bound here gets null.
                                        /// </summary>
                                        public ICommand ShowVerificationSnapshotCommand
                                        {
                                            get { return _ShowVerificationSnapshotCommand; }
                                            set { _ShowVerificationSnapshotCommand = value; }
                                        }

                                        public ICommand ShowValidationSnapshotCommand
                                        {
                                            get { return _ShowValidationSnapshotCommand; }
                                            set { _ShowValidationSnapshotCommand = value; }
                                        }

                                        public ICommand ShowVerificationViewCommand
                                        {
                                            get { return _ShowVerificationViewCommand; }
                                            set { _ShowVerificationViewCommand = value; }
                                        }

                                        public ICommand ShowValidationViewCommand
                                        {
                                            get { return _ShowValidationViewCommand; }
                                            set { _ShowValidationViewCommand = value; }
                                        }

                                        /// <summary>
                                        /// Stores and returns the command as is. Assigning null
                                        /// later is allowed, but an existing binding keeps the old
                                        /// command until it is re-evaluated.
                                        /// </summary>
                                        public ICommand CreateNewEmptyVerificationViewCommand
                                        {
                                            get { return _CreateNewEmptyVerificationViewCommand; }
                                            set { _CreateNewEmptyVerificationViewCommand = value; }
                                        }

                                        public ICommand CreateNewEmptyValidationViewCommand
                                        {
                                            get { return _CreateNewEmptyValidationViewCommand; }
                                            set { _CreateNewEmptyValidationViewCommand = value; }
                                        }

                #endregion
    }
}
