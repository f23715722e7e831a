using SRL.Mappings.Core;

namespace SRL.Mappings.SESContent;

/// <summary>
/// A module (document) of the repository.
/// </summary>
public partial class Module : MappeableElement
{
    protected override string? SASTable => "modules";
}
