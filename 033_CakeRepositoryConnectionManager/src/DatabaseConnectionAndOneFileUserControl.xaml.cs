/*
 * Configuration panel for a source backed by one SQL parsing-options file plus an SRL
 * content-selection sub-control. Init reads the SQL path from the options' AdditionalParameters,
 * keeps the banner images and callbacks, and wires four commands: browse, clear, edit and create.
 * It also initialises the sub-control with a callback that returns the current SqlFile, so the
 * sub-control sees later changes. Validate combines this panel's and the sub-control's checks.
 * UpdateConfiguration writes the SQL path back to AdditionalParameters, mirroring what Init read,
 * and stores the sub-control's file under "ParsingConfigurationPath".
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using Cake.Engine;
using Cake.RepositoryConnectionManager.My.Resources;
using Oslc.Km.Parsers.Sql;
using Quarinor.Face;
using Privara.Windows.MVVM.Commands;

namespace Cake.RepositoryConnectionManager
{
    public partial class DatabaseConnectionAndOneFileUserControl : OslcKmV1BasicConfigurationUserControl
    {
        private bool isFromQualityProject;
        /// <summary>
        /// The banner images are kept so they can be passed to the SQL parser window opened from
        /// the edit and create commands.
        /// </summary>
        private ImageSource bannerImage;
        private ImageSource bannerBackgroundImage;
        private Func<Cake.Indexer.Indexer> getIndexerFunction;
        private Func<int?> getSelectedQualityDataBase;
        private Func<string> getSelectedQualityDataBaseName;

        public DatabaseConnectionAndOneFileUserControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Both this and ParsingOptionsFullFileName return SqlFile, so one path serves as the
        /// source file and as the parsing-options file.
        /// </summary>
        public string OslcKmV1FileNameOrUrl
        {
            get { return this.ViewModel.SqlFile; }
        }

        public string ParsingOptionsFullFileName
        {
            get { return this.ViewModel.SqlFile; }
        }

        /// <summary>
        /// The file is read again on every access. The property returns null when no path is set.
        /// </summary>
        public byte[] ParsingOptionsContent
        {
            get
            {
                byte[] result = null;

                if (!string.IsNullOrWhiteSpace(this.ViewModel.SqlFile))
                {
                    result = this.ViewModel.SqlFile.ReadBytesFromFile();
                }

                return result;
            }
        }

        public string SrlContentSelectionConfigurationFullFileName
        {
            get { return this.srlContentSelectionUserControl.SrlContentSelectionConfigurationFullFileName; }
        }

        public byte[] SrlContentSelectionConfigurationContent
        {
            get { return this.srlContentSelectionUserControl.SrlContentSelectionConfigurationContent; }
        }

        /// <summary>
        /// With null options the method returns false and leaves the commands, fields and
        /// sub-control unset.
        /// </summary>
        public override bool Init(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions,
                                  ImageSource bannerImage,
                                  ImageSource bannerBackgroundImage,
                                  Func<Cake.Indexer.Indexer> getIndexerFunction,
                                  bool canUseCustomOntology,
                                  Func<int?> getSelectedQualityDataBase,
                                  Func<string> getSelectedQualityDataBaseName)
        {
            bool result = oslcKmConfigurationOptions != null;

            if (oslcKmConfigurationOptions != null)
            {
                // The SQL file path is loaded from the additional parameters, where it is saved.
                this.ViewModel.SqlFile = oslcKmConfigurationOptions.GetStringParameterByNameFromConnectionParams(ConnectionParams.AdditionalParameters);

                this.bannerImage = bannerImage;
                this.bannerBackgroundImage = bannerBackgroundImage;
                this.getIndexerFunction = getIndexerFunction;
                this.getSelectedQualityDataBase = getSelectedQualityDataBase;
                this.getSelectedQualityDataBaseName = getSelectedQualityDataBaseName;

                this.ViewModel.BrowseSqlFileCommand = new DelegateCommand<object>((object obj) =>
                {
                    // Browse and delete share one method, and the flag picks between opening the
                    // dialog and clearing the path.
                    this.BrowseSqlFile(false);
                });

                this.ViewModel.DeleteSqlFileCommand = new DelegateCommand<object>((object obj) =>
                {
                    this.BrowseSqlFile(true);
                });

                this.ViewModel.EditSqlConnectionCommand = new DelegateCommand<object>((object obj) =>
                {
                    this.CreateANewParsingOptionsFileAndSelectItOrEdit_SQL(false);
                });

                this.ViewModel.CreateANewSqlConnectionCommand = new DelegateCommand<object>((object obj) =>
                {
                    this.CreateANewParsingOptionsFileAndSelectItOrEdit_SQL(true);
                });

                // The lambda defers reading SqlFile until the sub-control asks for it, so later
                // browse, clear or edit results reach it without another Init.
                this.srlContentSelectionUserControl.Init(oslcKmConfigurationOptions,
                                                         bannerImage,
                                                         bannerBackgroundImage,
                                                         () =>
                                                         {
                                                             return this.ViewModel.SqlFile;
                                                         },
                                                         null,
                                                         getIndexerFunction);
            }

            return result;
        }

        /// <summary>
        /// When isCancel is true, SqlFile is cleared to null, which makes the view model report the
        /// field as empty.
        /// </summary>
        private void BrowseSqlFile(bool isCancel)
        {
            if (isCancel)
            {
                this.ViewModel.SqlFile = null;
            }
            else
            {
                OpenFileDialog dialog = this.GetOpenFileDialogInstance();
                // GetValueOrDefault(false) treats a closed or cancelled dialog as no selection, so
                // SqlFile is only replaced on confirmation.
                if (dialog.ShowDialog().GetValueOrDefault(false))
                {
                    this.ViewModel.SqlFile = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// The dialog starts at the assembly location and switches to the current file's folder
        /// when that folder exists. For example, a SqlFile of C:\q\a.sql opens in C:\q.
        /// </summary>
        private OpenFileDialog GetOpenFileDialogInstance()
        {
            // Configure open file dialog box
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = OneFileAndParsingOptionsUserControlResources.TemplateSelectionTitle;
            dialog.Filter = OslcKmType.textualArtifact.GetParsingFileFilter();
            dialog.InitialDirectory = Assembly.GetExecutingAssembly().Location;

            if (!string.IsNullOrEmpty(this.ViewModel.SqlFile) && Directory.Exists(Path.GetDirectoryName(this.ViewModel.SqlFile)))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(this.ViewModel.SqlFile);
                // RestoreDirectory makes the dialog put the process's current directory back after
                // it closes.
                dialog.RestoreDirectory = true;
            }

            return dialog;
        }

        /// <summary>
        /// Shows the SQL parser window modally and adopts the file path it generates when the user
        /// accepts.
        /// </summary>
        private void CreateANewParsingOptionsFileAndSelectItOrEdit_SQL(bool isNew)
        {
            try
            {
                // The wait cursor covers only the construction and initialisation of the window.
                this.Cursor = Cursors.Wait;

                OslcKmParsersSql window = new OslcKmParsersSql();
                window.Owner = Window.GetWindow(this);

                // The Init overload depends on whether a path is already set: with no path the
                // window starts empty, otherwise it opens the existing file.
                if (string.IsNullOrWhiteSpace(this.ViewModel.SqlFile))
                {
                    window.Init(this.bannerBackgroundImage, this.bannerImage);
                }
                else
                {
                    window.Init(this.ViewModel.SqlFile, this.bannerBackgroundImage, this.bannerImage);
                }

                // The cursor is reset before ShowDialog so the modal window is not shown with the
                // busy cursor. The finally block also resets it if construction throws.
                this.Cursor = null;

                bool result = window.ShowDialog().GetValueOrDefault(false);

                if (result)
                {
                    // The path generated by the window replaces SqlFile, which also refreshes the
                    // sub-control through its callback.
                    this.ViewModel.SqlFile = window.GeneratedFilePath;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failure leaves SqlFile unchanged and
                // nothing reaches the caller.
                GenericLog.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = null;
            }
        }

        public override bool Validate()
        {
            // The non-short-circuit & runs both validations even when the first fails, so both
            // controls can show their errors together.
            return this.ViewModel.IsValid() & this.srlContentSelectionUserControl.Validate();
        }

        public override void UpdateConfiguration(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions)
        {
            if (oslcKmConfigurationOptions != null)
            {
                // This writes the same parameter that Init reads the SQL path from, so a saved
                // configuration round-trips.
                oslcKmConfigurationOptions.UpdateParameterByName(ConnectionParams.AdditionalParameters, this.ViewModel.SqlFile);
                oslcKmConfigurationOptions.UpdateParameterByName("ParsingConfigurationPath", this.srlContentSelectionUserControl.SrlContentSelectionConfigurationFullFileName);
            }
        }
    }
}
