// Readers of the modelling tools' files that the main window indexes (pure::variants, SysML XMI of EA, MagicDraw and
// Papyrus, FMI 2 FMUs, Simulink, ASCET) and of Excel books by an Excel-to-SRL schema. No reader of these formats is
// part of this build (as for the OWL reader, Oslc.Km.Rshp2CakeParser.Visitor.OWL2SRLVisitor4): each call is refused.
using System;
using System.Collections.Generic;

namespace Oslc.Km.Parsers.PureVariant
{
    public static class ProcesserAndParserXML
    {
        public static List<SRL.Artifact> ReadPVModel(string fileName, bool withVariants, string xsltFileName)
        {
            throw new NotSupportedException("pure::variants models are not read by this build: " + fileName);
        }
    }
}

namespace Oslc.Km.Parsers.SysMl
{
    /// <summary>
    /// The modelling tool a SysML XMI file comes from.
    /// </summary>
    public enum ModelType
    {
        EAModelingTool,
        MagicDrawModelingTool,
        PapyrusModelingTool
    }

    public static class ProcesserAndParserXML
    {
        public static List<SRL.Artifact> ReadSysMLModel(ModelType modelType, string fileName)
        {
            throw new NotSupportedException("SysML models (" + modelType + ") are not read by this build: " + fileName);
        }
    }
}

namespace Oslc.Km.Parsers.FMIFMU2
{
    public static class FMIFMU2SRL
    {
        public static SRL.Artifact TransformModelFMU2SRL(string fileName)
        {
            throw new NotSupportedException("FMI 2 FMUs are not read by this build: " + fileName);
        }
    }
}

namespace Oslc.Km.Parsers.Simulink
{
    public static class TrcSimulinkProcessor
    {
        public static List<SRL.Artifact> ProcessModel(string fileName)
        {
            throw new NotSupportedException("Simulink models are not read by this build: " + fileName);
        }
    }
}

namespace Oslc.Km.Parsers.ASCE
{
    public static class ProcesserAndParserASCE
    {
        public static List<SRL.Artifact> ReadASCEMLModel(string fileName, string xsltFileName)
        {
            throw new NotSupportedException("ASCET models are not read by this build: " + fileName);
        }
    }
}

namespace Oslc.Km.Parsers.Excel
{
    public static partial class TrcExcelProcessor
    {
        public static List<SRL.Artifact> ParseExcel(string fileName, string schemaFileName)
        {
            throw new NotSupportedException("Excel books are not read by an Excel-to-SRL schema in this build: " + fileName);
        }
    }
}
