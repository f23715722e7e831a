using Domain.Model.Cake;

namespace Domain.Dto.Cake;

/// <summary>
/// A tag/value property of a workproduct.
/// </summary>
public class MetadataDto
{
    public string Tag { get; set; } = string.Empty;
    public string? Value { get; set; }
    public MetaTagValueType ValueType { get; set; }

    /// <summary>
    /// True for a property the user added (a metaproperty), false for one read from the source.
    /// </summary>
    public bool IsMetaproperty { get; set; }
}
