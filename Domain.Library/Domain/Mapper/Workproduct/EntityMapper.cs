namespace Domain.Mapper.Workproduct;

/// <summary>
/// Maps workproducts onto the entities of one type.
/// </summary>
public class EntityMapper<T>
{
}
