namespace Domain.Dto.Workproduct;

/// <summary>
/// What a property operation of an update does.
/// </summary>
public enum PropertyOperationType
{
    UpdateTagOrCreate = 0,
    RemoveProperty = 1
}
