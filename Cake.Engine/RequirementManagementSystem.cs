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
        Dng = DoorsNextGeneration,
        DNG = DoorsNextGeneration,
        ReqPro = RequisitePro,
        NONE = None,
        RMS_DOORS = Doors,
        ReqIF = Reqif,
        OSLC = Oslc,
        OSLCKM = OslcKm,
        RMSTYPE_OSLCKM = OslcKm,
        IRQA = Irqa,
        RequirementsSuite = Talraria
    }
}
