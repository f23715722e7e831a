namespace Cake.Engine
{
    /// <summary>
    /// The kinds of knowledge source a connection reads (the connection wizard's types, and the types a file
    /// extension names, the model element kinds of the type selector).
    /// </summary>
    public enum OslcKmType
    {
        UNKNOWN,
        OslcKmType_ASCE,
        OslcKmType_CAPELLA,
        OslcKmType_CruiseControl,
        OslcKmType_Excel,
        OslcKmType_FMI_FMU,
        OslcKmType_Json,
        OslcKmType_OWL,
        OslcKmType_Other,
        OslcKmType_PureVariance,
        OslcKmType_SQL,
        OslcKmType_Simulink,
        OslcKmType_SysML,
        OslcKmType_Unstructured,
        OslcKmType_Xml,
        FMU,
        MagicDraw,
        Owl,
        PaperMill,
        Prose,
        Reqif,
        SqlServer,
        TopCased,
        Array,
        Calculation,
        Call,
        Constant,
        Feedback,
        Function,
        FunctionCall,
        Logic,
        Matrix,
        Parameter,
        Peripheral,
        State,
        Transition,
        Basic,
        SrlFile,
        textualArtifact,
        // The names the pages compare a wizard type with.
        Excel = OslcKmType_Excel,
        Unstructured = OslcKmType_Unstructured,
        UnstructuredInfo = OslcKmType_Unstructured,
        Sql = OslcKmType_SQL,
        Xml = OslcKmType_Xml
    }
}
