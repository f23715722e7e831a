using Domain.Model.Cake;

namespace Domain.Dto.Workproduct;

/// <summary>
/// One change of a workproduct property: set (creating it when missing) or remove.
/// </summary>
public class PropertyOperationDto
{
    public PropertyOperationType Op { get; set; }
    public string Tag { get; set; } = string.Empty;
    public string? Value { get; set; }
    public MetaTagValueType ValueType { get; set; }
    public bool IsMetaproperty { get; set; }
}
