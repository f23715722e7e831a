namespace Domain.Mapper.Workproduct;

/// <summary>
/// The converters of workproduct property values, shared by the entity mappers.
/// </summary>
public class MetadataValueConverterRegistry
{
}
