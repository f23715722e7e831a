using SRL.Mappings.Core;

namespace SRL.Mappings.SESContent;

/// <summary>
/// A workproduct (element) of a module.
/// </summary>
public class Workproduct : MappeableElement
{
    protected override string? SASTable => "workproducts";
}
