namespace Cake.Engine
{
    /// <summary>
    /// The logs knowledgeMANAGER writes into its Logs folder (FileUtils.CreateFile_UnsavedChangesOrCopyToVerbose): the
    /// unsaved changes of an engine, an error log, the report of a copy to another engine, of a library made and of
    /// the repository view.
    /// </summary>
    public enum KM_LogFileTypeToCreate
    {
        UnsavedChanges,
        ErrorLgp,
        CopyTo,
        COPY_TO = CopyTo,
        CopyToReport,
        LIBCREATIONREPORT,
        RepositoryView
    }
}
