/*
 * Reads and writes a block's settings for its properties dialog. GetParametersForBlockProperties
 * fills every out parameter with a default and then takes the few values the block row holds.
 * UpdateBlockState resolves the block's id, optionally copies metrics from a source block, and
 * writes the stored settings back through the block repository. With newState NeedsProcess it also
 * clears the saved quality of the block's requirements. The custom-report flag is the only value
 * that crosses between the two methods: it is stored as one flag and read back into the e-mail
 * flag.
 */
using Cake.Engine;
using Quarinor.Dal;
using Quarinor.Face;
using Quarinor.Face.Filters;

namespace Quarinor.Bll
{
    /// <summary>
    /// The settings of a block (its properties dialog): read from its row and written back.
    /// The quality schema keeps the block's name, code, location, metric template and metric
    /// description and whether custom reports are sent; the other settings go with the row or
    /// keep their defaults.
    /// </summary>
    public static partial class IrqaBlockBL
    {
        /// <summary>
        /// The settings of a block as its row holds them; no row gives the defaults.
        /// </summary>
        public static void GetParametersForBlockProperties(IrqaBlock.IrqaBlockRow blockRow, IrqaProject.IrqaProjectRow projectRow,
            RequirementManagementSystem requirementManagementSystem,
            out ProcessState blockState, out string requirementFieldName, out string requirementFieldValue,
            out RequirementFilterType requirementFieldType, out RequirementFilterOperator requirementFieldOperator,
            out bool saveQualityInRms, out ICapabilities capabilities,
            out bool notificationByEmail, out bool customReportNotificationByEmails,
            out bool notificationBySharedFolder, out bool customReportNotificationBySharedFolder,
            out string emails, out string customReportEmails, out string customReportEmailsExtensionFile,
            out bool customReportEmailsShowAllRequirements, out string[] customReportEmailsInputParameters,
            out string sharedFolder, out string sharedFolderDomain, out string sharedFolderUser, out string sharedFolderPassword,
            out string customReportSharedFolderExtensionFile, out bool customReportSharedFolderShowAllRequirements,
            out string customReportSharedFolderFolder, out string customReportSharedFolderDomain, out string customReportSharedFolderUser,
            out string customReportSharedFolderPassword, out string[] customReportSharedFolderInputParameters,
            out bool sendNotifications, out bool reAssessQuality, out bool useFilter, out string customIdentifier,
            out bool includeHeader, out bool includeDescription, out string originalBaselineName, out string metricDescription,
            out bool isAggregation, out bool showUserInformation, out bool rebuildRepresentation, out string selectedView,
            out string selectedArtifactType, out int? processQuality, out int? processVerification, out int? processValidation)
        {
            // C# needs every out parameter assigned before return, so each setting the row does
            // not hold gets a fixed default here, whether or not a row was passed.
            blockState = ProcessState.None;
            requirementFieldName = null;
            requirementFieldValue = null;
            requirementFieldType = RequirementFilterType.None;
            requirementFieldOperator = null;
            capabilities = null;
            notificationByEmail = false;
            notificationBySharedFolder = false;
            emails = null;
            customReportEmails = null;
            customReportEmailsExtensionFile = null;
            customReportEmailsShowAllRequirements = false;
            customReportEmailsInputParameters = null;
            sharedFolder = null;
            sharedFolderDomain = null;
            sharedFolderUser = null;
            sharedFolderPassword = null;
            customReportSharedFolderExtensionFile = null;
            customReportSharedFolderShowAllRequirements = false;
            customReportSharedFolderFolder = null;
            customReportSharedFolderDomain = null;
            customReportSharedFolderUser = null;
            customReportSharedFolderPassword = null;
            customReportSharedFolderInputParameters = null;
            sendNotifications = false;
            reAssessQuality = false;
            useFilter = false;
            customIdentifier = null;
            // Header and description are on by default; every other boolean setting not read from
            // the row starts off.
            includeHeader = true;
            includeDescription = true;
            showUserInformation = false;
            rebuildRepresentation = false;
            selectedView = null;
            selectedArtifactType = null;
            processQuality = null;
            processVerification = null;
            processValidation = null;

            // With no row, or a null column, the quality is saved in the requirements tool (true);
            // the notification flag below defaults to false instead.
            saveQualityInRms = blockRow?.NullableSaveQualityInRMS ?? true;
            // A single stored flag covers custom reports. UpdateBlockState stores the OR of the
            // e-mail and shared-folder flags, and only the e-mail flag gets it back here.
            customReportNotificationByEmails = blockRow?.NullableCustomReportNotification ?? false;
            // The shared-folder custom-report flag is always false on reading, even when it was
            // set on the last write.
            customReportNotificationBySharedFolder = false;
            // Null when there is no row or the column is null.
            originalBaselineName = blockRow?.NullableOriginalMetricBaselineName;
            metricDescription = blockRow?.NullableMetricsDescription;
            // A block of a project that stands for no module of the requirements tool aggregates others.
            isAggregation = blockRow != null && blockRow.IsCodeNull() && !blockRow.DefaultForMetrics;
        }

        /// <summary>
        /// Writes a block's settings: the block takes the metrics of the metric set sourceBlockId
        /// when assignMetrics is set, and with newState NeedsProcess its requirements' saved
        /// quality is dropped so that they are assessed again. A block without a row (targetBlockId
        /// 0) is looked up by its IBlock; false when the quality database doesn't hold it.
        /// </summary>
        public static bool UpdateBlockState(ref int targetBlockId, IBlock block, string blockInternalCode, string blockLocation, string blockName,
            ProcessState blockState, ProcessState newState, int sourceBlockId,
            bool copyFilter, bool copyNotifications, bool copyCustomReports, bool copyViews,
            bool useFilter, string requirementFieldName, RequirementFilterType requirementFieldType, RequirementFilterOperator requirementFieldOperator,
            string requirementFieldValue, bool saveQualityInRms, string customIdentifier, bool notificationByEmail, string emails,
            bool customReportNotificationByEmails, string customReportEmails, string customReportEmailsExtensionFile,
            bool customReportEmailsShowAllRequirements, string[] customReportEmailsInputParameters,
            bool notificationBySharedFolder, string sharedFolder, string sharedFolderDomain, string sharedFolderUser, string sharedFolderPassword,
            bool customReportNotificationBySharedFolder, string customReportSharedFolderExtensionFile, bool customReportSharedFolderShowAllRequirements,
            string customReportSharedFolderFolder, string customReportSharedFolderDomain, string customReportSharedFolderUser, string customReportSharedFolderPassword,
            string[] customReportSharedFolderInputParameters, bool sendNotifications, bool reAssessQuality,
            bool includeHeader, bool includeDescription, DataBaseManager dbManager, bool assignMetrics, string sourceBlockName,
            string metricDescription, bool isAggregation, bool showUserInformation, bool rebuildRepresentation, string selectedView, string selectedArtifactType,
            int? processQuality, int? processVerification, int? processValidation, CAKEEngine engine, bool verbose, bool reloadBlocks)
        {
            // An id of 0 means the caller has only the IBlock. The id found is written back
            // through ref, so the caller keeps it even when a later step returns false.
            if (targetBlockId == 0)
            {
                IrqaBlock.IrqaBlockRow found = dbManager.BlockRepository.GetBlockRowByIBlock(block);
                if (found == null)
                {
                    return false;
                }
                targetBlockId = found.id;
            }
            // The row is read by id even when it was just found, because its stored code, name and
            // metric description are the fallbacks for null arguments below.
            IrqaBlock.IrqaBlockRow row = dbManager.BlockRepository.GetBlockById(targetBlockId);
            if (row == null)
            {
                return false;
            }
            // Metrics are copied only when assignMetrics is set and sourceBlockId is positive. If
            // the copy fails, false is returned before any settings are written.
            if (assignMetrics && sourceBlockId > 0 && !dbManager.BlockRepository.SetMetricsBlock(targetBlockId, sourceBlockId))
            {
                return false;
            }
            // Null code, name or metric description keeps the row's value. blockLocation is passed
            // on as given, with no fallback. Custom reports count as on when either the e-mail or
            // the shared-folder flag is set; for example, false and true are stored as true.
            dbManager.BlockRepository.UpdateBlockSettings(targetBlockId, blockInternalCode ?? row.NullableCode, blockName ?? row.Name, blockLocation,
                metricDescription ?? row.NullableMetricsDescription, customReportNotificationByEmails || customReportNotificationBySharedFolder);
            // Only NeedsProcess clears the saved quality; any other newState leaves the
            // requirements' quality in place.
            if (newState == ProcessState.NeedsProcess)
            {
                dbManager.RequirementRepository.ClearQualityOfBlock(targetBlockId);
            }
            // True means the row exists and its settings were written, and the metrics were copied
            // when that was asked for.
            return true;
        }
    }
}
