namespace Cake.Engine
{
    /// <summary>
    /// Requirements management system a project, block or quality record comes from.
    /// The short names are the ones some callers use for the same system.
    /// </summary>
    public enum RequirementManagementSystem
    {
        None = 0,
        Generic,
        Doors,
        DoorsNextGeneration,
        Integrity,
        RequisitePro,
        Slate,
        EnterpriseArchitect,
        Synergy,
        Excel,
        Reqif,
        Reqtify,
        Oslc,
        OslcKm,
        Km,
        Native,
        Irqa,
        Kermeta,
        Verification,
        RMS,
        File,
        Moors,
        Talraria,
        Xml,
        Python,
        Other,
        RequirementManagerOfficePlugin,
        QualityProject,
        ReqIFExchange,
        ReqIFSysML,
        XLZIP,
        GARRAVIK,
        // A knowledge interface (external connector) of the repository, read through its OSLC-KM connection.
        REMOTEOSLCKM,
        Dng = DoorsNextGeneration,
        DNG = DoorsNextGeneration,
        ReqPro = RequisitePro,
        IRQA = Irqa,
        RMS_DOORS = Doors,
        ReqIF = Reqif,
        OSLC = Oslc,
        RequirementsSuite = Irqa
    }
}
