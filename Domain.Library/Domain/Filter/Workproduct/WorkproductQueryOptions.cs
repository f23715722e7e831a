using Cake.Enums;
using RichTextManager.Capabilities;

namespace Domain.Filter.Workproduct;

/// <summary>
/// What a workproduct query loads and which modules it may read.
/// </summary>
public class WorkproductQueryOptions
{
    /// <summary>
    /// The caller's access levels by module; null reads every module.
    /// </summary>
    public Dictionary<int, AccessLevelType>? ModuleAccessLevel { get; set; }

    /// <summary>
    /// The property tags to load; null loads all of them.
    /// </summary>
    public List<string>? MetaPropertyFilter { get; set; }

    /// <summary>
    /// Loads the properties of a single workproduct (lists always load them).
    /// </summary>
    public bool IncludeMetas { get; set; }

    /// <summary>
    /// Loads the HTML description.
    /// </summary>
    public bool LoadDescription { get; set; }

    /// <summary>
    /// The rich-text capability of the module's source; decides the form the description is given in.
    /// </summary>
    public IRichCapability? RichCapability { get; set; }
}
