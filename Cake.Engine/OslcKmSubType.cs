namespace Cake.Engine
{
    /// <summary>
    /// The tool or format variant of a knowledge source type (the SysML tools, the XML dialects, the peripheral kinds).
    /// </summary>
    public enum OslcKmSubType
    {
        UNKNOWN,
        OslcKmSubType_EA,
        OslcKmSubType_MagicDraw,
        OslcKmSubType_Papyrus,
        OslcKmSubType_Rhapsody,
        OslcKmSubType_XmiFromOtherTools,
        UML,
        UML2,
        XML,
        Array,
        Element,
        Input,
        Output,
        Unknown,
        Main
    }
}
