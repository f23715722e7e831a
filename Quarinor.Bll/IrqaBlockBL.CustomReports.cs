using Quarinor.Dal;

namespace Quarinor.Bll
{
    public static partial class IrqaBlockBL
    {
        /// <summary>
        /// The block's custom report written to a shared folder (extension file, all requirements or only
        /// the low-quality ones, folder, the extension's parameters). The quality schema keeps none of these:
        /// they come from the row where it carries them, else the defaults of GetParametersForBlockProperties.
        /// </summary>
        public static void GetBatchCustomReportParameters(IrqaBlock.IrqaBlockRow blockRow, ref string extensionFile, ref bool showAllRequirements,
            ref string destinationFolder, ref string[] additionalParameters)
        {
            extensionFile = Read<string>(blockRow, "CustomReportSharedFolderExtensionFile");
            showAllRequirements = Read<bool>(blockRow, "CustomReportSharedFolderShowAllRequirements");
            destinationFolder = Read<string>(blockRow, "CustomReportSharedFolderFolder");
            additionalParameters = Read<string>(blockRow, "CustomReportSharedFolderInputParameters")?.Split(',');
        }

        /// <summary>
        /// The block's custom report sent by e-mail (addresses, extension file, all requirements or only the
        /// low-quality ones, the extension's parameters), read as GetBatchCustomReportParameters reads its own.
        /// </summary>
        public static void GetBatchCustomReportByEmailParameters(IrqaBlock.IrqaBlockRow blockRow, ref string destinationEmails, ref string extensionFile,
            ref bool showAllRequirements, ref string[] additionalParameters)
        {
            destinationEmails = Read<string>(blockRow, "CustomReportEmails");
            extensionFile = Read<string>(blockRow, "CustomReportEmailsExtensionFile");
            showAllRequirements = Read<bool>(blockRow, "CustomReportEmailsShowAllRequirements");
            additionalParameters = Read<string>(blockRow, "CustomReportEmailsInputParameters")?.Split(',');
        }

        private static T Read<T>(IrqaBlock.IrqaBlockRow blockRow, string column)
        {
            return blockRow != null && blockRow.Table.Columns.Contains(column) && !blockRow.IsNull(column) ? (T)blockRow[column] : default(T);
        }
    }
}
