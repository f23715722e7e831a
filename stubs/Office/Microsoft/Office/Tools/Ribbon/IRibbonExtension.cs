// Stand-in for Microsoft.Office.Tools.Ribbon.IRibbonExtension (VSTO, not served): what the host asks an add-in's ribbon for.
namespace Microsoft.Office.Tools.Ribbon
{
    public interface IRibbonExtension
    {
        string Name { get; }
    }
}
