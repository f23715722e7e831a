/*
 * Gathers per-module configuration from requirement projects and turns it into rows of strings,
 * one row per module, in a fixed column order. WriteOnCSV checks that the license server is
 * reachable and builds quality-database parameters from the selected connection. It then opens a
 * DataBaseManager, gathers pairs of database and project, and passes them with destinationPath to
 * ExportRetrievedProjectsToCsvFile. GetProjectInfoToSetMetricsIntoRowFormat_OLD reads settings
 * from stored block rows only and builds no header.
 * GetProjectInfoToSetMetricsIntoRowFormat_NEW_V15_1_2 walks the live project modules, looks up
 * stored block settings by module code, and builds a header row while it builds the first data
 * row, using AddToHeaderRow and a loaded flag.
 */
#pragma warning disable
namespace Garravik.RmsConnectionManager
{
    #region Using namespaces.
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.VisualBasic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Drawing.Design;
    using Cake.Utilities;
    using Microsoft.VisualBasic.CompilerServices;
    using System.Diagnostics;
    using Cake.Engine;
    using Quarinor.Bll;
    using Quarinor.Licensing;
    #endregion

    public partial class RmsRepositoryUserControlWPF : System.Windows.Controls.UserControl
    {
        #region WriteOnCSV_OLD_methodsV15_1.

        /// <summary>
        /// Builds one row per stored block of every project row whose internalCode is not "-1",
        /// reading each value straight from the project row, the block row and doorsDataBase. Every
        /// optional field pushes either its value or an empty string, and every flag pushes "Y" or
        /// "N", so a value's position in the row identifies its column. No header row is produced.
        /// </summary>
        private List<List<string>> GetProjectInfoToSetMetricsIntoRowFormat_OLD(DataBaseManager dbManager, Quarinor.Dal.IrqaProject.IrqaProjectDataTable projectsToIterate, Quarinor.Face.Doors.Database doorsDataBase, ref bool success)
        {
            // A single buffer is cleared and refilled for each block, and a ToList copy of it is
            // stored as the row, so clearing it for the next block does not empty rows already
            // added.
            List<string> metricsContent = new List<string>();
            List<List<string>> listOfRowsToExport = new List<List<string>>();
            // Replaced for each project row, so it only ever holds the blocks of the project being
            // processed.
            Quarinor.Dal.IrqaBlock.IrqaBlockDataTable projectBlocks = null;

            // Projects are visited in the data table's order, and their rows follow one another in
            // that order in the result.
            foreach (Quarinor.Dal.IrqaProject.IrqaProjectRow row in projectsToIterate)
            {
                // Check if the current row has been selected for batch configuration! 
                if (!(row.internalCode.Equals("-1")))
                {
                    // Get Project blocks.
                    projectBlocks = dbManager.BlockRepository.GetBlocksByProjectForServer(row.id);
                    // A project whose block query returns null or no rows adds nothing to the
                    // output, and the loop moves on to the next project.
                    if ((projectBlocks != null) && (projectBlocks.Rows.Count > 0))
                    {
                        // Each block yields exactly one output row, including the DB connection
                        // fields, which are repeated on every row.
                        foreach (Quarinor.Dal.IrqaBlock.IrqaBlockRow irqaBlockRow in projectBlocks.Rows)
                        {
                            // Prepare collection.
                            metricsContent.Clear();

                            // Required data for creating a baseline. 
                            if ((irqaBlockRow != null))
                            {
                                // Add DOORS Server contructor fields 
                                if ((doorsDataBase != null))
                                {
                                    // Doors version
                                    if ((doorsDataBase.DOORSVersion != null))
                                    {
                                        // The version string is copied as is, so an empty version
                                        // and a null version both end up as an empty cell.
                                        metricsContent.Add(doorsDataBase.DOORSVersion);
                                    }
                                    else
                                    {
                                        // Pushing an empty string instead of skipping keeps the
                                        // DOORSVersion column in the first position for every row.
                                        metricsContent.Add(string.Empty);
                                    }
                                    // Doors Server and Port.
                                    if (doorsDataBase.Server != null && doorsDataBase.Server.Contains("@"))
                                    {
                                        // Server
                                        metricsContent.Add(doorsDataBase.Server.Split('@').Last());
                                        // Port
                                        metricsContent.Add(doorsDataBase.Server.Split('@').First());
                                    }
                                    else
                                    {
                                        // The Server value is read as port@host: for
                                        // "36677@reqhost" the last piece, "reqhost", is pushed as
                                        // the server and the first, "36677", as the port. With two
                                        // or more @ signs only the outer pieces are used. This
                                        // branch runs when Server is null or has no @.
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Doors Aditional parameters.
                                    if ((doorsDataBase.AdditionalParameters != null))
                                    {
                                        // AdditionalParameters goes into a single cell unchanged,
                                        // and any commas it holds are kept.
                                        metricsContent.Add(doorsDataBase.AdditionalParameters);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }
                                }


                                // The project columns come from the outer project row, so every
                                // block of one project repeats the same path, name and code.
                                if ((row != null))
                                {
                                    // Project Location.
                                    if (!row.IsPathNull())
                                    {
                                        // The typed-row Is...Null checks come first because
                                        // reading a DBNull column through a typed DataSet property
                                        // throws StrongTypingException.
                                        metricsContent.Add(row.Path);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Project Name.
                                    if (!row.IsNameNull())
                                    {
                                        metricsContent.Add(row.Name);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Project Code.
                                    if (!row.IsinternalCodeNull())
                                    {
                                        // The code written here is never "-1", because such rows
                                        // were filtered out above.
                                        metricsContent.Add(row.internalCode);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }
                                }




                                if ((irqaBlockRow != null))
                                {
                                    // Module Code.
                                    if (!irqaBlockRow.IsinternalCodeNull())
                                    {
                                        // The block's own internalCode identifies the module in
                                        // the row.
                                        metricsContent.Add(irqaBlockRow.internalCode);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Module Name.
                                    if (!irqaBlockRow.IsNameNull())
                                    {
                                        metricsContent.Add(irqaBlockRow.Name);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Module Path.
                                    if (!row.IsPathNull())
                                    {
                                        // Module Path takes the project row's Path, so this column
                                        // always matches Project Location.
                                        metricsContent.Add(row.Path);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Module "full" path.
                                    if (!irqaBlockRow.IsNameNull() && !row.IsPathNull())
                                    {
                                        // Path and Name are joined with no separator: Path
                                        // "/Specs/" and Name "Reqs" give "/Specs/Reqs", while Path
                                        // "/Specs" gives "/SpecsReqs". The value is empty unless
                                        // both parts are present.
                                        metricsContent.Add(row.Path + irqaBlockRow.Name);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }


                                    // Module CustomCode attribute.
                                    if (!irqaBlockRow.IsCustomIdentifierNull())
                                    {
                                        // The custom identifier is copied as stored, with no
                                        // trimming or escaping.
                                        metricsContent.Add(irqaBlockRow.CustomIdentifier);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Module filter attribute.
                                    if (!irqaBlockRow.IsconditionFieldNameNull())
                                    {
                                        metricsContent.Add(irqaBlockRow.conditionFieldName);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Module filter type.
                                    if (!irqaBlockRow.IsconditionFieldTypeNull())
                                    {
                                        // Enum.GetName turns the stored numeric filter type into
                                        // the member name of RequirementFilterType. A number that
                                        // matches no member returns null, and that null is added
                                        // to the row as is.
                                        metricsContent.Add(Enum.GetName(typeof(Quarinor.Face.Filters.RequirementFilterType), irqaBlockRow.conditionFieldType));
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Module filter operator.
                                    if (!irqaBlockRow.IsconditionOperatorNull())
                                    {
                                        metricsContent.Add(irqaBlockRow.conditionOperator);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Module filter value.
                                    if (!irqaBlockRow.IsconditionFieldValueNull())
                                    {
                                        metricsContent.Add(irqaBlockRow.conditionFieldValue);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Save quality in DOORS.
                                    if (irqaBlockRow.NullableSaveQualityInRMS == true)
                                    {
                                        // Comparing with true means only an explicit true gives
                                        // "Y"; false, or a value the row reports as missing, gives
                                        // "N".
                                        metricsContent.Add("Y");
                                    }
                                    else
                                    {
                                        metricsContent.Add("N");
                                    }

                                    // Notify authors about low quality.
                                    if (!irqaBlockRow.IsSendNotificationsNull() && irqaBlockRow.SendNotifications)
                                    {
                                        // The null check must run first so that SendNotifications
                                        // is read only when the column holds a value; a DBNull
                                        // column counts as "N".
                                        metricsContent.Add("Y");
                                    }
                                    else
                                    {
                                        metricsContent.Add("N");
                                    }

                                    // Project Manager report Email Addresses.
                                    string emails = irqaBlockRow.GetEmails();
                                    // GetEmails returns the addresses as one string; a result that
                                    // is null or only whitespace becomes an empty cell.
                                    if (!string.IsNullOrWhiteSpace(emails))
                                    {
                                        metricsContent.Add(emails);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Project Manager report Shared Folder.
                                    string sharedFolder = string.Empty;
                                    if (irqaBlockRow != null)
                                    {
                                        string sharedFolderOption1 = null;
                                        string sharedFolderOption2 = null;
                                        string sharedFolderOption3 = null;
                                        // GetSharedFolderConfiguration fills four values by
                                        // reference, but only the folder itself is exported; the
                                        // three option values are discarded.
                                        irqaBlockRow.GetSharedFolderConfiguration(ref sharedFolder, ref sharedFolderOption1, ref sharedFolderOption2, ref sharedFolderOption3);
                                    }
                                    if (!string.IsNullOrWhiteSpace(sharedFolder))
                                    {
                                        metricsContent.Add(sharedFolder);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Include header.
                                    if (irqaBlockRow.NullableIncludeHeader)
                                    {
                                        // Include header, include description and user stats are
                                        // each turned into "Y" or "N" straight from the row's
                                        // Nullable... boolean properties.
                                        metricsContent.Add("Y");
                                    }
                                    else
                                    {
                                        metricsContent.Add("N");
                                    }

                                    // Include description.
                                    if (irqaBlockRow.NullableIncludeDescription)
                                    {
                                        metricsContent.Add("Y");
                                    }
                                    else
                                    {
                                        metricsContent.Add("N");
                                    }

                                    // Display user stats.
                                    if (irqaBlockRow.NullableShowUserInformation)
                                    {
                                        metricsContent.Add("Y");
                                    }
                                    else
                                    {
                                        metricsContent.Add("N");
                                    }

                                    // Module metrics comment.
                                    if (!string.IsNullOrWhiteSpace(irqaBlockRow.NullableMetricsDescription))
                                    {
                                        // A comment that is only whitespace is written as empty,
                                        // so a blank comment and a missing comment give the same
                                        // cell.
                                        metricsContent.Add(irqaBlockRow.NullableMetricsDescription);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Recalculate formal representation for RAT overlapping.
                                    if (irqaBlockRow.NullableRebuildRepresentation)
                                    {
                                        metricsContent.Add("Y");
                                    }
                                    else
                                    {
                                        // After this flag the Metrics Set Baseline Id column is
                                        // always pushed as an empty string, because no source for
                                        // it is read here.
                                        metricsContent.Add("N");
                                    }

                                    // Metrics Set Baseline Id.
                                    metricsContent.Add(string.Empty);


                                    // Custom Report Shared Folder - Extension File.
                                    string batchCustomReportExtensionFile = null;
                                    bool batchCustomReportShowAll = false;
                                    string batchCustomReportDestinationFolder = null;
                                    string[] batchCustomReportSharedFolderAdditionalParameters = null;

                                    // GetBatchCustomReportParameters fills the shared-folder
                                    // report's extension file, show-all flag, destination folder
                                    // and extra parameters by reference from the block row.
                                    IrqaBlockBL.GetBatchCustomReportParameters(irqaBlockRow, ref batchCustomReportExtensionFile, ref batchCustomReportShowAll, ref batchCustomReportDestinationFolder, ref batchCustomReportSharedFolderAdditionalParameters);
                                    if (!string.IsNullOrWhiteSpace(batchCustomReportExtensionFile))
                                    {
                                        metricsContent.Add(batchCustomReportExtensionFile);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Custom Report Shared Folder - Show All Requirements.
                                    if (batchCustomReportShowAll)
                                    {
                                        metricsContent.Add("Y");
                                    }
                                    else
                                    {
                                        metricsContent.Add("N");
                                    }

                                    // Custom Report Shared Folder - Destination Folder.
                                    if (!string.IsNullOrWhiteSpace(batchCustomReportDestinationFolder))
                                    {
                                        metricsContent.Add(batchCustomReportDestinationFolder);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Custom Report Shared Folder - Additional Parameters.
                                    if (batchCustomReportSharedFolderAdditionalParameters != null && batchCustomReportSharedFolderAdditionalParameters.Length > 0)
                                    {
                                        // The extra parameters are joined with commas, so
                                        // {"a","b"} becomes the single cell "a,b".
                                        metricsContent.Add(string.Join(",", batchCustomReportSharedFolderAdditionalParameters));
                                    }
                                    else                                    
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Custom Report by Email - Destination Email Addresses.
                                    string batchCustomReportByEmailDestinationEmailAddresses = null;
                                    string batchCustomReportByEmailReportExtensionFile = null;
                                    // The show-all variable is reused for the by-email report, so
                                    // it is reset to false first; otherwise the shared-folder
                                    // value would carry over into the by-email column.
                                    batchCustomReportShowAll = false;
                                    string[] batchCustomReportByEmailEmailAdditionalParameters = null;

                                    // GetBatchCustomReportByEmailParameters fills the by-email
                                    // report's destination addresses, extension file, show-all
                                    // flag and extra parameters in the same by-reference way.
                                    IrqaBlockBL.GetBatchCustomReportByEmailParameters(irqaBlockRow, ref batchCustomReportByEmailDestinationEmailAddresses, ref batchCustomReportByEmailReportExtensionFile, ref batchCustomReportShowAll, ref batchCustomReportByEmailEmailAdditionalParameters);
                                    if (!string.IsNullOrWhiteSpace(batchCustomReportByEmailDestinationEmailAddresses))
                                    {
                                        metricsContent.Add(batchCustomReportByEmailDestinationEmailAddresses);
                                    }
                                    else                                    
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Custom Report by Email - Extension File.
                                    if (!string.IsNullOrWhiteSpace(batchCustomReportByEmailReportExtensionFile))
                                    {
                                        metricsContent.Add(batchCustomReportByEmailReportExtensionFile);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Custom Report by Email - Show All Requirements.
                                    if (batchCustomReportShowAll)
                                    {
                                        metricsContent.Add("Y");
                                    }
                                    else
                                    {
                                        metricsContent.Add("N");
                                    }

                                    // Custom Report by Email - Additional Parameters.
                                    if (batchCustomReportByEmailEmailAdditionalParameters != null && batchCustomReportByEmailEmailAdditionalParameters.Length > 0)
                                    {
                                        // The by-email extra parameters are also comma-joined into
                                        // one cell, so an array of length zero and a null array
                                        // both give an empty cell.
                                        metricsContent.Add(string.Join(",", batchCustomReportByEmailEmailAdditionalParameters));
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }


                                }

                            }
                            // LastColumn, Next Iteration 

                            listOfRowsToExport.Add(metricsContent.ToList<string>());
                        }
                    }
                }
            }

            // success is only ever raised to true here and never lowered, so a caller must set it
            // to false beforehand to tell an empty result apart.
            if (listOfRowsToExport != null && listOfRowsToExport.Count > 0)
            {
                success = true;
            }

            // The list is returned even when empty, never as null.
            return listOfRowsToExport;
        }

        /// <summary>
        /// Builds one row per live module of every project whose Code is not "-1" and whose
        /// database is exactly Quarinor.Face.Doors.Database. For each row it looks up the module's
        /// stored block by code to fill configuration columns, using defaults when none matches.
        /// The header row, collected during the first module, goes in at index 0 of the result once
        /// at least one data row exists.
        /// </summary>
        private List<List<string>> GetProjectInfoToSetMetricsIntoRowFormat_NEW_V15_1_2(DataBaseManager dbManager, List<Tuple<Quarinor.Face.IDatabase, Quarinor.Face.IProject>> projectsToIterate, ref bool success)
        {
            // success starts as false and is recomputed from the row count at the end, so the
            // caller's earlier value never leaks through.
            success = false;

            // The output rows, plus one buffer that is reused for the module being processed and
            // one list for the header row.
            List<List<string>> listOfRowsToExport = new List<List<string>>();
            List<string> metricsContent = new List<string>();
            List<string> headerRowInfo = new List<string>();

            // Stays false until the first module's row is finished. While it is false, every
            // AddToHeaderRow call records a column name, so the header is built exactly once, in
            // the same order as the data cells.
            bool headerRowInfoLoaded = false;

            Quarinor.Face.Doors.Database doorsDataBase = null;
            Quarinor.Face.IProject project = null;
            Quarinor.Face.IDatabase db = null;
            string modulePath = string.Empty;

            // The starting 0 is always overwritten by GetIdByProject before it is read.
            int? projectId = 0;
            Quarinor.Dal.IrqaBlock.IrqaBlockDataTable projectBlocks = null;
            // Maps a block's internalCode to its stored block row for the current project. It is
            // reused across projects: cleared when the next project has blocks, and set to null
            // when it has none.
            Dictionary<string, Quarinor.Dal.IrqaBlock.IrqaBlockRow> dictProjectBlocks = null;

            Quarinor.Dal.IrqaBlock.IrqaBlockRow projectBlockAditionalInfo = null;

            // All per-module output values are declared here and reset before each module, so a
            // module without stored settings gets empty strings, or null for the report and
            // process fields, instead of the previous module's values.
            string customIdentifier = string.Empty;
            string conditionFieldName = string.Empty;
            string conditionFieldType = string.Empty;
            string conditionOperator = string.Empty;
            string conditionFieldValue = string.Empty;
            string filterByView = string.Empty;
            string conditionSaveQualityInRMS = string.Empty;
            string conditionSendNotifications = string.Empty;
            string conditionEmails = string.Empty;
            string conditionSharedFolder = string.Empty;
            string conditionIncludeHeader = string.Empty;
            string conditionIncludeDescription = string.Empty;
            string conditionShowUserInformation = string.Empty;
            string conditionMetricsDescription = string.Empty;
            string conditionRebuildRepresentation = string.Empty;
            string batchCustomReportExtensionFile = null;
            string batchCustomReportShowAll = null;
            string batchCustomReportDestinationFolder = null;
            string batchCustomReportEmailAdditionalParameters = null;
            string batchCustomReportByEmailDestinationEmailAddresses = null;
            string batchCustomReportByEmailReportExtensionFile = null;
            string batchCustomReportByEmailShowAll = null;
            string batchCustomReportByEmailAdditionalParameters = null;
            string batchProcessQuality = null;
            string batchProcessVerification = null;
            string batchProcessValidation = null;


            // Each tuple pairs a project with the database it came from, so projects from
            // different connections can be mixed in one list.
            foreach (Tuple<Quarinor.Face.IDatabase, Quarinor.Face.IProject> tup in projectsToIterate)
            {
                // Project is read before the skip test because the test uses its Code.
                project = tup.Item2;
                // Check if the current row has been selected for batch configuration! 
                if (!(project.Code.Equals("-1")))
                {
                    // db is only assigned for projects that pass the "-1" test.
                    db = tup.Item1;
                    // This is an exact type match, so a subclass of Quarinor.Face.Doors.Database is
                    // skipped along with any other database type.
                    if (db.GetType() == typeof(Quarinor.Face.Doors.Database))
                    {
                        // The cast cannot fail because the exact type match has just been checked,
                        // so doorsDataBase is not null for the modules of this project.
                        doorsDataBase = (Quarinor.Face.Doors.Database)tup.Item1;
                        // The project's Location serves as the value for Project Location, Module
                        // Path and the prefix of Module full path.
                        modulePath = project.Location;
                        // Get Project blocks.
                        projectId = dbManager.ProjectRepository.GetIdByProject(project);
                        // A project that the repository cannot identify yields no id and no stored
                        // blocks, so its modules are still exported but with default configuration
                        // values.
                        if (projectId.HasValue)
                        {
                            projectBlocks = dbManager.BlockRepository.GetBlocksByProjectForServer(projectId.Value);
                        }
                        else
                        {
                            projectBlocks = null;
                        }

                        // Count here is the typed table's row count; a null table and an empty
                        // table both lead to a null dictionary below.
                        if ((projectBlocks != null) && (projectBlocks.Count > 0))
                        {
                            // Create a dictionary with the project blocks so , later , it is possible to use the module code
                            // to locate a 'IrqaBlockRow'.  
                            if (dictProjectBlocks != null)
                            {
                                // The existing dictionary is emptied rather than replaced, so no
                                // entries from the previous project stay in it.
                                dictProjectBlocks.Clear();
                            }
                            else
                            {
                                dictProjectBlocks = new Dictionary<string, Quarinor.Dal.IrqaBlock.IrqaBlockRow>();
                            }

                            // Polulate  'Dictionary<string, Quarinor.Dal.IrqaBlock.IrqaBlockRow>' With Project Blocks
                            foreach (Quarinor.Dal.IrqaBlock.IrqaBlockRow projectBlockEntry in projectBlocks)
                            {
                                // Blocks whose internalCode is DBNull cannot be matched to a
                                // module and are left out of the map.
                                if (!projectBlockEntry.IsinternalCodeNull())
                                {
                                    // Dictionary.Add throws ArgumentException when two stored
                                    // blocks share the same internalCode, which ends the whole
                                    // row-building call.
                                    dictProjectBlocks.Add(projectBlockEntry.internalCode, projectBlockEntry);
                                }
                            }
                        }
                        else
                        {
                            // Setting the map to null, rather than leaving it in place, stops a
                            // later lookup from finding blocks that belong to an earlier project.
                            dictProjectBlocks = null;
                        }

                        // Project blocks to be iterated.
                        if (project.Blocks != null && project.Blocks.Count() > 0)
                        {
                            // The output values are cleared here for each project and again for
                            // each module at the start of the Module Data block, so no setting
                            // carries over between projects or modules.
                            projectBlockAditionalInfo = null;
                            customIdentifier = string.Empty;
                            conditionFieldName = string.Empty;
                            conditionFieldType = string.Empty;
                            conditionOperator = string.Empty;
                            conditionFieldValue = string.Empty;
                            filterByView = string.Empty;
                            conditionSaveQualityInRMS = string.Empty;
                            conditionSendNotifications = string.Empty;
                            conditionEmails = string.Empty;
                            conditionSharedFolder = string.Empty;
                            conditionIncludeHeader = string.Empty;
                            conditionIncludeDescription = string.Empty;
                            conditionShowUserInformation = string.Empty;
                            conditionMetricsDescription = string.Empty;
                            conditionRebuildRepresentation = string.Empty;
                            batchCustomReportExtensionFile = null;
                            batchCustomReportShowAll = null;
                            batchCustomReportDestinationFolder = null;
                            batchCustomReportEmailAdditionalParameters = null;
                            batchCustomReportByEmailDestinationEmailAddresses = null;
                            batchCustomReportByEmailReportExtensionFile = null;
                            batchCustomReportByEmailShowAll = null;
                            batchCustomReportByEmailAdditionalParameters = null;
                            batchProcessQuality = null;
                            batchProcessVerification = null;
                            batchProcessValidation = null;

                            // Every module of the live project produces a row, whether or not a
                            // stored block with the same code exists.
                            foreach (Quarinor.Face.IBlock module in project.Blocks)
                            {
                                // Prepare collection.
                                metricsContent.Clear();

                                // Check if this module belongs to the project blocks
                                projectBlockAditionalInfo = null;
                                // The lookup is skipped when no stored blocks exist, and
                                // projectBlockAditionalInfo stays null, which selects the default
                                // values.
                                if (dictProjectBlocks != null && dictProjectBlocks.Count > 0)
                                {
                                    // A code that is not found leaves the out variable null.
                                    // Dictionary.TryGetValue throws ArgumentNullException if
                                    // module.Code is null.
                                    dictProjectBlocks.TryGetValue(module.Code, out projectBlockAditionalInfo);
                                }

                                // Add DOORS Server contructor fields 
                                if ((doorsDataBase != null))
                                {
                                    // Doors version
                                    AddToHeaderRow(headerRowInfo, "DoorsVersion", headerRowInfoLoaded);

                                    // Each column is written right after its header name, so
                                    // headerRowInfo and metricsContent grow in step for the first
                                    // module.
                                    if ((doorsDataBase.DOORSVersion != null))
                                    {
                                        metricsContent.Add(doorsDataBase.DOORSVersion);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }
                                    // Doors Server and Port.
                                    if (db.Server != null && db.Server.Contains("@"))
                                    {
                                        // Server
                                        AddToHeaderRow(headerRowInfo, "DoorsServer", headerRowInfoLoaded);
                                        // The database's Server string is read as port@host:
                                        // "36677@reqhost" gives server "reqhost" and, below, port
                                        // "36677".
                                        metricsContent.Add(db.Server.Split('@').Last());
                                        // Port
                                        AddToHeaderRow(headerRowInfo, "DoorsPort", headerRowInfoLoaded);
                                        metricsContent.Add(db.Server.Split('@').First());
                                    }
                                    else
                                    {
                                        // Server
                                        AddToHeaderRow(headerRowInfo, "DoorsServer", headerRowInfoLoaded);
                                        // Without an @, both the server and the port cells are
                                        // written empty, so the row keeps the same width as the
                                        // header.
                                        metricsContent.Add(string.Empty);
                                        // Port
                                        AddToHeaderRow(headerRowInfo, "DoorsPort", headerRowInfoLoaded);
                                        metricsContent.Add(string.Empty);
                                    }

                                    // Doors Aditional parameters.
                                    AddToHeaderRow(headerRowInfo, "Doors Additional Parameters", headerRowInfoLoaded);

                                    // The additional parameters are copied unchanged; commas in
                                    // them are not replaced here.
                                    if ((doorsDataBase.AdditionalParameters != null))
                                    {
                                        metricsContent.Add(doorsDataBase.AdditionalParameters);
                                    }
                                    else
                                    {
                                        metricsContent.Add(string.Empty);
                                    }
                                }

                                // Project Data
                                {
                                    // Project Location.
                                    AddToHeaderRow(headerRowInfo, "Project Location", headerRowInfoLoaded);
                                    // modulePath holds the project's Location, set once per
                                    // project.
                                    metricsContent.Add(modulePath);
                                    // Project Name.
                                    AddToHeaderRow(headerRowInfo, "Project Name", headerRowInfoLoaded);
                                    metricsContent.Add(project.Name);
                                    // Project Code.
                                    AddToHeaderRow(headerRowInfo, "Project Code", headerRowInfoLoaded);
                                    metricsContent.Add(project.Code);
                                }

                                // Module Data
                                {
                                    // Module Code.
                                    AddToHeaderRow(headerRowInfo, "Module Code", headerRowInfoLoaded);
                                    // The live module's code is written, which is also the key
                                    // used for the stored-block lookup above.
                                    metricsContent.Add(module.Code);

                                    // Module Name.
                                    AddToHeaderRow(headerRowInfo, "Module Name", headerRowInfoLoaded);
                                    metricsContent.Add(module.Name);

                                    // Module Path.
                                    AddToHeaderRow(headerRowInfo, "Module Path", headerRowInfoLoaded);
                                    // Module Path repeats the project Location, because no
                                    // module-specific path is read.
                                    metricsContent.Add(modulePath);

                                    // Module "full" path.
                                    AddToHeaderRow(headerRowInfo, "Module full path", headerRowInfoLoaded);
                                    // Plain concatenation with no separator: Location "/Specs/"
                                    // and module "Reqs" give "/Specs/Reqs".
                                    metricsContent.Add(modulePath + module.Name);


                                    // Module CustomCode attribute.
                                    customIdentifier = string.Empty;
                                    conditionFieldName = string.Empty;
                                    conditionFieldType = string.Empty;
                                    conditionOperator = string.Empty;
                                    conditionFieldValue = string.Empty;
                                    filterByView = string.Empty;
                                    conditionSaveQualityInRMS = string.Empty;
                                    conditionSendNotifications = string.Empty;
                                    conditionEmails = string.Empty;
                                    conditionSharedFolder = string.Empty;
                                    conditionIncludeHeader = string.Empty;
                                    conditionIncludeDescription = string.Empty;
                                    conditionShowUserInformation = string.Empty;
                                    conditionMetricsDescription = string.Empty;
                                    conditionRebuildRepresentation = string.Empty;
                                    batchCustomReportExtensionFile = null;
                                    batchCustomReportShowAll = null;
                                    batchCustomReportDestinationFolder = null;
                                    batchCustomReportEmailAdditionalParameters = null;
                                    batchCustomReportByEmailDestinationEmailAddresses = null;
                                    batchCustomReportByEmailReportExtensionFile = null;
                                    batchCustomReportByEmailShowAll = null;
                                    batchCustomReportByEmailAdditionalParameters = null;
                                    batchProcessQuality = null;
                                    batchProcessVerification = null;
                                    batchProcessValidation = null;

                                    // Only a matching stored block changes the defaults. Without
                                    // one, every Y/N column stays empty rather than "N", and the
                                    // report and process columns stay null.
                                    if (projectBlockAditionalInfo != null)
                                    {
                                        // Each typed column is tested with its Is...Null method
                                        // before it is read, because a typed DataSet property
                                        // throws StrongTypingException on DBNull.
                                        if (!projectBlockAditionalInfo.IsCustomIdentifierNull())
                                        {
                                            customIdentifier = projectBlockAditionalInfo.CustomIdentifier;
                                        }

                                        if (!projectBlockAditionalInfo.IsconditionFieldNameNull())
                                        {
                                            conditionFieldName = projectBlockAditionalInfo.conditionFieldName;
                                        }

                                        if (!projectBlockAditionalInfo.IsconditionFieldTypeNull())
                                        {
                                            // Enum.GetName turns the stored numeric type into a
                                            // RequirementFilterType member name, and gives null
                                            // for a number with no matching member.
                                            conditionFieldType = Enum.GetName(typeof(Quarinor.Face.Filters.RequirementFilterType), projectBlockAditionalInfo.conditionFieldType);
                                        }

                                        if (!projectBlockAditionalInfo.IsconditionOperatorNull())
                                        {
                                            conditionOperator = projectBlockAditionalInfo.conditionOperator;
                                        }

                                        if (!projectBlockAditionalInfo.IsconditionFieldValueNull())
                                        {
                                            conditionFieldValue = projectBlockAditionalInfo.conditionFieldValue;
                                        }

                                        if (!projectBlockAditionalInfo.IsFilterByViewNull())
                                        {
                                            // Filter-by-view is guarded by IsFilterByViewNull but
                                            // read through NullableFilterByView.
                                            filterByView = projectBlockAditionalInfo.NullableFilterByView;
                                        }

                                        // Only an explicit true gives "Y". Once a block matched, a
                                        // false or missing value gives "N".
                                        if (projectBlockAditionalInfo.NullableSaveQualityInRMS == true)
                                        {
                                            conditionSaveQualityInRMS = "Y";
                                        }
                                        else
                                        {
                                            conditionSaveQualityInRMS = "N";
                                        }

                                        // SendNotifications is read only after its null check, and
                                        // DBNull counts as "N".
                                        if (!projectBlockAditionalInfo.IsSendNotificationsNull() && projectBlockAditionalInfo.SendNotifications)
                                        {
                                            conditionSendNotifications = "Y";
                                        }
                                        else
                                        {
                                            conditionSendNotifications = "N";
                                        }

                                        // Addresses that are null or only whitespace leave
                                        // conditionEmails as the empty string set above.
                                        string emails = projectBlockAditionalInfo.GetEmails();
                                        if (!string.IsNullOrWhiteSpace(emails))
                                        {
                                            conditionEmails = emails;
                                        }

                                        string sharedFolder = null;
                                        Quarinor.Dal.IrqaBlock.IrqaBlockRow row2get3Values = projectBlockAditionalInfo;
                                        if (row2get3Values != null)
                                        {
                                            string sharedFolderOption1 = null;
                                            string sharedFolderOption2 = null;
                                            string sharedFolderOption3 = null;
                                            // Only the folder returned by
                                            // GetSharedFolderConfiguration is exported; the three
                                            // option values are discarded.
                                            row2get3Values.GetSharedFolderConfiguration(ref sharedFolder, ref sharedFolderOption1, ref sharedFolderOption2, ref sharedFolderOption3);
                                        }
                                        // A blank folder keeps the empty default, so only a real
                                        // folder name reaches the Project Manager report Shared
                                        // Folder column.
                                        if (!string.IsNullOrWhiteSpace(sharedFolder))
                                        {
                                            conditionSharedFolder = sharedFolder;
                                        }

                                        // Include header, include description and user stats
                                        // become "Y" or "N" straight from the block's boolean
                                        // properties.
                                        if (projectBlockAditionalInfo.NullableIncludeHeader)
                                        {
                                            conditionIncludeHeader = "Y";
                                        }
                                        else
                                        {
                                            conditionIncludeHeader = "N";
                                        }

                                        if (projectBlockAditionalInfo.NullableIncludeDescription)
                                        {
                                            conditionIncludeDescription = "Y";
                                        }
                                        else
                                        {
                                            conditionIncludeDescription = "N";
                                        }

                                        if (projectBlockAditionalInfo.NullableShowUserInformation)
                                        {
                                            conditionShowUserInformation = "Y";
                                        }
                                        else
                                        {
                                            conditionShowUserInformation = "N";
                                        }

                                        // The metrics comment is taken exactly as returned, with
                                        // no whitespace check, so whatever the property yields,
                                        // even null, goes into the cell.
                                        conditionMetricsDescription = projectBlockAditionalInfo.NullableMetricsDescription;


                                        // Rebuild representation becomes "Y" or "N" from its
                                        // boolean property.
                                        if (projectBlockAditionalInfo.NullableRebuildRepresentation)
                                        {
                                            conditionRebuildRepresentation = "Y";
                                        }
                                        else
                                        {
                                            conditionRebuildRepresentation = "N";
                                        }

                                        // The by-reference call needs a bool, so a local flag
                                        // receives it and is then turned into the "Y" or "N" text
                                        // the row uses.
                                        bool batchCustomReportShowAllAux = false;
                                        string[] batchCustomReportSharedFolderAdditionalParameters = null;
                                        // The extension file and destination folder are written
                                        // straight into the outer locals, so they go out exactly
                                        // as GetBatchCustomReportParameters sets them.
                                        IrqaBlockBL.GetBatchCustomReportParameters(projectBlockAditionalInfo, ref batchCustomReportExtensionFile, ref batchCustomReportShowAllAux, ref batchCustomReportDestinationFolder, ref batchCustomReportSharedFolderAdditionalParameters);
                                        if (batchCustomReportShowAllAux)
                                        {
                                            batchCustomReportShowAll = "Y";
                                        }
                                        else
                                        {
                                            batchCustomReportShowAll = "N";
                                        }

                                        // The shared-folder report's extra parameters are joined
                                        // with commas into
                                        // batchCustomReportEmailAdditionalParameters, and
                                        // EscapeComma later turns those commas into semicolons:
                                        // {"a","b"} becomes "a,b" and then "a;b".
                                        if (batchCustomReportSharedFolderAdditionalParameters != null && batchCustomReportSharedFolderAdditionalParameters.Length > 0)
                                        {
                                            batchCustomReportEmailAdditionalParameters = string.Join(",", batchCustomReportSharedFolderAdditionalParameters);
                                        }
                                        else
                                        {
                                            // A null or empty array gives an empty string, which
                                            // EscapeComma returns unchanged.
                                            batchCustomReportEmailAdditionalParameters = string.Empty;
                                        }

                                        bool batchCustomReportByEmailShowAllAux = false;
                                        string[] batchCustomReportByEmailEmailAdditionalParameters = null;
                                        // The by-email report's addresses and extension file also
                                        // go straight into the outer locals, and its show-all flag
                                        // comes back through its own local bool.
                                        IrqaBlockBL.GetBatchCustomReportByEmailParameters(projectBlockAditionalInfo, ref batchCustomReportByEmailDestinationEmailAddresses, ref batchCustomReportByEmailReportExtensionFile, ref batchCustomReportByEmailShowAllAux, ref batchCustomReportByEmailEmailAdditionalParameters);
                                        if (batchCustomReportByEmailShowAllAux)
                                        {
                                            batchCustomReportByEmailShowAll = "Y";
                                        }
                                        else
                                        {
                                            batchCustomReportByEmailShowAll = "N";
                                        }

                                        if (batchCustomReportByEmailEmailAdditionalParameters != null && batchCustomReportByEmailEmailAdditionalParameters.Length > 0)
                                        {
                                            // Joined with commas here; EscapeComma turns them into
                                            // semicolons when the cell is written.
                                            batchCustomReportByEmailAdditionalParameters = string.Join(",", batchCustomReportByEmailEmailAdditionalParameters);
                                        }
                                        else
                                        {
                                            batchCustomReportByEmailAdditionalParameters = string.Empty;
                                        }


                                        if (!projectBlockAditionalInfo.IsprocessQualityNull())
                                        {
                                            // A stored value of 0 maps to true, which exports as
                                            // "N"; any other value exports as "Y". For example, 0
                                            // gives "N" and 2 gives "Y".
                                            bool? processQuality = ((projectBlockAditionalInfo.NullableProcessQuality == 0) ? ((bool?)true) : ((bool?)false));

                                            // GetValueOrDefault reads the flag computed above,
                                            // which always has a value here.
                                            if (processQuality.GetValueOrDefault())
                                            {
                                                batchProcessQuality = "N";
                                            }
                                            else
                                            {
                                                batchProcessQuality = "Y";
                                            }

                                        }

                                        // Same rule for verification: a stored 0 gives "N" and any
                                        // other number gives "Y"; a DBNull column leaves the value
                                        // null.
                                        if (!projectBlockAditionalInfo.IsprocessVerificationNull())
                                        {
                                            bool? processVerification = ((projectBlockAditionalInfo.NullableProcessVerification == 0) ? ((bool?)true) : ((bool?)false));

                                            if (processVerification.GetValueOrDefault())
                                            {
                                                batchProcessVerification = "N";


                                            }
                                            else
                                            {
                                                batchProcessVerification = "Y";
                                            }

                                        }

                                        // Same rule for validation: a stored 0 gives "N", any
                                        // other number gives "Y", and DBNull leaves null.
                                        if (!projectBlockAditionalInfo.IsprocessValidationNull())
                                        {
                                            bool? processValidation = ((projectBlockAditionalInfo.NullableProcessValidation == 0) ? ((bool?)true) : ((bool?)false));

                                            if (processValidation.GetValueOrDefault())
                                            {
                                                batchProcessValidation = "N";
                                            }
                                            else
                                            {
                                                batchProcessValidation = "Y";
                                            }
                                        }


                                    }

                                    // From here on every configured value is written in a fixed
                                    // order. The AddToHeaderRow calls and the metricsContent.Add
                                    // calls must stay paired one to one, or header and data
                                    // columns will no longer line up.
                                    AddToHeaderRow(headerRowInfo, "Module CustomCode attribute", headerRowInfoLoaded);
                                    metricsContent.Add(customIdentifier);

                                    AddToHeaderRow(headerRowInfo, "Module filter attribute", headerRowInfoLoaded);
                                    metricsContent.Add(conditionFieldName);

                                    AddToHeaderRow(headerRowInfo, "Module filter Type", headerRowInfoLoaded);
                                    metricsContent.Add(conditionFieldType);

                                    AddToHeaderRow(headerRowInfo, "Module filter operator", headerRowInfoLoaded);
                                    metricsContent.Add(conditionOperator);

                                    AddToHeaderRow(headerRowInfo, "Module filter value", headerRowInfoLoaded);
                                    metricsContent.Add(conditionFieldValue);

                                    AddToHeaderRow(headerRowInfo, "Module filter by view", headerRowInfoLoaded);
                                    metricsContent.Add(filterByView);

                                    AddToHeaderRow(headerRowInfo, "Save quality in DOORS", headerRowInfoLoaded);
                                    metricsContent.Add(conditionSaveQualityInRMS);

                                    AddToHeaderRow(headerRowInfo, "Notify authors about low quality", headerRowInfoLoaded);
                                    metricsContent.Add(conditionSendNotifications);

                                    AddToHeaderRow(headerRowInfo, "Project Manager report Email Addresses", headerRowInfoLoaded);
                                    metricsContent.Add(conditionEmails);

                                    AddToHeaderRow(headerRowInfo, "Project Manager report Shared Folder", headerRowInfoLoaded);
                                    metricsContent.Add(conditionSharedFolder);

                                    AddToHeaderRow(headerRowInfo, "Include header", headerRowInfoLoaded);
                                    metricsContent.Add(conditionIncludeHeader);

                                    AddToHeaderRow(headerRowInfo, "Include description", headerRowInfoLoaded);
                                    metricsContent.Add(conditionIncludeDescription);

                                    AddToHeaderRow(headerRowInfo, "Display user stats", headerRowInfoLoaded);
                                    metricsContent.Add(conditionShowUserInformation);

                                    AddToHeaderRow(headerRowInfo, "Module metrics comment", headerRowInfoLoaded);
                                    metricsContent.Add(conditionMetricsDescription);

                                    AddToHeaderRow(headerRowInfo, "Recalculate formal representation for RAT overlapping", headerRowInfoLoaded);
                                    metricsContent.Add(conditionRebuildRepresentation);

                                    AddToHeaderRow(headerRowInfo, "Metrics Set Baseline Id", headerRowInfoLoaded);
                                    // Metrics Set Baseline Id is always an empty cell, because no
                                    // value for it is read.
                                    metricsContent.Add(string.Empty);

                                    AddToHeaderRow(headerRowInfo, "Custom Report Shared Folder - Extension File", headerRowInfoLoaded);
                                    // This value can be null when no stored block matched, so the
                                    // row can hold null cells as well as empty strings.
                                    metricsContent.Add(batchCustomReportExtensionFile);

                                    AddToHeaderRow(headerRowInfo, "Custom Report Shared Folder - Show All Requirements", headerRowInfoLoaded);
                                    metricsContent.Add(batchCustomReportShowAll);

                                    AddToHeaderRow(headerRowInfo, "Custom Report Shared Folder - Destination Folder", headerRowInfoLoaded);
                                    metricsContent.Add(batchCustomReportDestinationFolder);

                                    AddToHeaderRow(headerRowInfo, "Custom Report Shared Folder - Additional Parameters", headerRowInfoLoaded);
                                    // EscapeComma turns the comma-joined list into a
                                    // semicolon-separated one, so it stays a single cell when the
                                    // row is written as comma-separated text.
                                    metricsContent.Add(EscapeComma(batchCustomReportEmailAdditionalParameters));

                                    AddToHeaderRow(headerRowInfo, "Custom Report by Email - Destination Email Addresses", headerRowInfoLoaded);
                                    metricsContent.Add(batchCustomReportByEmailDestinationEmailAddresses);

                                    AddToHeaderRow(headerRowInfo, "Custom Report by Email - Extension File", headerRowInfoLoaded);
                                    metricsContent.Add(batchCustomReportByEmailReportExtensionFile);

                                    AddToHeaderRow(headerRowInfo, "Custom Report by Email - Show All Requirements", headerRowInfoLoaded);
                                    metricsContent.Add(batchCustomReportByEmailShowAll);


                                    AddToHeaderRow(headerRowInfo, "Custom Report by Email - Additional Parameters", headerRowInfoLoaded);
                                    // The by-email extra parameters get the same
                                    // comma-to-semicolon replacement.
                                    metricsContent.Add(EscapeComma(batchCustomReportByEmailAdditionalParameters));

                                    // The three process columns are null when no block matched or
                                    // when the stored column is DBNull, and "Y" or "N" otherwise.
                                    AddToHeaderRow(headerRowInfo, "Process Quality", headerRowInfoLoaded);
                                    metricsContent.Add(batchProcessQuality);

                                    AddToHeaderRow(headerRowInfo, "Process Verification", headerRowInfoLoaded);
                                    metricsContent.Add(batchProcessVerification);

                                    AddToHeaderRow(headerRowInfo, "Process Validation", headerRowInfoLoaded);
                                    metricsContent.Add(batchProcessValidation);

                                }


                                // LastColumn, Next Iteration 
                                listOfRowsToExport.Add(metricsContent.ToList<string>());

                                // Set after the first finished row, so later modules add data
                                // cells but no more header names.
                                headerRowInfoLoaded = true;
                            }
                        }
                    }
                }
            }

            // Only the data rows are counted, because the header has not been inserted yet.
            success = (listOfRowsToExport != null && listOfRowsToExport.Count > 0);

            // Add csv header info
            if (success)
            {
                // Rows are only added in the same step that sets headerRowInfoLoaded, so whenever
                // success is true the header is complete and can go first.
                if (headerRowInfoLoaded)
                {
                    // The header list itself, not a copy, becomes row 0.
                    listOfRowsToExport.Insert(0, headerRowInfo);
                }
            }

            // Returns the header followed by the data rows, or an empty list with success false
            // when no module qualified.
            return listOfRowsToExport;
        }



        #endregion

        #region Private methods
        /// <summary>
        /// Replaces every comma with a semicolon: "a,b,c" becomes "a;b;c". Null, empty and
        /// whitespace-only input is returned unchanged, so null stays null.
        /// </summary>
        private static string EscapeComma(string text)
        {
            string result = text;
            if (!string.IsNullOrWhiteSpace(text))
            {
                result = text.Replace(",", ";");
            }

            return result;
        }

        /// <summary>
        /// Appends a column name only while headerRowInfoLoaded is false. The row builder passes
        /// true once the first row is done, so later calls do nothing and the header is recorded
        /// once.
        /// </summary>
        private static void AddToHeaderRow(List<string> headerRowInfo, string value, bool headerRowInfoLoaded)
        {
            if (!headerRowInfoLoaded)
            {
                headerRowInfo.Add(value);
            }
        }

        /// <summary>
        /// Runs the whole export: license server check, quality-database parameters, database
        /// access check, DataBaseManager creation, credential lookup, project gathering and the
        /// hand-off to ExportRetrievedProjectsToCsvFile. It returns true only when every step
        /// succeeds; errorMessage is set for the failures that produce a message. Any exception is
        /// logged and turns into false.
        /// </summary>
        private bool WriteOnCSV(string destinationPath, bool loadAllProjects, ref string errorMessage)
        {
            // Prepare error message generation.
            errorMessage = null;

            // return value
            bool success = false;

            // The logged entry includes the destination path and the project-scope flag, to help
            // trace each run.
            LogV15.GetInstance().WriteEntry(string.Format("DEBUG: WriteOnCSV (destinationPath = '{0}';  loadAllProjects = '{1}')", destinationPath, loadAllProjects), TraceEventType.Information);


            // Filled by EnsureNeeds...; when it is true, no database work or export happens in
            // this call.
            bool askForQualityDatabaseUserAndPasswordForCurrentDatabase = false;

            try
            {
                LogV15.GetInstance().WriteEntry(".Getting License Info ...", TraceEventType.Information);

                // Get license information
                string licenseServer = null;
                int licensePort = 0;
                // License server and port are read by reference from the client login
                // configuration; the port stays 0 if nothing sets it.
                Quarinor.Licensing.QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref licenseServer, ref licensePort);

                LogV15.GetInstance().WriteEntry(string.Format(".License Info retrieved: (licenseServer = '{0}', licensePort = '{1}')", licenseServer, licensePort), TraceEventType.Information);


                // When the license server is not running, the same connection error message used
                // below is returned and nothing else is tried.
                if (Quarinor.Licensing.LicenseChecker.IsQuarinorServerRunning(licenseServer, licensePort))
                {
                    // Without a selected connection nothing runs, and the method returns false
                    // with errorMessage still null.
                    if (this.SelectedConnection != null)
                    {
                        // Get custom db id from garravikConnectionParameters' garravikDbName.
                        int? customDatabaseId = GetCustomDatabaseId(this.SelectedConnection.RMSConnectionString);

                        Quarinor.Licensing.RqsParameters rqsParameters = null;
                        // GetRqsParameters fills rqsParameters by reference and its boolean result
                        // becomes success.
                        success = GetRqsParameters(licenseServer, licensePort, customDatabaseId, ref rqsParameters);

                        if (success && rqsParameters != null)
                        {
                            LogV15.GetInstance().WriteEntry(".RQS Parameters Obtained", TraceEventType.Information);
                            // Decides, and may adjust through the ref arguments, whether database
                            // credentials would have to be asked for before connecting.
                            EnsureNeedsQuarinorClientToAskForQualityDatabaseUserAndPasswordForCurrentDatabase(ref askForQualityDatabaseUserAndPasswordForCurrentDatabase, ref rqsParameters);

                            // Check if Database access is possible
                            if (!askForQualityDatabaseUserAndPasswordForCurrentDatabase)
                            {
                                // The factory built here is the one passed to
                                // CreateDbManagerFromRqsParameters and disconnected at the end.
                                Cake.IConnectionFactory.ICakeConnections connections = rqsParameters.CreateFactoryFromRqsParameters();

                                // Connections check.
                                success = (connections != null) && IsQualityDbAccesible(rqsParameters.CreateFactoryFromRqsParameters(), ref errorMessage);
                                                                                        

                                // Database work only starts when a factory was created and the
                                // access check passed; the check may also set errorMessage.
                                if (success)
                                {
                                    LogV15.GetInstance().WriteEntry(".Creating DbManager... ", TraceEventType.Information);
                                    // We can now create a DbManager!
                                    var dbManager = CreateDbManagerFromRqsParameters(rqsParameters, ref connections);
                                    // A null manager stops the export, and the error message lists
                                    // the database type, server, name, authentication settings and
                                    // user, to help find the cause.
                                    if (dbManager != null)
                                    {
                                        LogV15.GetInstance().WriteEntry(".DbManager created successfully... ", TraceEventType.Information);
                                        // A DOORS project was previously selected, so any previous credential got from cache. 
                                        // So we'll try to connect.
                                        string user = null;
                                        string password = null;
                                        int validationMode = 0;
                                        string domain = null;
                                        string server = null;

                                        // The event is copied to a local before the null check, so
                                        // a handler removed between the check and the call cannot
                                        // cause a NullReferenceException. With no handler, the
                                        // credentials stay null or 0.
                                        GetCredentialsEventHandler executeGetCredentialsEvent = this.GetCredentialsEvent;
                                        if (executeGetCredentialsEvent != null)
                                        {
                                            // The handler fills user, password, validation mode,
                                            // domain and server by reference; these are then
                                            // passed on to the project retrieval.
                                            executeGetCredentialsEvent(ref user, password: ref password, validationMode: ref validationMode, domain: ref domain, server: ref server);
                                        }

                                        var projectsToIterate = new List<Tuple<Quarinor.Face.IDatabase, Quarinor.Face.IProject>>();
                                        // loadAllProjects picks the scope: every project of the
                                        // selected server, or only the projects of the selected
                                        // connections.
                                        if (loadAllProjects)
                                        {
                                            success = RetrieveAllProjectsFromTheSelectedServer(projectsToIterate, user, password, validationMode, domain, server, ref errorMessage);
                                        }
                                        else
                                        {
                                            success = RetrieveAllProjectsFromTheSelectedConnections(projectsToIterate, user, password, validationMode, domain, server, ref errorMessage);
                                        }

                                        // The retrieval result is replaced here: if any project
                                        // was gathered, the export result becomes the outcome. If
                                        // none was, a no-modules message is set and the result is
                                        // false.
                                        if (projectsToIterate?.Count > 0)
                                        {
                                            success = ExportRetrievedProjectsToCsvFile(destinationPath, ref errorMessage, dbManager, projectsToIterate);
                                        }
                                        else
                                        {
                                            errorMessage = RmsConnectionManager.My.Resources.RmsRepositoryUserControlWPFResources.SELECTED_PROJECT_DOES_NOT_HAVE_MODULES_TO_CONFIGURE;
                                            success = false;
                                        }
                                    }
                                    else
                                    {
                                        errorMessage = String.Format(RmsConnectionManager.My.Resources.RmsRepositoryUserControlWPFResources.CANNOT_CREATE_DB_MANAGER_FORMAT, 
                                                                     rqsParameters.RqsDbType, 
                                                                     rqsParameters.RqsDbServer,
                                                                     rqsParameters.RqsDbName,
                                                                     rqsParameters.RqsDbUseWindowsAuthentication,
                                                                     rqsParameters.NeedsQuarinorClientToAskForQualityDatabaseUserAndPassword,
                                                                     rqsParameters.RqsDbUser);
                                        success = false;
                                    }

                                    // The manager is disposed once the export is done, after a
                                    // failure as well as after success.
                                    if (dbManager != null)
                                    {
                                        dbManager.Dispose();
                                        dbManager = null;
                                    }
                                }
                                else
                                {
                                    success = false;
                                }

                                // The additional connections opened through the factory are closed
                                // whether or not the access check or the export succeeded.
                                if (connections != null)
                                {
                                    connections.DisconnectAditionalConnections();
                                    connections = null;
                                }
                            }
                        }
                        else
                        {
                            // Reached when GetRqsParameters fails or returns no parameters. The
                            // message is built from the license port and server, in that order.
                            errorMessage = string.Format(Quarinor.Licensing.My.Resources.Resources.CONNECTION_COULD_NOT_BE_MADE_FORMAT, licensePort, licenseServer);
                            success = false;
                        }
                    }
                }
                else
                {
                    errorMessage = string.Format(Quarinor.Licensing.My.Resources.Resources.CONNECTION_COULD_NOT_BE_MADE_FORMAT, licensePort, licenseServer);
                    success = false;
                }

            }
            catch (Exception ex)
            {
                // The exception is only logged. errorMessage keeps whatever value it had at the
                // moment of the throw.
                LogV15.GetInstance().WriteException(ex);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Connects with the selected connection's connection string, project name and project
        /// code, then adds every project of that database to projectsToIterate, each paired with
        /// the database. It returns true on a successful connection even when the database has no
        /// projects; the caller then reports that nothing could be configured. SelectedConnection
        /// must not be null.
        /// </summary>
        private bool RetrieveAllProjectsFromTheSelectedServer(List<Tuple<Quarinor.Face.IDatabase, Quarinor.Face.IProject>> projectsToIterate, string user, string password, int validationMode, string domain, string server, ref string errorMessage)
        {
            bool success = false;
            Quarinor.Face.IDatabase doorsDataBase = null;
            Quarinor.Face.IProject doorsProject = null;
            string doorsDataBaseConnectionErrorMessage = null;

            LogV15.GetInstance().WriteEntry(".Connecting to DOORS... ", TraceEventType.Information);
            // Window.GetWindow(this) passes the window that hosts this control as the owner for
            // any UI the connection step shows; the connected database and project come back by
            // reference.
            success = ConnectDoorsDatabaseAndProject(this.SelectedConnection.RMSConnectionString, this.SelectedConnection.ProjectName, this.SelectedConnection.ProjectInternalCode, user, password, validationMode, domain, server, System.Windows.Window.GetWindow(this), ref doorsDataBase, ref doorsProject, ref doorsDataBaseConnectionErrorMessage);

            if (success)
            {
                LogV15.GetInstance().WriteEntry(".DOORS Connected Successfully !", TraceEventType.Information);

                // A connected database with a null or empty project list adds nothing, and success
                // stays true.
                if (doorsDataBase.Projects != null && doorsDataBase.Projects.Count > 0)
                {
                    LogV15.GetInstance().WriteEntry(string.Format(".Iterating through {0} projects", doorsDataBase.Projects.Count), TraceEventType.Information);

                    foreach (Quarinor.Face.IProject prj in doorsDataBase.Projects)
                    {
                        // Every project of the connected database is queued, not only the one
                        // named by the selected connection.
                        projectsToIterate.Add(new Tuple<Quarinor.Face.IDatabase, Quarinor.Face.IProject>(doorsDataBase, prj));
                    }
                }
                else
                {
                    LogV15.GetInstance().WriteEntry(".No projects to iterate in the current DOORS connection!", TraceEventType.Information);
                }
            }
            else
            {
                // The connection step's own error message is passed back to the caller unchanged.
                errorMessage = doorsDataBaseConnectionErrorMessage;
                success = false;
                LogV15.GetInstance().WriteEntry(".DOORS NOT CONNECTED :( ", TraceEventType.Information);
            }

            return success;
        }

        #endregion
    }
}
