/*
 * Event handlers for ribbon and backstage menu commands in the main window. An Excel relationship
 * import runs in a modal window over the shared dataStore. If the import is accepted, the open
 * views are rebuilt and any row errors appear in a separate grid. Other handlers open the help
 * document, export the engine's model to a file of the user's choice, or open a modal
 * artifacts-retrieval window over the same dataStore.
 */
using System;
using System.Windows;
using DevExpress.Xpf.Core;

using Cake.Utilities;
using Cake.DomainReuser.Domain.Terminology.ExcelImports;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.IndexingAndSearch.Indexing.IndexSRLModels;

using System.Windows.Threading;
using DevExpress.Xpf.Editors.Settings;
using Cake.SpecialSentenceManager.UI;
using System.Collections.Generic;
using DevExpress.Data;
using TBS.IndexingOutput.DAL;
using System.Net.Http;
using DevExpress.XtraSpellChecker;

using System.Windows.Controls;
using Cake.ThesaurusLibrary;


namespace Cake.DomainReuser
{
    /// <summary>
    /// Interaction logic for FluentRibbonKnowledgeMANAGERMenu.xaml
    /// </summary>
    public partial class FluentRibbonKnowledgeMANAGERMenu : Fluent.RibbonWindow
    {
		//
        // RelationshipExtractFromExcelMetadataMap_Click
        // 
        private void relationshipExtractFromExcelMetadataMap_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The extractor works on the window's own dataStore, so an accepted import has
                // already changed the data the rest of the window shows.
                RelationshipTreeExtractorWindow window = new RelationshipTreeExtractorWindow();
                window.Init(dataStore);
                window.Owner = this;

                // ShowDialog returns a nullable bool, so both null and false count as a cancelled
                // import and nothing is refreshed.
                bool? res = window.ShowDialog();
                if (res != null && res.Value == true)
                {
                    // The flag is raised only while the stacked controls are cleared and the
                    // active control is refreshed, then lowered, so it applies to that one rebuild
                    // alone.
                    this.dataStore.ReCreateAllStrucutresFromThesaurusAfterSaveKM = true;
                    this.ClearSCMControlsInStacks();
                    this.RefreshActiveUsercontrol();
                    this.dataStore.ReCreateAllStrucutresFromThesaurusAfterSaveKM = false;
                    // The summary message is filled with the counts of terms and relationships
                    // that the extractor window reports it added.
                    MessageBox.Show(String.Format(Properties.RibbonMenuResources.TERMSANDRSHPSIMPORTEDFROMEXCEL, window.TermsAdded, window.RelationshipsAdded), Title, MessageBoxButton.OK, MessageBoxImage.Information);
                    // The error grid opens only when the import produced a table with at least one
                    // row; a null or empty table skips it.
                    if (window.ErrorsAsDataTable != null && window.ErrorsAsDataTable.Rows.Count > 0)
                    {
                        var firstColumn = new ColumnConfiguration(null, ColumnsTypeEnum.TextBox, TermExtractorResources.COLUMNTERMTITLE, TermExtractorResources.COLUMNTERMTITLE, false);
                        var secondColumn = new ColumnConfiguration(null, ColumnsTypeEnum.TextBox, TermExtractorResources.COLUMNERRORTITLE, TermExtractorResources.COLUMNERRORTITLE, false);
                        List<ColumnConfiguration> columnConfigurations = new List<ColumnConfiguration>();
                        columnConfigurations.Add(firstColumn);
                        columnConfigurations.Add(secondColumn);
                        var datagridConfigurations = new DataGridConfiguration(null, columnConfigurations, null, false, DoubleClickOption);
                        GenericDevExpressForm devExpressForm = new GenericDevExpressForm();
                        // The grid is opened with Show rather than ShowDialog, so it stays open
                        // alongside the main window.
                        devExpressForm.Init(Core.Enums.RQSApp.NONE, null, datagridConfigurations, window.ErrorsAsDataTable);
                        devExpressForm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog, the refresh or the error grid ends here, where it
                // is logged and only a generic import message is shown.
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(Properties.RibbonMenuResources.GENERICEXCELIMPORTERROR, Title, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

		 private void BackStageButtonHelp_Click(object sender, RoutedEventArgs e)
        {
            DocumentationWindow.ShowPfdFile(this, Properties.Settings.Default.HelpFileName, 0);
        }

        private void GenerateVel_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            // Nothing is exported unless the user confirms a file name with OK.
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string vealErrorMessages;

                // The model is exported under the fixed name "ModelTest"; any error messages are
                // shown to the user.
                var result = Oslc.Km.Parsers.v2.Vel.Processor.GenerateVelFile(sfd.FileName, "ModelTest", this.dataStore.Engine, out vealErrorMessages);
                // Messages returned by the generator appear as a warning only when the text is not
                // empty.
                if (!String.IsNullOrEmpty(vealErrorMessages))
                    MessageBox.Show(vealErrorMessages, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void ArtifactsRetrieval_Click(object sender, RoutedEventArgs e)
        {
            var window = new IndexSrlModelsWindow();
            window.Init(dataStore);
            window.ShowDialog();
        }
	}

}
