/*
 * Handles the ribbon commands of the window's terminology and repository groups. These import
 * clusters and terms from hierarchical files, Excel sheets and text files, and open the
 * special-sentence, term-integrity, language, morphology, frequency, whitelist, blacklist and
 * spellchecker views. Most view handlers share one pattern: set a wait cursor and busy state, and
 * fetch the control cached in the window's stack under its ribbon button. Only when none is cached
 * do they create it, subscribe its events (so each is attached once) and Init it against
 * dataStore, then push it onto the stack, switch to it with ChangeOption under the ribbon tab and
 * restore idle state. The hierarchical-file import instead runs synchronously, with repository
 * progress handlers attached for its duration, and writes a timestamped log it offers to open. The
 * Excel imports run modal wizards and then refresh the semantic-clusters control.
 */
namespace Cake.DomainReuser
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms.Integration;
    using System.Text;
    using System.Windows.Input;
    using Microsoft.Win32;
    using KnowledgeManager.PL;
    using KnowledgeManager.PL.Base;
    using Fluent;
    using Cake.Engine;
    using Core.Enums;
    using _CakeThesaurusLibrary = Cake.ThesaurusLibrary;
    using _CakeSpecialSentenceManagerUI = Cake.SpecialSentenceManager.UI;
    using _CakeSemantic = Cake.DomainReuser.Domain.LightOntology.Semantics;
    using _CakeSemanticImport = Cake.DomainReuser.Domain.LightOntology.Semantics.ExcelImport;
    using _CakeTaggingQualifications = Cake.DomainReuser.Domain.Tagging.Qualifications;
    using _CakeInverseIndexer = Cake.DomainReuser.BLL.InverseIndexer;
    using _CakeTerminology = Cake.DomainReuser.Domain.Terminology;
    using _CakeSubdomainsThesaurus = Cake.DomainReuser.Subdomains.Thesaurus;
    using _CakeSpellcheckerManager = Cake.DomainReuser.SpellcheckerManager;
    using Cake.DomainReuser.Properties;
    using Cake.Utilities;

    public partial class FluentRibbonKnowledgeMANAGERMenu : RibbonWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// The data store the window works on (the windows it opens without being handed one read it).
        /// </summary>
        internal Cake.DomainReuser.BLL.DataStore DataStore
        {
            get { return dataStore; }
        }

        #region TERMINOLOGY RIBBON GROUP

        #region Thesaurus TAB

        #region Thesaurus TAB - Import

		#region Import from TB-IMPORT format file

		/// <summary>
		/// Imports clusters and terms from a user-chosen hierarchical file through
		/// dataStore.Semantic, writes a per-run report log, refreshes the thesaurus viewpoints and
		/// offers to open the log. Everything runs on the calling thread; progress reaches the
		/// window only through the repository events attached below.
		/// </summary>
		void ConceptualModelForClusterTBImport_Click() {

			// These handlers are attached only for the length of this import and are always
			// detached again before the method returns, whether the import succeeds, fails, throws or is cancelled.
			dataStore.Vocabulary.ThesaurusRepository.ProcessFinished += new EventHandler(ThesaurusRepository_ProcessFinished);
			dataStore.Vocabulary.ThesaurusRepository.ProcessStarted += new _CakeThesaurusLibrary.ThesaurusRepository.ProcessStartedEventHandler(ThesaurusRepository_ProcessStarted);
			dataStore.Vocabulary.ThesaurusRepository.SetStatus += new _CakeThesaurusLibrary.ThesaurusRepository.SetStatusEventHandler(ThesaurusRepository_SetStatus);

			// The import progress bar is made visible before the file dialog opens, so both the
			// chosen-file path (finally block) and the cancelled-dialog path (else branch) must
			// hide it again.
			this.BarVisibilityInThesaurusImport = true;

			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.FileName = String.Empty;
			openFileDialog.Filter = Cake.DomainReuser.Properties.Resources.OpenFileDialogImportFilter;
			openFileDialog.Title = Cake.DomainReuser.Properties.Resources.OpenFileDialogImportTitle;
			// With DereferenceLinks false, picking a shortcut returns the shortcut file itself
			// rather than its target.
			openFileDialog.DereferenceLinks = false;
			Nullable<Boolean> result = openFileDialog.ShowDialog(this);

			if (result == true) {

				// The log-name prefix is the chosen file's name up to its first dot, wrapped in
				// dashes: "terms.v2.xml" gives "-terms-". A name that starts with a dot gives
				// "--".
				string[] fileSplit = openFileDialog.SafeFileName.Split('.');
				string fileExtension = '-' + fileSplit[0] + '-';

				SetStatus(string.Format(Cake.DomainReuser.Properties.Resources.EXPORT_PROCESS_ACTIVE));
				// The wait cursor set here is cleared only in the finally block, so every exit
				// from the try restores it.
				Mouse.OverrideCursor = Cursors.Wait;

				try {

					bool containsHierarchicallyExtensions = false;
					bool userCancel = false;

					// When this check returns true, the user must confirm before anything is
					// imported. Cancelling skips the whole import, but the finally block still
					// resets status, progress bar, handlers and cursor. The flag recorded here
					// later decides whether the semantic-network menus are rebuilt.
					if (dataStore.Vocabulary.ThesaurusRepository.FormatHierarchycallyExtension(openFileDialog.FileName)) {
						containsHierarchicallyExtensions = true;
						if (MessageBox.Show(this, string.Format(Cake.DomainReuser.Properties.Resources.IMPORT_NEW_CLUSTERS, Path.GetFileName(openFileDialog.FileName)), this.Title, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel) {
							userCancel = true;
						}
					}

					if (!userCancel) {

						// The Yes/No answer is passed straight on as the second argument of
						// ImportHierarchicalFileWithTerms. No cancel is offered at this point.
						MessageBoxResult ansToCreatePTThesaurus = MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.IMPORT_NEW_CLUSTERS_CREATE_TERM_WITHIN_CLUSTER_QUESTION, this.Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
						bool createPreferredTermsThesaurus = false;
						createPreferredTermsThesaurus = ansToCreatePTThesaurus == MessageBoxResult.Yes;

						// The "yyyyMMddHHmmssff" suffix runs year, month, day, hour, minute,
						// second and hundredths of a second, so two imports of the same file get
						// separate logs unless started within the same hundredth.
						string reportFile = fileExtension + DateTime.Now.ToString("yyyyMMddHHmmssff") + ".log";

						string reportFileFullPath = null;
						// The log goes into the folder from GenericLog.GetExecutingAssemblyFolder,
						// the same folder the IMPORT_QUESTION_LOG message names to the user below.
						reportFileFullPath = Path.Combine(GenericLog.GetExecutingAssemblyFolder(), reportFile);

						StringBuilder errorsInImport = null;

						Nullable<bool> genPredConcImportedFromXML = null;

						int clustersInFile = 0;
						int clustersImported = 0;
						int termsInFile = 0;
						int termsImported = 0;

						//Estimate time of load
						DateTime DTimeInicio = DateTime.Now;

						// The import fills the ref arguments: the error builder may stay null,
						// genPredConcImportedFromXML is read nowhere in this method, and the four
						// counters feed both the log and the result message. Its bool result picks
						// the error or success wording.
						bool importResult = dataStore.Semantic.ImportHierarchicalFileWithTerms(
							openFileDialog.FileName, createPreferredTermsThesaurus, true, ref errorsInImport,
							ref genPredConcImportedFromXML, ref clustersInFile, ref clustersImported,
							ref termsInFile, ref termsImported);

						DateTime DTimeFin = DateTime.Now;

						// The log is assembled in order: a failure line (only when the import
						// returned false), the file-versus-imported counts for clusters and terms,
						// the error text between separator lines (only when not blank), and the
						// elapsed time.
						StringBuilder stLog = new StringBuilder();
						string lineSeparator = "_____________________________________________________________";

						//ERRORS
						if (!importResult) {
							stLog.Append(Cake.DomainReuser.Properties.Resources.ERROR_IMPORTING_CLUSTERS);
						}

						stLog.AppendFormat(Cake.DomainReuser.Properties.Resources.IMPORTED_CLUSTERS, clustersInFile, clustersImported);
						stLog.Append(Environment.NewLine);
						stLog.AppendFormat(Cake.DomainReuser.Properties.Resources.IMPORTED_TERMS, termsInFile, termsImported);
						stLog.Append(Environment.NewLine);

						if (errorsInImport != null && !String.IsNullOrWhiteSpace(errorsInImport.ToString())) {
							stLog.Append(lineSeparator);
							stLog.Append(Environment.NewLine);
							stLog.Append(errorsInImport.ToString());
							stLog.Append(lineSeparator);
							stLog.Append(Environment.NewLine);
						}

						// The elapsed time is truncated to whole seconds: a run of 12.9 s is
						// logged as 12.
						stLog.AppendFormat(Cake.DomainReuser.Properties.Resources.ELAPSED_TIME_FORMAT, (int)(DTimeFin - DTimeInicio).TotalSeconds);

						FileUtils.AppendStringToLogFile(reportFileFullPath, stLog.ToString());

						//refresh the user control according with the loaded thesaurus
						RefreshUserControlAfterImportThesaurus(this.ConceptualModelTBOrganizationalViewpoint);
						RefreshUserControlAfterImportThesaurus(this.ConceptualModelTBPbsViewpoint);
						RefreshUserControlAfterImportThesaurus(this.ConceptualModelTBOtherThesaurusViewpoints);
						//refresh the semantic network
						if (containsHierarchicallyExtensions) {
							CreateThesaurusViewMenuItemsWithNotSymetricalSemantics();
							RefreshUserControlAfterImportThesaurus(this.RelationshipTypeViewSplitButton);
						}
						// This status is visible only until the message box below closes, because
						// the finally block then sets Status_Ready.
						SetStatus(string.Format(Cake.DomainReuser.Properties.Resources.FINISH_EXPORT_PROCESS_ACTIVE));

						if (importResult) {
							// The success message repeats the cluster counts and asks whether to
							// open the log. Process.Start hands the log path to the shell, which
							// opens it with the program associated with .log files.
							if (MessageBox.Show(
								this,
								string.Format(Cake.DomainReuser.Properties.Resources.IMPORTED_CLUSTERS, clustersInFile, clustersImported) + LineFeedCharacter +
								string.Format(Cake.DomainReuser.Properties.Resources.IMPORT_QUESTION_LOG, Cake.Engine.GenericLog.GetExecutingAssemblyFolder()),
								Program.AssemblyTitle,
								MessageBoxButton.YesNo,
								MessageBoxImage.Question) == MessageBoxResult.Yes) {
								try {
									System.Diagnostics.Process.Start(reportFileFullPath);
								}
								catch (Exception ex) {
									LogV15.GetInstance().WriteException(ex);
									MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CANNOT_SHOW_IMPORT_LOG, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
								}
							}
						} else {
							// On failure the same offer to open the log is made with an error
							// icon, since the log holds the error details collected during the
							// import.
							if (MessageBox.Show(this,
								Cake.DomainReuser.Properties.Resources.ERROR_IMPORTING_CLUSTERS + LineFeedCharacter +
								string.Format(Cake.DomainReuser.Properties.Resources.IMPORT_QUESTION_LOG, Cake.Engine.GenericLog.GetExecutingAssemblyFolder()),
								Program.AssemblyTitle,
								MessageBoxButton.YesNo,
								MessageBoxImage.Error
								) == MessageBoxResult.Yes) {
								try {
									System.Diagnostics.Process.Start(reportFileFullPath);
								}
								catch (Exception ex) {
									LogV15.GetInstance().WriteException(ex);
									MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CANNOT_SHOW_IMPORT_LOG, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
								}
							}
						}
					}
				}
				catch (Exception ex1) {
					LogV15.GetInstance().WriteException(ex1);
					MessageBox.Show(this, ex1.Message, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Error);
				}
				finally {
					SetStatus(Cake.DomainReuser.Properties.Resources.Status_Ready);
					FinalizeProgressBar();
					this.BarVisibilityInThesaurusImport = false;
					DetachThesaurusRepositoryHandlers();
					Mouse.OverrideCursor = null;
				}
			} else {
				// The dialog was dismissed. The cursor and status were never changed on this path,
				// so only the bar and the handlers need resetting.
				this.BarVisibilityInThesaurusImport = false;
				DetachThesaurusRepositoryHandlers();
			}
		}

		/// <summary>
		/// Detaches the progress and status handlers that a thesaurus import or export attaches to
		/// the shared repository, so a later one does not report twice.
		/// </summary>
		private void DetachThesaurusRepositoryHandlers() {
			dataStore.Vocabulary.ThesaurusRepository.ProcessFinished -= new EventHandler(ThesaurusRepository_ProcessFinished);
			dataStore.Vocabulary.ThesaurusRepository.ProcessStarted -= new _CakeThesaurusLibrary.ThesaurusRepository.ProcessStartedEventHandler(ThesaurusRepository_ProcessStarted);
			dataStore.Vocabulary.ThesaurusRepository.SetStatus -= new _CakeThesaurusLibrary.ThesaurusRepository.SetStatusEventHandler(ThesaurusRepository_SetStatus);
		}

		/// <summary>
		/// from excel
		/// </summary>
		void ImportClustersFromExcelButton_Click(object sender, RoutedEventArgs e)
		{	ImportClustersFromExcel();
		}

		/// <summary>
		/// Runs the Excel cluster-extraction wizard modally against the shared data store, then
		/// refreshes the semantic-clusters control and reports how many clusters the wizard
		/// created.
		/// </summary>
		void ImportClustersFromExcel() {
			_CakeSemanticImport.ClusterExtractorWindow winClusterWizard = null;

			try {
				winClusterWizard = new _CakeSemanticImport.ClusterExtractorWindow();
				winClusterWizard.Init(dataStore);
				// Window.GetWindow can return null, for example when the ribbon is not yet hosted
				// in a window; centring on the owner is requested only when an owner was found.
				winClusterWizard.Owner = Window.GetWindow(this);
				if(winClusterWizard.Owner != null) {
					winClusterWizard.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				}
				Nullable<bool> dialogResult = winClusterWizard.ShowDialog();
				// Only an explicit true counts as success. A closed or cancelled wizard returns
				// false or null and leaves the views untouched.
				if(dialogResult.HasValue && dialogResult.Value) {
					Domain.CakeElementsWithSuperType.CakeElementWithSuperTypeUserControl ucWPF;
					// The clusters control is refreshed only if the stack already holds one under
					// PatternsTBSemanticClustersWPF; otherwise it will read the new clusters when
					// it is first created.
					ucWPF = this.GetWpfUserControlFromStack<Domain.CakeElementsWithSuperType.CakeElementWithSuperTypeUserControl>(PatternsTBSemanticClustersWPF);
					if(ucWPF != null) {
						ucWPF.RefreshAfterSave();
					}
					MessageBox.Show(
						string.Format(Cake.DomainReuser.Properties.RibbonMenuResources.CLUSTERSIMPORTEDFROMEXCEL, winClusterWizard.ClustersCreated),
						this.Title,
						MessageBoxButton.OK, MessageBoxImage.Asterisk);
				}
			} catch(Exception exc) {
				LogV15.GetInstance().WriteException(exc);
				MessageBox.Show(Cake.DomainReuser.Properties.RibbonMenuResources.GENERICEXCELIMPORTERROR,
				                this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
			} finally {
				// Close runs whether ShowDialog returned or something threw, so the wizard window
				// never outlives this call.
				if(winClusterWizard != null) {
					winClusterWizard.Close();
					winClusterWizard = null;
				}
			}
		}

		void ImportHorizontalClustersFromExcelButton_Click(object sender, RoutedEventArgs e) {
			ImportHorizontalClustersFromExcel();
		}

		/// <summary>
		/// Does the same as ImportClustersFromExcel, but with the indented-layout extraction
		/// wizard; success handling, refresh, error reporting and cleanup are identical.
		/// </summary>
		void ImportHorizontalClustersFromExcel() {
			_CakeSemanticImport.IndentedClusterExtractorWindow winClusterWizard = null;

			try
			{
				winClusterWizard = new _CakeSemanticImport.IndentedClusterExtractorWindow();
				winClusterWizard.Init(dataStore);
				winClusterWizard.Owner = Window.GetWindow(this);
				if(winClusterWizard.Owner != null) {
					winClusterWizard.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				}
				Nullable<bool> dialogResult = winClusterWizard.ShowDialog();
				if(dialogResult.HasValue && dialogResult.Value) {
					Domain.CakeElementsWithSuperType.CakeElementWithSuperTypeUserControl ucWPF;
					ucWPF = this.GetWpfUserControlFromStack<Domain.CakeElementsWithSuperType.CakeElementWithSuperTypeUserControl>(PatternsTBSemanticClustersWPF);
					if (ucWPF != null)
					{
						ucWPF.RefreshAfterSave();
					}
					MessageBox.Show(
						string.Format(Cake.DomainReuser.Properties.RibbonMenuResources.CLUSTERSIMPORTEDFROMEXCEL, winClusterWizard.ClustersCreated),
						this.Title,
						MessageBoxButton.OK, MessageBoxImage.Asterisk);
				}
			}
			catch (Exception exc) {
				LogV15.GetInstance().WriteException(exc);
				MessageBox.Show(Cake.DomainReuser.Properties.RibbonMenuResources.GENERICEXCELIMPORTERROR,
				                this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
			} finally {
				if(winClusterWizard != null) {
					winClusterWizard.Close();
					winClusterWizard = null;
				}
			}
		}
		#endregion

		#region Import termions from TXT file
		void TerminologyTBImportTerms_Click(object sender, RoutedEventArgs e) {
			TerminologyTBImportTerms_Click();
		}

		/// <summary>
		/// Shows the view that adds terms to a dictionary from a text file. SetStatusNeeded is
		/// subscribed only when the control is first created, so reopening the view does not make
		/// it report status twice.
		/// </summary>
		void TerminologyTBImportTerms_Click() {
			Mouse.OverrideCursor = Cursors.Wait;
			SetBusy();
			Domain.Terminology.AddDictionaryByFile.AddDictionaryByFile uc;
			uc = this.GetUserControlFromStack<Domain.Terminology.AddDictionaryByFile.AddDictionaryByFile>(TerminologyTBImportTerms);
			if (uc == null) {
				uc = new Domain.Terminology.AddDictionaryByFile.AddDictionaryByFile();
				uc.SetStatusNeeded += new KnowledgeManagerBaseUserControl.SetStatusEventHandler(SetStatus);
				uc.Init(dataStore, this);
			}
			// The control is pushed under its ribbon button on every call, whether cached or new,
			// and ChangeOption then brings it forward on the terminology tab.
			AddUserControlToStack(TerminologyTBImportTerms, uc);
			ChangeOption(uc, TerminologyTBImportTerms, TerminologyRTI);
			SetIdle();
			Mouse.OverrideCursor = null;
		}
		#endregion

        #region Create Special Sentences and suggestions

        /// <summary>
        /// The split button reopens whichever of its two items is checked. When neither is checked,
        /// it defaults to the special-sentences view; ManageSpecialSentencesOptions keeps the check
        /// marks in step with the last choice.
        /// </summary>
        void TerminologyTBSpecialSentencesButtons_Click(object sender, RoutedEventArgs e) {
            if (TerminologyTBSpecialSentences.IsChecked || (!TerminologyTBSpecialSentences.IsChecked && !TerminologyTBSpecialSentencesSuggestions.IsChecked)) {
                TerminologyTBSpecialSentences_Click();
            } else
                if (TerminologyTBSpecialSentencesSuggestions.IsChecked) {
                    TerminologyTBSpecialSentencesSuggestions_Click();
                }
        }

        void TerminologyTBSpecialSentences_Click(object sender, RoutedEventArgs e) {
            TerminologyTBSpecialSentences_Click();
        }
        void TerminologyTBSpecialSentences_Click() {
            SpecialSentence_DevExpress();
        }

        /// <summary>
        /// Opens the special-sentences manager, cached under the split button and initialised once
        /// with the indexer, the DomainReuser application value and false.
        /// </summary>
        void SpecialSentence_DevExpress() {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            _CakeSpecialSentenceManagerUI.WPFSpecialSentencesManagerUserControl WPF_wfmSpecialSentencesManagerUC;
            WPF_wfmSpecialSentencesManagerUC = this.GetWpfUserControlFromStack<_CakeSpecialSentenceManagerUI.WPFSpecialSentencesManagerUserControl>(TerminologyTBSpecialSentencesButtons);
            if (WPF_wfmSpecialSentencesManagerUC == null) {
                WPF_wfmSpecialSentencesManagerUC = new _CakeSpecialSentenceManagerUI.WPFSpecialSentencesManagerUserControl();
                WPF_wfmSpecialSentencesManagerUC.Init(dataStore.Indexer, RQSApp.DomainReuser, false);
            }

            AddWpfUserControlToStack(TerminologyTBSpecialSentencesButtons, WPF_wfmSpecialSentencesManagerUC);
            ChangeOption(WPF_wfmSpecialSentencesManagerUC, TerminologyTBSpecialSentencesButtons, TerminologyRTI);
            // The split button's header, icons and check marks are made to show the
            // special-sentences item, so its next direct click returns here.
            ManageSpecialSentencesOptions(SpecialSentenceIcon, TerminologyTBSpecialSentences, TerminologyTBSpecialSentencesSuggestions);
            SetIdle();
            Mouse.OverrideCursor = null;
        }
        void TerminologyTBSpecialSentencesSuggestions_Click(object sender, RoutedEventArgs e) {
            TerminologyTBSpecialSentencesSuggestions_Click();
        }

        /// <summary>
        /// Opens the pending special-sentence suggestions. This control is cached under the same
        /// split button key as the sentences manager and is told apart by its type. Its refresh
        /// event is subscribed only on creation.
        /// </summary>
        void TerminologyTBSpecialSentencesSuggestions_Click() {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            _CakeSubdomainsThesaurus.Suggestions.Suggestions suggestionsUC;
            suggestionsUC = this.GetUserControlFromStack<_CakeSubdomainsThesaurus.Suggestions.Suggestions>(TerminologyTBSpecialSentencesButtons);
            if (suggestionsUC == null) {
                suggestionsUC = new _CakeSubdomainsThesaurus.Suggestions.Suggestions();
                suggestionsUC.OnRefreshPendingSuggestions += new _CakeSubdomainsThesaurus.Suggestions.Suggestions.RefreshPendingSuggestionsEventHandler(RefreshPendingSuggestions);
                suggestionsUC.Init(dataStore, Cake.Engine.Enums.SuggestionType.SpecialSentence, false);
            }

            AddUserControlToStack(TerminologyTBSpecialSentencesButtons, suggestionsUC);
            ChangeOption(suggestionsUC, TerminologyTBSpecialSentencesButtons, TerminologyRTI);
            ManageSpecialSentencesOptions(SpecialSentenceSuggestionIcon, TerminologyTBSpecialSentencesSuggestions, TerminologyTBSpecialSentences);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Copies the chosen item's header and the given icon onto the split button and makes the
        /// chosen item the only checked one; TerminologyTBSpecialSentencesButtons_Click relies on
        /// these check marks.
        /// </summary>
        void ManageSpecialSentencesOptions(string image, Fluent.MenuItem menuItem, Fluent.MenuItem otherMenuItem) {
            TerminologyTBSpecialSentencesButtons.Header = menuItem.Header;
            menuItem.IsChecked = true;
            otherMenuItem.IsChecked = false;
            TerminologyTBSpecialSentencesButtons.Icon = image;
            TerminologyTBSpecialSentencesButtons.LargeIcon = image;
        }
        #endregion

		void TerminologyTBTermsIntegrity_Click(object sender, RoutedEventArgs e) {
            TerminologyTBTermsIntegrity_Click();
        }

        /// <summary>
        /// Opens the normalization-conflict (term integrity) view only when
        /// NeedsUserControlReCreateIndexing(false) returns true. Otherwise nothing is shown, though
        /// busy and idle state are still toggled.
        /// </summary>
        void TerminologyTBTermsIntegrity_Click() {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            bool refresh = NeedsUserControlReCreateIndexing(false);

            if (refresh) {
                _CakeTerminology.NormalizationConflictiveTerms.NormalizationConflictiveTermsUserControl uc;
                uc = this.GetUserControlFromStack<_CakeTerminology.NormalizationConflictiveTerms.NormalizationConflictiveTermsUserControl>(TerminologyTBTermsIntegrity);
                if (uc == null) {
                    uc = new _CakeTerminology.NormalizationConflictiveTerms.NormalizationConflictiveTermsUserControl();
                    uc.needRefreshIntegrity += NeedsRefreshingIntegrity;
                    uc.Init(dataStore, this);
                } else {
                    // A cached control re-checks whether its conflicts must be refreshed, rather
                    // than being initialised again.
                    uc.CheckIfMustRefreshConflicts();
                }
                AddUserControlToStack(TerminologyTBTermsIntegrity, uc);
                ChangeOption(uc, TerminologyTBTermsIntegrity, TerminologyRTI);
            }
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Opens the languages view inside the generic super-type wrapper. The inner
        /// LanguagesUserControl and the wrapper's configuration are built only when no wrapper is
        /// cached under LanguagesTB, so an existing wrapper keeps its original contents.
        /// </summary>
        void Languages_Click(object sender, RoutedEventArgs e) {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();

            Domain.CakeElementsWithSuperType.CakeElementWithSuperTypeUserControl ucWpfActivitiesIndicatorsWPF;
            ucWpfActivitiesIndicatorsWPF = this.GetWpfUserControlFromStack<Domain.CakeElementsWithSuperType.CakeElementWithSuperTypeUserControl>(LanguagesTB);

            if (ucWpfActivitiesIndicatorsWPF == null) {
                Domain.LightOntology.Languages.LanguagesUserControl uc = new Domain.LightOntology.Languages.LanguagesUserControl();
                uc.Init(dataStore);

                Domain.CakeElementsWithSuperType.CakeElementWithSuperTypeUserControlConfiguration gucConfiguration;
                // The resource strings give the label and the languages-with-terms text; the
                // boolean flags are passed to the wrapper as they stand.
                gucConfiguration = new Domain.CakeElementsWithSuperType.CakeElementWithSuperTypeUserControlConfiguration(
                    Cake.DomainReuser.Properties.Resources.LanguagesLabel, Cake.DomainReuser.Properties.Resources.LANGUAGEWITHTERMS, true, false, false, uc, true, true);

                ucWpfActivitiesIndicatorsWPF = new Domain.CakeElementsWithSuperType.CakeElementWithSuperTypeUserControl();
                ucWpfActivitiesIndicatorsWPF.NeedRefreshingIntegrity += NeedsRefreshingIntegrity;
                ucWpfActivitiesIndicatorsWPF.Init(gucConfiguration);

            }
            AddUserControlToStack(LanguagesTB, ucWpfActivitiesIndicatorsWPF);

            ChangeOption(ucWpfActivitiesIndicatorsWPF, LanguagesTB, TerminologyRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        void TerminologyTBUnclassifiedTermsGeneratorAndFrequencies_Click(object sender, RoutedEventArgs e) {
            TerminologyTBUnclassifiedTermsGeneratorAndFrequencies_Click();
        }

        /// <summary>
        /// Shows the add-documents view that generates unclassified terms and frequencies, gated
        /// like the integrity view but calling NeedsUserControlReCreateIndexing with true.
        /// </summary>
        void TerminologyTBUnclassifiedTermsGeneratorAndFrequencies_Click() {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            bool refresh = NeedsUserControlReCreateIndexing(true);

            if (refresh) {
                _CakeTerminology.IndexDocumentsWithoutVocabulary.AddDocuments uc;
                uc = this.GetUserControlFromStack<_CakeTerminology.IndexDocumentsWithoutVocabulary.AddDocuments>(TerminologyTBUnclassifiedTermsGeneratorAndFrequencies);
                if (uc == null) {
                    uc = new _CakeTerminology.IndexDocumentsWithoutVocabulary.AddDocuments();
                    // Both events are wired once, at creation, so the terms grid and the integrity
                    // state are refreshed when the control raises them.
                    uc.RefreshTermsDatagrid += new EventHandler(RefreshTermsDatagrid);
                    uc.RefreshIntegrity += new EventHandler(NeedsRefreshingIntegrity);
                    uc.Init(dataStore);
                }

                AddUserControlToStack(TerminologyTBUnclassifiedTermsGeneratorAndFrequencies, uc);
                ChangeOption(uc, TerminologyTBUnclassifiedTermsGeneratorAndFrequencies, TerminologyRTI);
            }
            SetIdle();
            Mouse.OverrideCursor = null;
        }
        #endregion

        #region Morfology
        void TerminologyTBMorfologyRules_Click(object sender, RoutedEventArgs e) {
            TerminologyTBMorfologyRules_Click();
        }

        /// <summary>
        /// Shows the morphology qualifications view, created and initialised with the data store on
        /// first use and reused afterwards.
        /// </summary>
        void TerminologyTBMorfologyRules_Click() {

            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            _CakeTaggingQualifications.Qualifications uc;
            uc = this.GetUserControlFromStack<_CakeTaggingQualifications.Qualifications>(TerminologyTBMorfologyRules);
            if (uc == null) {
                uc = new _CakeTaggingQualifications.Qualifications();
                uc.Init(dataStore);
            }

            AddUserControlToStack(TerminologyTBMorfologyRules, uc);
            ChangeOption(uc, TerminologyTBMorfologyRules, TerminologyRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        void TerminologyTBMorfologyResults_Click(object sender, RoutedEventArgs e) {
        }
        #endregion

        #region Frequencies
        void TerminologyTBFrecuenciesOcurrencesViewpoint_Click(object sender, RoutedEventArgs e) {
            TerminologyTBFrecuenciesOcurrencesViewpoint_Click();
        }
        /// <summary>
        /// Shows the occurrence-frequency results view. A new control gets the window's
        /// progress-bar and status methods as handlers before Init. A cached one instead reloads
        /// its artifact and directory, with no re-subscription.
        /// </summary>
        void TerminologyTBFrecuenciesOcurrencesViewpoint_Click() {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            _CakeTerminology.IndexDocumentsWithoutVocabulary.IndexingResult uc;
            uc = this.GetUserControlFromStack<_CakeTerminology.IndexDocumentsWithoutVocabulary.IndexingResult>(TerminologyTBFrequenciesOcurrencesViewpoint);
            if (uc == null) {
                uc = new _CakeTerminology.IndexDocumentsWithoutVocabulary.IndexingResult();
                uc.InitProgressNeeded += new KnowledgeManagerBaseUserControl.InitProgressEventHandler(InitializeProgressBar);
                uc.SetStatusNeeded += new KnowledgeManagerBaseUserControl.SetStatusEventHandler(SetStatus);
                uc.NextProgressBarValueNeeded += new KnowledgeManagerBaseUserControl.NextProgressBarValueEventHandler(NextProgressBarValue);
                uc.FinalizeProgressBarValueNeeded += new KnowledgeManagerBaseUserControl.FinalizeProgressBarValueEventHandler(FinalizeProgressBar);
                uc.Init(dataStore);
            } else {
                uc.InitArtifact();
                uc.InitDirectory();
            }
            AddUserControlToStack(TerminologyTBFrequenciesOcurrencesViewpoint, uc);

            ChangeOption(uc, TerminologyTBFrequenciesOcurrencesViewpoint, TerminologyRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }
        #endregion
        #endregion

        #endregion

        #region REPOSITORY RIBBON GROUP

        #region MANAGERS

        #region WHITELIST MANAGER
        void WhitelistDictionaryManager_Click(object sender, RoutedEventArgs e) {
            ViewWhitelistUserControl();
        }

        void BlackDictionaryManager_Click(object sender, RoutedEventArgs e) {
            ViewBlacklistUserControl();
        }

        void CakeDictionaryManager_Click(object sender, RoutedEventArgs e) {
            CakeDictionaryManagerFunction();
        }

        void SpellcheckerSettings_Click(object sender, RoutedEventArgs e) {
            SpellcheckerSettings();
        }

        /// <summary>
        /// Shows the spellchecker whitelist manager, initialised with the engine on first use. A
        /// cached manager reloads its list only when canLoadWhiteAndBlacklist is set; otherwise it
        /// shows what it last loaded.
        /// </summary>
        void ViewWhitelistUserControl() {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();

            _CakeSpellcheckerManager.PL.WhitelistManager.WhitelistManagerUserControl wfmWhitelistuc;
            wfmWhitelistuc = this.GetWpfUserControlFromStack<_CakeSpellcheckerManager.PL.WhitelistManager.WhitelistManagerUserControl>(WhitelistDictionaryManager);
            if (wfmWhitelistuc == null) {
                wfmWhitelistuc = new _CakeSpellcheckerManager.PL.WhitelistManager.WhitelistManagerUserControl();
                wfmWhitelistuc.Init(dataStore.Engine);
            } else if (canLoadWhiteAndBlacklist) {
                wfmWhitelistuc.LoadInternal();
            }

            AddUserControlToStack(WhitelistDictionaryManager, wfmWhitelistuc);
            ChangeOption(wfmWhitelistuc, WhitelistDictionaryManager, RepositoryRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Shows the blacklist manager in the same way as the whitelist, except that the first Init
        /// also receives the indexer's index configuration. Reloading is gated by the same
        /// canLoadWhiteAndBlacklist flag.
        /// </summary>
        void ViewBlacklistUserControl() {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            _CakeSpellcheckerManager.PL.BlacklistManager.BlacklistManagerUserControl wfmBlackuc;
            wfmBlackuc = this.GetWpfUserControlFromStack<_CakeSpellcheckerManager.PL.BlacklistManager.BlacklistManagerUserControl>(BlacklistDictionaryManager);
            if (wfmBlackuc == null) {
                wfmBlackuc = new _CakeSpellcheckerManager.PL.BlacklistManager.BlacklistManagerUserControl();
                wfmBlackuc.Init(dataStore.Engine, dataStore.Indexer.IndexConfiguration);
            } else if (canLoadWhiteAndBlacklist) {
                wfmBlackuc.LoadInternal();
            }

            AddUserControlToStack(BlacklistDictionaryManager, wfmBlackuc);
            ChangeOption(wfmBlackuc, BlacklistDictionaryManager, RepositoryRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Asks the user before rebuilding the spellchecker's ontology dictionary, and does nothing
        /// without a data store. On Yes it sets cursor, busy state and status, and relies on
        /// RecalculateCakeDictionaryForSpellchecker to clear them again.
        /// </summary>
        void CakeDictionaryManagerFunction() {
            if (dataStore != null) {

                MessageBoxResult result = MessageBox.Show(Cake.DomainReuser.Properties.Resources.AskIfRecalculateOntologyDictionary,
                                                          Cake.Utilities.WindowExtension.GetCurrentExeTitle(),
                                                          MessageBoxButton.YesNo,
                                                          MessageBoxImage.Information);

                if (result == MessageBoxResult.Yes) {
                    Mouse.OverrideCursor = Cursors.Wait;
                    SetBusy();
                    SetStatus(Cake.DomainReuser.Properties.Resources.CreatingOntologyDictionaryForSpellchecker);
                    RecalculateCakeDictionaryForSpellchecker();
                }
            }
        }

        /// <summary>
        /// Opens the spellchecker settings as a modal dialog over this window with the data store's
        /// engine. The dialog's result is not read.
        /// </summary>
        void SpellcheckerSettings() {
            if (dataStore != null) {
                _CakeSpellcheckerManager.PL.SpellcheckerSettings.SpellcheckerSettingsWindow spellcheckerSettings = new _CakeSpellcheckerManager.PL.SpellcheckerSettings.SpellcheckerSettingsWindow(dataStore.Engine);
                spellcheckerSettings.Owner = Window.GetWindow(this);
                spellcheckerSettings.ShowDialog();
            }
        }

        /// <summary>
        /// Saves the conjugated words of the vocabulary into the spellchecker dictionary, then
        /// resets the status, busy state and cursor set by CakeDictionaryManagerFunction before
        /// showing the outcome, so no wait cursor is shown over the message.
        /// </summary>
        void RecalculateCakeDictionaryForSpellchecker() {
            try {
                string errorMessage = string.Empty;
                bool result = false;
                result = _CakeInverseIndexer.InverseIndexerStaticFunctions.SaveConjugatedWordsFromVocabularyInSpellcheckerDictionary(
                                          dataStore.Engine,
                                          dataStore.Indexer.IndexConfiguration,
                                          ref errorMessage);

                SetStatus(null);
                SetIdle();
                Mouse.OverrideCursor = null;

                // Success needs both a true result and a blank error message. A true result with
                // error text "x" still shows the failure message with "x"; with no error text, the
                // failure message's placeholder is filled with an empty string.
                if (result && string.IsNullOrWhiteSpace(errorMessage)) {
                    MessageBox.Show(Cake.DomainReuser.Properties.Resources.CakeDictionaryProcessSuccessfully,
                    Cake.Utilities.WindowExtension.GetCurrentExeTitle(),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
                } else {
                    MessageBox.Show(string.Format(Cake.DomainReuser.Properties.Resources.CakeDictionaryProcessFailed, errorMessage),
                    Cake.Utilities.WindowExtension.GetCurrentExeTitle(),
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
                }
            } catch (Exception ex) {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(Cake.DomainReuser.Properties.Resources.PleaseCheckLogFile,
                    Cake.Utilities.WindowExtension.GetCurrentExeTitle(),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
